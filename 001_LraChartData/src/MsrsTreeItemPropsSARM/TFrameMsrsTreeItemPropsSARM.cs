/*
 * Property frame that shows the details of one SARM measurement in one of three panels: a
 * transaction, a method or a URL. Assigning MsrInfosCfg fetches the measurement collection from
 * it, clears the display with SetMsr(null) and relabels the panels for a callers tree or a called
 * tree, while IsTrans picks the text of the percentage label. SetMsr fills the panel that matches
 * the measurement's meaning from GetPropFmt values, passing time values through np, and hides the
 * other panels and empties their edits.
 */
namespace MsrsTreeItemPropsSARM
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using LraConstants.Units;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using TreeListWrapperLib;

    [TUnitNameAttribute("MsrsTreeItemPropsSARM")]
    public class TFrameMsrsTreeItemPropsSARM : TFrame
    {
        public TScrollBox ScrollBoxProps;
        public TPanel PanelMethodProps;
        public TLabel LabelLayerName;
        public TLabel LabelAreaName;
        public TBevel Bevel1;
        public TLabel lblPctTrans;
        public TLabel lblPctCaller;
        public TLabel lblMethodVal;
        public TLabel lblMethodSum;
        public TLabel lblMethodCount;
        public TLabel LabelSubAreaName;
        public TEdit edtLayerName;
        public TEdit edtAreaName;
        public TEdit edtPctTrans;
        public TEdit edtCount;
        public TEdit edtAvg;
        public TEdit edtSubAreaName;
        public TPanel PanelTransProps;
        public TBevel Bevel2;
        public TLabel Label9;
        public TEdit edtTrxName;
        public TLabel lblTrxVal;
        public TLabel lblTrxSum;
        public TLabel lblTrxCount;
        public TEdit edtTrxCount;
        public TEdit edtTrxVal;
        public TEdit edtTrxSum;
        public TEdit edtPctCaller;
        public TEdit edtSum;
        public TPanel PanelURLProps;
        public TBevel Bevel3;
        public TLabel LblURLShortName;
        public TLabel LblURLVal;
        public TLabel LblURLSum;
        public TLabel LblURLCount;
        public TEdit EdtURLShortName;
        public TEdit EdtURLCount;
        public TEdit EdtURLVal;
        public TEdit EdtURLSum;
        public TLabel LblURLName;
        public TMemo memoURLName;
        /// <summary>
        /// Collection obtained from FMsrInfosCfg, and non-null only after a non-null config has
        /// been assigned. While it is null, ChangeLabalCaptions changes nothing and SetMsr only
        /// hides and clears the panels.
        /// </summary>
        internal MsrInfo.IMsrInfos FMsrInfos;
        internal MsrInfo.IMsrInfosCfg FMsrInfosCfg;
        internal bool FIsTrans;

        [Browsable(false)]
        public MsrInfo.IMsrInfosCfg MsrInfosCfg
        {
            set
            {
                SetMsrInfosCfg(value);
            }
            get
            {
                MsrInfo.IMsrInfosCfg result = GetMsrInfosCfg();
                return result;
            }
        }

        /// <summary>
        /// FMsrInfos must be refreshed before SetMsr(null) and ChangeLabalCaptions run, because
        /// both test it. With a null config the frame ends with every panel hidden and the captions
        /// left unchanged.
        /// </summary>
        internal void SetMsrInfosCfg([In] MsrInfo.IMsrInfosCfg Value)
        {
            FMsrInfosCfg = Value;
            if (FMsrInfosCfg != null)
            {
                this.FMsrInfos = this.FMsrInfosCfg.GetMsrInfos();
            }
            else
            {
                this.FMsrInfos = null;
            }
            this.SetMsr(null);
            ChangeLabalCaptions();
        }

        internal MsrInfo.IMsrInfosCfg GetMsrInfosCfg()
        {
            MsrInfo.IMsrInfosCfg result = FMsrInfosCfg;
            return result;
        }

        /// <summary>
        /// Returns at once while FMsrInfos is null, which is why setting IsTrans before a config is
        /// assigned has no visible effect until SetMsrInfosCfg calls this again. FMsrInfosCfg is
        /// read without a null check; FMsrInfos only becomes non-null when it comes from a non-null
        /// config.
        /// </summary>
        internal void ChangeLabalCaptions()
        {
            if (this.FMsrInfos != null)
            {
                // Left and top of lblPctTrans do not change.

                // Change caption of lblPctTrans.
                if (IsTrans)
                {
                    this.lblPctTrans.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:PCT_OF_TRANS");
                }
                else
                {
                    this.lblPctTrans.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:PCT_OF_ROOT_METHOD");
                }

                // Only the callers and called tree types change the remaining captions; for any
                // other CallType only lblPctTrans is updated.
                switch (this.FMsrInfosCfg.GetTreeProps().CallType)
                {
                    // Callers tree: loads the caller variant of each caption. It then moves
                    // edtTrxSum and EdtURLSum to 8 pixels right of their labels' right edges,
                    // computed after the new caption is set, so the label's current width is used;
                    // for example, a label at Left 16 with Width 90 puts the edit at Left 114.
                    case MsrInfo.TTreeCallType.CALLERS_TREE:
                        // lblPctCaller.
                        this.lblPctCaller.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:PCT_CALLER");
                        // lblPctTrans, this.lblPctCaller, edtPctTrans, edtPctCaller do not change.

                        // Methods Box -- lblMethodVal.
                        this.lblMethodVal.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:METHOD_VAL_CALLER");

                        // lblMethodSum.
                        this.lblMethodSum.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:METHOD_SUM_CALLER");

                        // lblMethodCount.
                        this.lblMethodCount.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:METHOD_COUNT_CALLER");
                        // lblMethodVal, edtAvg, lblMethodSum, edtSum, lblMethodCount, edtCount do not change.

                        // Trans Box -- TrxVal.
                        this.lblTrxVal.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:TRX_VAL_CALLER");

                        // lblTrxSum.
                        this.lblTrxSum.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:TRX_SUM_CALLER");
                        // edtTrxSum.
                        this.edtTrxSum.Left = this.lblTrxSum.Left + this.lblTrxSum.Width + 8;

                        // lblTrxCount.
                        this.lblTrxCount.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:TRX_COUNT_CALLER");
                        // lblTrxName, edtTrxName, lblTrxVal, edtTrxVal, lblTrxSum, edtTrxSum, lblTrxCount, edtTrxCount do not change.

                        // URL Box -- LblURLVal.
                        this.LblURLVal.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:URL_VAL_CALLER");

                        // LblURLSum.
                        this.LblURLSum.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:URL_SUM_CALLER");
                        // EdtURLSum.
                        this.EdtURLSum.Left = this.LblURLSum.Left + this.LblURLSum.Width + 8;

                        // LblURLCount.
                        this.LblURLCount.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:URL_COUNT_CALLER");
                        // LblURLShortName, EdtURLShortName, LblURLName, memoURLName, LblURLVal, EdtURLVal, LblURLSum, EdtURLSum, LblURLCount, EdtURLCount do not change.
                        break;

                    // Called tree: sets the same captions and repositions the same two edits as
                    // the callers case, using the called variants of the resource strings.
                    case MsrInfo.TTreeCallType.CALLED_TREE:
                        // lblPctCaller.
                        this.lblPctCaller.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:PCT_CALLED");
                        // lblPctTrans, this.lblPctCaller, edtPctTrans, edtPctCaller do not change.

                        // Methods Box -- lblMethodVal.
                        this.lblMethodVal.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:METHOD_VAL_CALLED");

                        // lblMethodSum.
                        this.lblMethodSum.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:METHOD_SUM_CALLED");

                        // lblMethodCount.
                        this.lblMethodCount.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:METHOD_COUNT_CALLED");
                        // lblMethodVal, edtAvg, lblMethodSum, edtSum, lblMethodCount, edtCount do not change.

                        // Trans Box -- lblTrxVal.
                        this.lblTrxVal.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:TRX_VAL_CALLED");

                        // lblTrxSum.
                        this.lblTrxSum.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:TRX_SUM_CALLED");
                        // edtTrxSum.
                        this.edtTrxSum.Left = this.lblTrxSum.Left + lblTrxSum.Width + 8;

                        // lblTrxCount.
                        this.lblTrxCount.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:TRX_COUNT_CALLED");
                        // lblTrxName, edtTrxName, lblTrxVal, edtTrxVal, lblTrxSum, edtTrxSum, lblTrxCount, edtTrxCount do not change.

                        // URL Box -- LblURLVal.
                        this.LblURLVal.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:URL_VAL_CALLED");

                        // LblURLSum.
                        this.LblURLSum.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:URL_SUM_CALLED");
                        // EdtURLSum.
                        this.EdtURLSum.Left = this.LblURLSum.Left + this.LblURLSum.Width + 8;

                        // LblURLCount.
                        this.LblURLCount.Caption = System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:URL_COUNT_CALLED");
                        // LblURLShortName, EdtURLShortName, LblURLName, memoURLName, LblURLVal, EdtURLVal, LblURLSum, EdtURLSum, LblURLCount, EdtURLCount do not change.
                        break;
                }
            }
        }

        /// <summary>
        /// Stores the flag and relabels at once; ChangeLabalCaptions reads it through IsTrans to
        /// choose between the transaction and root-method percentage captions.
        /// </summary>
        internal void SetIsTrans([In] bool Value)
        {
            FIsTrans = Value;
            ChangeLabalCaptions();
        }

        [Browsable(false)]
        public bool IsTrans
        {
            set
            {
                SetIsTrans(value);
            }
            get
            {
                bool result = FIsTrans;
                return result;
            }
        }


        /// <summary>
        /// Starts without a collection, so the captions keep their design-time text and SetMsr
        /// hides every panel until a config is assigned.
        /// </summary>
        public TFrameMsrsTreeItemPropsSARM(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
            this.FMsrInfos = null;
        }

        /// <summary>
        /// Shows Msr in one panel or in none. Each switch branch fills its panel and raises its
        /// flag. The three checks after the switch then hide and clear every panel whose flag
        /// stayed false, so a panel shown for the previous measurement is hidden when the meaning
        /// changes.
        /// </summary>
        public void SetMsr(MsrInfo.IMsrInfo Msr)
        {
            SARMMsrInfo.ISARMMsrData SARMMsrData = null;
            // The measurement is used only when a collection is loaded, Msr and its data are
            // non-null, and the data's type is SARM. A null Msr, as SetMsrInfosCfg passes, leaves
            // SARMMsrData null.
            if (((this.FMsrInfos != null) && (Msr != null)) && ((Msr.GetMsrData() != null) && (Msr.GetMsrData().GetMsrType() == MsrInfo.TMsrType.SARM_MSR_TYPE)))
            {
                // The as-cast yields null if the data does not implement ISARMMsrData, which is
                // then handled like a non-SARM measurement.
                SARMMsrData = (((object)(Msr.GetMsrData())) as SARMMsrInfo.ISARMMsrData);
            }
            bool ifMethodPropsSet = false;
            bool ifTransPropsSet = false;
            bool ifURLPropsSet = false;

            if (SARMMsrData != null)
            {
                // A Meaning other than the three cases raises no flag, so every panel ends up
                // hidden.
                switch (SARMMsrData.Meaning)
                {
                    case SARMMsrInfo.TSARMValMeaning.TRANSACTION:
                        // The same GetPropFmt indices feed the same kind of field in each panel: 0
                        // goes to the name edit, 2 and 9 go through np with the unit text, and 3
                        // is used as is. The method panel also uses 7 and 8, each with a trailing
                        // percent sign.
                        this.edtTrxName.Text = ((Msr.GetPropFmt(0)));
                        this.edtTrxVal.Text = np(Msr.GetPropFmt(2), System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:SECONDS_STR"));
                        this.edtTrxCount.Text = ((Msr.GetPropFmt(3)));
                        this.edtTrxSum.Text = np(Msr.GetPropFmt(9), System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:SECONDS_STR"));
                        ifTransPropsSet = true;
                        this.PanelTransProps.Show();
                        break;

                    case SARMMsrInfo.TSARMValMeaning.METHOD:
                        // Layer, area and sub-area come straight from the SARM data rather than
                        // from GetPropFmt.
                        this.edtLayerName.Text = SARMMsrData.LayerName;
                        this.edtAreaName.Text = SARMMsrData.AreaName;
                        this.edtSubAreaName.Text = SARMMsrData.SubAreaName;
                        this.edtPctTrans.Text = ((Msr.GetPropFmt(8))) + "%";
                        this.edtPctCaller.Text = ((Msr.GetPropFmt(7))) + "%";
                        this.edtAvg.Text = np(Msr.GetPropFmt(2), System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:SECONDS_STR"));
                        this.edtCount.Text = ((Msr.GetPropFmt(3)));
                        this.edtSum.Text = np(Msr.GetPropFmt(9), System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:SECONDS_STR"));
                        ifMethodPropsSet = true;
                        this.PanelMethodProps.Show();
                        break;

                    case SARMMsrInfo.TSARMValMeaning.URL:
                        this.EdtURLShortName.Text = ((Msr.GetPropFmt(0)));
                        // Index 13 fills memoURLName, next to the short name taken from index 0.
                        this.memoURLName.Text = ((Msr.GetPropFmt(13)));
                        this.EdtURLVal.Text = np(Msr.GetPropFmt(2), System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:SECONDS_STR"));
                        this.EdtURLCount.Text = ((Msr.GetPropFmt(3)));
                        this.EdtURLSum.Text = np(Msr.GetPropFmt(9), System.LoadResString(typeof(Units.MsrsTreeItemPropsSARM), "MsrsTreeItemPropsSARM:SECONDS_STR"));
                        ifURLPropsSet = true;
                        this.PanelURLProps.Show();
                        break;
                }
            }
            if (ifMethodPropsSet == false)
            {
                this.PanelMethodProps.Hide();
                this.edtLayerName.Text = "";
                this.edtAreaName.Text = "";
                this.edtSubAreaName.Text = "";
                this.edtPctTrans.Text = "";
                this.edtPctCaller.Text = "";
                this.edtAvg.Text = "";
                this.edtCount.Text = "";
                this.edtSum.Text = "";
            }
            if (ifTransPropsSet == false)
            {
                this.PanelTransProps.Hide();
                this.edtTrxName.Text = "";
                this.edtTrxVal.Text = "";
                this.edtTrxCount.Text = "";
                this.edtTrxSum.Text = "";
            }
            if (ifURLPropsSet == false)
            {
                this.PanelURLProps.Hide();
                this.EdtURLShortName.Text = "";
                this.EdtURLVal.Text = "";
                this.EdtURLCount.Text = "";
                this.EdtURLSum.Text = "";
            }
        }

        /// <summary>
        /// Appends a space and Units to a non-empty Num, so "1.5" becomes "1.5 " followed by the
        /// unit text. An empty Num returns an empty string, so a missing value shows no unit on its
        /// own.
        /// </summary>
        private static string np(string Num, string Units)
        {
            string result;
            if (System.CompareStr(Num, "") != 0)
            {
                result = Num + " " + Units;
            }
            else
            {
                result = "";
            }
            return result;
        }
    }
}
