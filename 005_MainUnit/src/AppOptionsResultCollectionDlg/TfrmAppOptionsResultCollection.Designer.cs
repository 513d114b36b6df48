namespace AppOptionsResultCollectionDlg
{
    [global::Borland.Delphi.TUnitNameAttribute("AppOptionsResultCollectionDlg")]
    public partial class TfrmAppOptionsResultCollection : global::LraBaseForm.TAForm
    {
        public global::Borland.Vcl.TRadioGroup rgTitle;
        public global::Borland.Vcl.TRadioButton rbSummaryAndFull;
        public global::Borland.Vcl.TRadioButton rbFullData;
        public global::Borland.Vcl.TGroupBox gbTimeFrame;
        public global::Borland.Vcl.TRadioButton rbAllscenario;
        public global::Borland.Vcl.TRadioButton rbFilteredges;
        public global::Borland.Vcl.TLabel lbTo;
        public global::Borland.Vcl.TRadioGroup rgCompDataCfg;
        public global::Borland.Vcl.TLabel lbAfter1;
        public global::Borland.Vcl.TMaskEdit meFrom;
        public global::Borland.Vcl.TMaskEdit meTo;
        public global::Borland.Vcl.TButton btnFilterOp;
        public global::Borland.Vcl.TLabel lbAfter2;
        public global::Borland.Vcl.TButton btnApplayNow;
        public global::Borland.Vcl.TLabel lbFilterframe;
        public global::Borland.Vcl.TRadioButton rbSummary;
        public global::Borland.Vcl.TGroupBox gbErrorDBCopy;
        public global::Borland.Vcl.TRadioButton rbErrCopyIf;
        public global::Borland.Vcl.TRadioButton rbErrCopyAlways;
        public global::Borland.Vcl.TRadioButton rbErrCopyNever;
        public global::Borland.Vcl.TEdit edThreshold;
        public global::Borland.Vcl.TUpDown udErrCopyThreshold;
    }
}
