namespace AggCfgDlg
{
    [global::Borland.Delphi.TUnitNameAttribute("AggCfgDlg")]
    public partial class TAggConfigDlg : global::LraBaseForm.TAForm
    {
        public global::Borland.Vcl.TGroupBox rgFilterCfg;
        public global::Borland.Vcl.TRadioButton rbGroupBy;
        public global::Borland.Vcl.TCheckBox cbTrans;
        public global::Borland.Vcl.TCheckBox cbWeb;
        public global::Borland.Vcl.TCheckBox cbMon;
        public global::Borland.Vcl.TCheckBox cbDataPoints;
        public global::Borland.Vcl.TCheckBox cbErrors;
        public global::Borland.Vcl.TLabel lbSelectDType;
        public global::Borland.Vcl.TLabel lbgbCreteria;
        public global::Borland.Vcl.TCheckBox cbVuId;
        public global::Borland.Vcl.TCheckBox cbGroupN;
        public global::Borland.Vcl.TCheckBox cbScriptN;
        public global::Borland.Vcl.TRadioButton rbManWebGran;
        public global::Borland.Vcl.TLabel ibUseGran;
        public global::Borland.Vcl.TEdit edAggGran;
        public global::Borland.Vcl.TUpDown spAggGran;
        public global::Borland.Vcl.TLabel lbAggsec;
        public global::Borland.Vcl.TButton btnCancel;
        public global::Borland.Vcl.TButton btnOK;
        public global::Borland.Vcl.TButton btnHelp;
        public global::Borland.Vcl.TCheckBox cbFailVu;
        public global::Borland.Vcl.TLabel lbManWeb;
        public global::Borland.Vcl.TUpDown spWeb;
        public global::Borland.Vcl.TEdit edWenGran;
        public global::Borland.Vcl.TLabel lbWebsec;
    }
}
