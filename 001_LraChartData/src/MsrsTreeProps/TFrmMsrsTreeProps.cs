/*
 * Frame that summarises a measurement tree: its event name, time range, result and server lists,
 * and a caption naming the tree type, plus a one-line text exposed as TreePropsOneStr. Setting
 * MsrInfosCfg, DateTimeFormat or IsTrans stores the value and reruns RefreshProps. RefreshProps
 * rebuilds every field from the config's GetTreeProps and the session manager's start time. A null
 * config clears the event name, time range, results and summary text.
 */
namespace MsrsTreeProps
{
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using LraConstants.Units;
    using LraTime.Units;
    using SessionMgr.Units;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Workarounds.Units;

    [TUnitNameAttribute("MsrsTreeProps")]
    public class TFrmMsrsTreeProps : TFrame
    {
        public TLabel lblEventName;
        public TLabel Label12;
        public TEdit edtEventName;
        public TEdit edtTimeRange;
        public TLabel LabelWorstPath;
        public TShape ShapeColorWorstPath;
        public TLabel LabelResults;
        public TEdit EditResults;
        public TLabel LabelJVMs;
        public TEdit EditServers;
        public TLabel LabelSiebelServer;
        /// <summary>
        /// Format for the two time-range ends that are offset by the trace start; the constructor
        /// sets it to LongTimeFormat.
        /// </summary>
        internal string FDateTimeFormat;
        internal string FTreePropsOneStr;
        internal bool FIsTrans;
        internal string FTreeTypeStr;
        internal MsrInfo.IMsrInfosCfg FMsrInfosCfg;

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

        internal void SetMsrInfosCfg([In] MsrInfo.IMsrInfosCfg Value)
        {
            FMsrInfosCfg = Value;
            RefreshProps();
        }

        internal MsrInfo.IMsrInfosCfg GetMsrInfosCfg()
        {
            MsrInfo.IMsrInfosCfg result = FMsrInfosCfg;
            return result;
        }

        internal void SetDateTimeFormat([In] string Value)
        {
            FDateTimeFormat = Value;
            RefreshProps();
        }

        internal void SetIsTrans([In] bool Value)
        {
            FIsTrans = Value;
            RefreshProps();
        }

