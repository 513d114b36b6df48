/*
 * Shows the properties of one J2EE measurement in three panels: one for transactions, one for
 * transaction requests and one for method-level entries. SetMsr leaves at most one of these panels
 * visible. Assigning MsrInfosCfg caches the measurement collection, clears every panel through
 * SetMsr(null) and reloads the label captions, which depend on the IsTrans flag and on whether the
 * configured tree shows callers or called entries. SetMsr fills the panel chosen by the
 * measurement's meaning from formatted properties, then hides and blanks the rest. Nothing is
 * filled until a configuration has been assigned, because a null FMsrInfos makes every measurement
 * ignored.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using MsrInfo;
using MsrsTreeItemPropsJ2EE.Units;

namespace MsrsTreeItemPropsJ2EE {
    [TUnitName("MsrsTreeItemPropsJ2EE")]
    public class TFrameMsrsTreeItemPropsJ2EE : TFrame {
        public Borland.Vcl.TScrollBox ScrollBoxProps;
        public Borland.Vcl.TPanel PanelMethodProps;
        public Borland.Vcl.TLabel Label1;
        public Borland.Vcl.TLabel Label2;
        public Borland.Vcl.TBevel Bevel1;
        public Borland.Vcl.TLabel lblPctTrans;
        public Borland.Vcl.TLabel lblPctCaller;
        public Borland.Vcl.TLabel LblMethodVal;
        public Borland.Vcl.TLabel lblMethodSum;
        public Borland.Vcl.TLabel lblMethodCount;
        public Borland.Vcl.TLabel Label3;
        public Borland.Vcl.TEdit edtMethodName;
        public Borland.Vcl.TEdit edtClassName;
        public Borland.Vcl.TEdit edtPctTrans;
        public Borland.Vcl.TEdit edtCount;
        public Borland.Vcl.TEdit edtAvg;
        public Borland.Vcl.TEdit edtPackageName;
        public Borland.Vcl.TPanel PanelTransProps;
        public Borland.Vcl.TBevel Bevel2;
        public Borland.Vcl.TLabel Label9;
        public Borland.Vcl.TEdit edtTrxName;
        public Borland.Vcl.TLabel lblTrxVal;
        public Borland.Vcl.TLabel lblTrxSum;
        public Borland.Vcl.TLabel lblTrxCount;
        public Borland.Vcl.TEdit edtTrxCount;
        public Borland.Vcl.TEdit edtTrxVal;
        public Borland.Vcl.TEdit edtTrxSum;
        public Borland.Vcl.TEdit edtPctCaller;
        public Borland.Vcl.TEdit edtSum;
        public Borland.Vcl.TPanel PanelRequestProps;
        public Borland.Vcl.TBevel Bevel3;
        public Borland.Vcl.TLabel LblReqName;
        public Borland.Vcl.TLabel LblReqVal;
        public Borland.Vcl.TLabel LblReqSum;
        public Borland.Vcl.TLabel LblReqCount;
        public Borland.Vcl.TEdit EdtReqName;
        public Borland.Vcl.TEdit EdtReqCount;
        public Borland.Vcl.TEdit EdtReqVal;
        public Borland.Vcl.TEdit EdtReqSum;
        public Borland.Vcl.TLabel LblLayerName;
        public Borland.Vcl.TEdit EdtLayerName;
        internal IMsrInfosCfg FMsrInfosCfg;
        /// <summary>
        /// Null until a configuration is assigned; when it is non-null, FMsrInfosCfg is also
        /// non-null, which ChangeLabalCaptions relies on.
        /// </summary>
        internal IMsrInfos FMsrInfos;
        internal bool FIsTrans;
        internal void SetMsrInfosCfg([In] IMsrInfosCfg Value) {
            FMsrInfosCfg = Value;
            if (FMsrInfosCfg != null)
                FMsrInfos = FMsrInfosCfg.GetMsrInfos();
            else
                FMsrInfos = null;
            // Clearing first keeps values from a previous configuration off the screen; a
            // measurement arrives later through SetMsr.
            SetMsr(null);
            ChangeLabalCaptions();
        }

        internal IMsrInfosCfg GetMsrInfosCfg() {
            IMsrInfosCfg a = FMsrInfosCfg;
            return a;
        }

        internal void ChangeLabalCaptions() {
			// Without a configuration there is no tree to read the call type from, so the captions
			// stay as designed.
			if (FMsrInfos != null) {
                // The first percentage label switches between the PCT_OF_TRANS and
                // PCT_OF_ROOT_METHOD resource strings, both loaded from the unit's resources.
                if (IsTrans) {
                    lblPctTrans.Caption = Borland.Delphi.Units.System.LoadResString(
                    typeof(Units.MsrsTreeItemPropsJ2EE), "MsrsTreeItemPropsJ2EE:PCT_OF_TRANS");
				}
				else {
				    lblPctTrans.Caption = Borland.Delphi.Units.System.LoadResString(
				    typeof(Units.MsrsTreeItemPropsJ2EE), "MsrsTreeItemPropsJ2EE:PCT_OF_ROOT_METHOD");
				}

				// Only the caller and called directions change the remaining captions; any other
				// call type leaves them as they were.
				switch (FMsrInfosCfg.GetTreeProps().CallType) {
                    case TTreeCallType.TCT_CALLER:
                    {
                        lblPctCaller.Caption = Borland.Delphi.Units.System.
						LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
						"MsrsTreeItemPropsJ2EE:PCT_CALLER");
					    LblMethodVal.Caption = Borland.Delphi.Units.System.
						LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
						"MsrsTreeItemPropsJ2EE:METHOD_VAL_CALLER");
					    lblMethodSum.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:METHOD_SUM_CALLER");
					    lblMethodCount.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:METHOD_COUNT_CALLER");
					    lblTrxVal.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:TRX_VAL_CALLER");
					    lblTrxSum.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:TRX_SUM_CALLER");
					    // Moves the edit box just right of its relabelled caption with an 8-pixel
					    // gap, since the new text can change the label's width. For example, a
					    // label at Left 16 with Width 90 puts the edit at 114.
					    edtTrxSum.Left = lblTrxSum.Left + lblTrxSum.Width + 8;
					    lblTrxCount.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:TRX_COUNT_CALLER");
					    LblReqVal.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:REQ_VAL_CALLER");
					    LblReqSum.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:REQ_SUM_CALLER");
					    // The request sum box is realigned the same way; the method sum box is not
					    // moved.
					    EdtReqSum.Left = LblReqSum.Left + LblReqSum.Width + 8;
					    LblReqCount.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:REQ_COUNT_CALLER");
					    break;
                    }
                    case TTreeCallType.TCT_CALLED:
                    {
                        lblPctCaller.Caption = Borland.Delphi.Units.System.
						LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
						"MsrsTreeItemPropsJ2EE:PCT_CALLED");
					    LblMethodVal.Caption = Borland.Delphi.Units.System.
						LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
						"MsrsTreeItemPropsJ2EE:METHOD_VAL_CALLED");
					    lblMethodSum.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:METHOD_SUM_CALLED");
					    lblMethodCount.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:METHOD_COUNT_CALLED");
					    lblTrxVal.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:TRX_VAL_CALLED");
					    lblTrxSum.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:TRX_SUM_CALLED");
					    edtTrxSum.Left = lblTrxSum.Left + lblTrxSum.Width + 8;
					    lblTrxCount.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:TRX_COUNT_CALLED");
					    LblReqVal.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:REQ_VAL_CALLED");
					    LblReqSum.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:REQ_SUM_CALLED");
					    EdtReqSum.Left = LblReqSum.Left + LblReqSum.Width + 8;
					    LblReqCount.Caption = Borland.Delphi.Units.System.
					    LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
					    "MsrsTreeItemPropsJ2EE:REQ_COUNT_CALLED");
					    break;
                    }
                }
            }
        }

        /// <summary>
        /// Reloads the captions at once; before any configuration this only stores the flag.
        /// </summary>
        internal void SetIsTrans([In] bool Value) {
            FIsTrans = Value;
            ChangeLabalCaptions();
        }

        public TFrameMsrsTreeItemPropsJ2EE(Component AOwner) : base(AOwner) {
            FMsrInfos = null;
        }

        public void SetMsr(IMsrInfo Msr) {
            // Stays null unless a configuration is assigned and the measurement carries J2EE data.
            // The as cast also yields null if that data does not implement IJ2EEMsrData, and a
            // null here leaves all three panels hidden and blank.
            J2EEMsrInfo.IJ2EEMsrData J2EEMsrData = null;
            if (FMsrInfos != null && Msr != null && Msr.GetMsrData() != null &&
                Msr.GetMsrData().GetMsrType() == TMsrType.MSRT_J2EE) {
			    J2EEMsrData = Msr.GetMsrData() as J2EEMsrInfo.IJ2EEMsrData;
			}
			// Each flag records whether its panel was filled, so the clean-up below hides and
			// blanks exactly the panels this measurement did not use.
			bool ProcessedMethodProps = false;
			bool ProcessedTransProps = false;
			bool ProcessedRequestProps = false;
			if (J2EEMsrData != null) {
                // Meanings not listed here fill no panel, so every panel ends up hidden.
                switch (J2EEMsrData.Meaning) {
                    case J2EEMsrInfo.TJ2EEValMeaning.TRANSACTION :
                        edtTrxName.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_NAME);
                        // Average and sum get the seconds unit through nn, which leaves the box
                        // empty when the formatted value is empty.
                        edtTrxVal.Text = nn(Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_AVG), 
                        Borland.Delphi.Units.System.LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
                        "MsrsTreeItemPropsJ2EE:SECONDS_STR"));
                        edtTrxCount.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_COUNT);
                        edtTrxSum.Text = nn(Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_SUM),
                        Borland.Delphi.Units.System.LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
                        "MsrsTreeItemPropsJ2EE:SECONDS_STR"));
                        ProcessedTransProps = true;
        				PanelTransProps.Show();
        				break;
                    case J2EEMsrInfo.TJ2EEValMeaning.TRX_REQUEST:
                        // Request entries fill the same four kinds of values as transactions, but
                        // into the request panel.
                        EdtReqName.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_NAME);
                        EdtReqVal.Text = nn(Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_AVG), 
                        Borland.Delphi.Units.System.LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 										
                        "MsrsTreeItemPropsJ2EE:SECONDS_STR"));
						EdtReqCount.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_COUNT);
						EdtReqSum.Text = nn(Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_SUM),
						Borland.Delphi.Units.System.LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
						"MsrsTreeItemPropsJ2EE:SECONDS_STR"));
						ProcessedRequestProps = true;
        				PanelRequestProps.Show();
        				break;
					// All five method-level meanings share one panel. Class, package and layer
					// names come from the J2EE data object, not from the formatted property list.
					case J2EEMsrInfo.TJ2EEValMeaning.EJB_METHOD:
			        case J2EEMsrInfo.TJ2EEValMeaning.EJB_BEAN_METHOD:
			        case J2EEMsrInfo.TJ2EEValMeaning.JDBC_API:
					case J2EEMsrInfo.TJ2EEValMeaning.SQLJ_SQL:
					case J2EEMsrInfo.TJ2EEValMeaning.JSP_METHOD:
			        {
				        // The method name comes from the formatted JEP_APP_METHODNAME property,
				        // while transactions and requests use JEP_NAME.
				        edtMethodName.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_APP_METHODNAME);
	                    edtClassName.Text = J2EEMsrData.AppClassName;
                        edtPackageName.Text = J2EEMsrData.PackageName;
                        EdtLayerName.Text = J2EEMsrData.LayerName;
				        // The percent sign is always appended, so an empty formatted value shows
				        // as a lone %.
				        edtPctTrans.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_PCT_TRANS) + "%";
				        edtPctCaller.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_PCT_CALLER) + "%";
				        edtAvg.Text = nn(Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_AVG), 
				        Borland.Delphi.Units.System.LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
				        "MsrsTreeItemPropsJ2EE:SECONDS_STR"));
				        edtCount.Text = Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_COUNT);
				        edtSum.Text = nn(Msr.GetPropFmt((int) J2EEMsrInfo.TJ2EEProp.JEP_SUM), 
				        Borland.Delphi.Units.System.LoadResString(typeof(Units.MsrsTreeItemPropsJ2EE), 
				        "MsrsTreeItemPropsJ2EE:SECONDS_STR"));
				        ProcessedMethodProps = true;
                        PanelMethodProps.Show();
        			    break;
			        }
				}
			}
			// Blanking the edit boxes as well as hiding the panel means a later measurement of
			// another kind never reveals values from an earlier one.
			if (!ProcessedMethodProps) {
				PanelMethodProps.Hide();
				edtMethodName.Text = "";
			    edtClassName.Text = "";
			    edtPackageName.Text = "";
                EdtLayerName.Text = "";
			    edtPctTrans.Text = "";
			    edtPctCaller.Text = "";
			    edtAvg.Text = "";
			    edtCount.Text = "";
			    edtSum.Text = "";
			}
			if (!ProcessedTransProps) {
				PanelTransProps.Hide();
			    edtTrxName.Text = "";
			    edtTrxVal.Text = "";
			    edtTrxCount.Text = "";
			    edtTrxSum.Text = "";
			}
			if (!ProcessedRequestProps) {
				PanelRequestProps.Hide();
			    EdtReqName.Text = "";
			    EdtReqVal.Text = "";
			    EdtReqCount.Text = "";
			    EdtReqSum.Text = "";
			}
        }
        
        /// <summary>
        /// Browsable(false) keeps these runtime-only properties out of the designer's property
        /// list. Setting MsrInfosCfg clears the panels and reloads the captions.
        /// </summary>
        [Browsable(false)]
        public IMsrInfosCfg MsrInfosCfg { get { return GetMsrInfosCfg(); } [param: In] set { SetMsrInfosCfg(value); } }
        [Browsable(false)]
        public bool IsTrans { get { return FIsTrans; } [param: In] set { SetIsTrans(value); } }

        /// <summary>
        /// Forces the static initializer of the unit class, which serves as the resource owner for
        /// LoadResString, to run before the frame is used.
        /// </summary>
        static TFrameMsrsTreeItemPropsJ2EE() {
            RuntimeHelpers.RunClassConstructor(typeof(Units.MsrsTreeItemPropsJ2EE).TypeHandle);
        }

        /// <summary>
        /// Joins a formatted number and its unit with a single space, so Num 2.5 gives 2.5, a
        /// space, then Units. CompareStr returns 0 only when Num is empty, and then the result is
        /// empty too, so a unit never shows on its own.
        /// </summary>
        private static string nn(string Num, string Units) {
            string Result;
            if (Borland.Delphi.Units.System.CompareStr(Num, "") != 0)
                Result = Num + " " + Units;
            else
                Result = "";
            return Result;
        }
    }
}
