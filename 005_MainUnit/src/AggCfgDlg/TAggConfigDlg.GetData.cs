namespace AggCfgDlg
{
    public partial class TAggConfigDlg
    {
        /// <summary>
        /// Written from its caller (TfrmAppOptionsResultCollection): the reverse of SetData. Group-by
        /// mode turns aggregation on; manual mode keeps the web granularity typed in.
        /// </summary>
        public void GetData(ref global::LRTypes.DataCollectionCfgRec DataCollCfg)
        {
            global::Borland.Vcl.TStringList SL = new global::Borland.Vcl.TStringList();
            if (cbVuId.Checked) SL.Add("Vuser ID");
            if (cbGroupN.Checked) SL.Add("Group ID");
            if (cbScriptN.Checked) SL.Add("Script ID");
            DataCollCfg.AggIgnoreFields = SL.CommaText;
            SL.Free();
            DataCollCfg.bNoAggOnFailedVu = cbFailVu.Checked;
            DataCollCfg.BaseAggGran = spAggGran.Position;
            DataCollCfg.bAggOnTrnas = cbTrans.Checked;
            DataCollCfg.bAggOnDataPoints = cbDataPoints.Checked;
            DataCollCfg.bAggOnMon = cbMon.Checked;
            DataCollCfg.bAggOnWeb = cbWeb.Checked;
            DataCollCfg.bAggOnErrors = cbErrors.Checked;
            DataCollCfg.iWebGranu = spWeb.Position;
            DataCollCfg.bUseAggregation = rbGroupBy.Checked;
        }
    }
}