        /// <summary>
        /// Recomputes every displayed value from scratch on each call, so the three setters can be
        /// called in any order.
        /// </summary>
        internal void RefreshProps()
        {
            if (FMsrInfosCfg != null)
            {
                MsrInfo.TTreeProps TreeProps = FMsrInfosCfg.GetTreeProps();
                this.edtEventName.Text = (TreeProps.TrxName);
                string s = "";
                int num = 0;
                // Joins ResultNames with ", ". The loop is skipped when Count is 0, because the
                // upper bound is then -1; for example ["A", "B"] gives "A, B" and an empty list
                // gives an empty string.
                int length = TreeProps.ResultNames.Count - 1;
                int index = num;
                if (length >= index)
                {
                    length++;
                    do
                    {
                        if (index > 0)
                        {
                            s += ", ";
                        }
                        s += TreeProps.ResultNames[index];
                        index++;
                    } while (index != length);
                }
                this.EditResults.Text = s;
                s = "";
                // Server names are joined the same way; an empty result is replaced by the ALL_STR
                // resource text.
                int num2 = TreeProps.ServerNames.Count - 1;
                int index2 = 0;
                if (num2 >= index2)
                {
                    ++num2;
                    do
                    {
                        if (index2 > 0)
                        {
                            s += ", ";
                        }
                        s += TreeProps.ServerNames[index2];
                        ++index2;
                    }
                    while (index2 != num2);
                }
                if (System.CompareStr(s, "") == 0)
                {
                    s = System.LoadResString(typeof(LraConstants), "LraConstants:ALL_STR");
                }
                // LabelJVMs shows for Java and session measurements, and the other server label
                // shows for SARM ones; any other type hides both.
                this.LabelJVMs.Visible = TreeProps.MsrType == MsrInfo.TMsrType.JAVA_MSR_TYPE || TreeProps.MsrType == MsrInfo.TMsrType.SESSION_MSR_TYPE;
                this.LabelSiebelServer.Visible = TreeProps.MsrType == MsrInfo.TMsrType.SARM_MSR_TYPE;
                if (TreeProps.MsrType == MsrInfo.TMsrType.SESSION_MSR_TYPE)
                {
                    this.lblEventName.Caption = System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:REQUEST_NAME_STR");
                }
                else
                {
                    this.lblEventName.Caption = System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:TRANSACTION_NAME_STR");
                }
                this.EditServers.Text = s;
                // Each end of the range is converted twice. A zero base gives the hh:mm:ss pair,
                // and the trace start's absolute time gives the pair formatted with
                // FDateTimeFormat; the end is ForX + Gran.
                TDateTime StartTimeStructure = LraTime.GetTimeStructure(TreeProps.ForX, 0, false);
                TDateTime EndTimeStructure = LraTime.GetTimeStructure(TreeProps.ForX + TreeProps.Gran, 0, false);
                double forX = TreeProps.ForX;
                LRTypes.TimeRecord TraceStart = SessionMgr.GSessionMgr.ResultMgr.SStartTime;
                TDateTime StartScnTimeStructure = LraTime.GetTimeStructure(forX, TraceStart.AbsoluteTime, false);
                double num3 = TreeProps.ForX + TreeProps.Gran;
                TraceStart = SessionMgr.GSessionMgr.ResultMgr.SStartTime;
                TDateTime EndScnTimeStructure = LraTime.GetTimeStructure(num3, TraceStart.AbsoluteTime, false);
                string start = "";
                Borland.Vcl.Units.SysUtils.DateTimeToString(ref start, "hh:mm:ss", StartTimeStructure);
                string end = "";
                Borland.Vcl.Units.SysUtils.DateTimeToString(ref end, "hh:mm:ss", EndTimeStructure);
                // The format receives the start-based pair first and the zero-based pair second.
                this.edtTimeRange.Text = Borland.Vcl.Units.SysUtils.Format(System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:VALS_TREE_FROM_X_TO_X_TIME_SCN_TIME"), new object[] { Workarounds.FormatDateTimeInterop(this.FDateTimeFormat, StartScnTimeStructure), Workarounds.FormatDateTimeInterop(this.FDateTimeFormat, EndScnTimeStructure), start, end });
                this.FTreeTypeStr = Units.MsrsTreeProps.GetValsTreeCallTypeStr(TreeProps.MsrType, TreeProps.CallType, IsTrans);
                this.Caption = Borland.Vcl.Units.SysUtils.Format(System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:VALS_TREE_INFO_CAPTION"), new object[] { TreeTypeStr });
                // The summary uses the results format only when results exist; otherwise it uses
                // the shorter format with just the event name and time range.
                if (System.CompareStr(EditResults.Text, "") == 0)
                {
                    this.FTreePropsOneStr = Borland.Vcl.Units.SysUtils.Format(System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:MSR_TREE_FRM_OPTS_FMT"), new object[] { edtEventName.Text, edtTimeRange.Text });
                }
                else
                {
                    this.FTreePropsOneStr = Borland.Vcl.Units.SysUtils.Format(System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:MSR_TREE_FRM_OPTS_FMT_FOR_RES"), new object[] { edtEventName.Text, edtTimeRange.Text, EditResults.Text });
                }
                // Every occurrence of the EVENT_TYPE_IDENTIFIER text in the summary is replaced by
                // the request-name label for session measurements, or by the transaction-name
                // label otherwise, matching the choice made for lblEventName.
                if (TreeProps.MsrType == MsrInfo.TMsrType.SESSION_MSR_TYPE)
                {
                    this.FTreePropsOneStr = Borland.Vcl.Units.SysUtils.StringReplace(this.FTreePropsOneStr, System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:EVENT_TYPE_IDENTIFIER"), System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:REQUEST_NAME_STR"), TReplaceFlags.rfReplaceAll);
                }
                else
                {
                    this.FTreePropsOneStr = Borland.Vcl.Units.SysUtils.StringReplace(this.FTreePropsOneStr, System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:EVENT_TYPE_IDENTIFIER"), System.LoadResString(typeof(Units.MsrsTreeProps), "MsrsTreeProps:TRANSACTION_NAME_STR"), TReplaceFlags.rfReplaceAll);
                }
            }
            else
            {
                // Without a config only these four values are reset; EditServers, the captions and
                // FTreeTypeStr keep whatever they last held.
                this.edtEventName.Text = "";
                this.edtTimeRange.Text = "";
                this.FTreePropsOneStr = "";
                this.EditResults.Text = "";
            }
        }

        [Browsable(false)]
        public string DateTimeFormat
        {
            get
            {
                string result = FDateTimeFormat;
                return result;
            }
            set
            {
                SetDateTimeFormat(value);
            }
        }

        [Browsable(false)]
        public string TreePropsOneStr
        {
            get
            {
                string result = FTreePropsOneStr;
                return result;
            }
        }

        [Browsable(false)]
        public bool IsTrans
        {
            get
            {
                bool result = FIsTrans;
                return result;
            }
            set
            {
                SetIsTrans(value);
            }
        }

        [Browsable(false)]
        public string TreeTypeStr
        {
            get
            {
                string result = FTreeTypeStr;
                return result;
            }
        }

        /// <summary>
        /// Fields are set directly rather than through the setters, so no RefreshProps runs before
        /// a config exists; IsTrans starts as true.
        /// </summary>
        public TFrmMsrsTreeProps(global::System.ComponentModel.Component AOwner) : base(AOwner)
        {
            this.FDateTimeFormat = Borland.Vcl.Units.SysUtils.LongTimeFormat;
            this.FIsTrans = true;
        }
    }
}
