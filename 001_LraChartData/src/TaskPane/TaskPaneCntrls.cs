/*
 * Turns task-pane state into display text and drives the pane's input controls. The two rule
 * classes read the current grouping or the current graph filter from an ITaskPaneDataSupplier and
 * place it into a format string. They can also dump their own settings to a file before the base
 * rule writes its part. Each control wrapper holds a VCL control, refills it from the current step
 * object (mCrntStepObj) and the owner pane's DataSupplier, picks a default selection, settles its
 * enabled state and reports a string value. Radio button wrappers join a virtual group, and
 * selection changes go back to the owner pane through GetNotify. The small legend form turns a
 * header row and value rows into list view columns and color-coded items.
 */
namespace TaskPane
{
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Windows.Forms;
  using Borland.Delphi;
  using Borland.Vcl;
  using Borland.Vcl.Units;
  using Analysis.Caesium;
  using LRTypes;
  using TimeRangeFunction;




      /// <summary>
      /// Builds a caption for a grouped view from the supplier's current settings. It uses
      /// mBaseString (filter and group text) for the steps in mNonDefaultStates, and
      /// mDefaultFormatStr (group text only) for every other case.
      /// </summary>
      public class TGroupStringRule : TDataRule, IDisposable
    {
        /// <summary>
        /// Holds "grouped dimension name=display text" entries. The object is created here and
        /// released in Dispose.
        /// </summary>
        internal TStringList mDimViewString;
        internal string mDefaultFormatStr;
        /// <summary>
        /// Bit set keyed by TSapTaskPaneSteps ordinal: bit i set means step i uses mBaseString when
        /// a filter string exists.
        /// </summary>
        internal TSapTaskPaneStepsSet mNonDefaultStates;
        protected internal bool Disposed_;

        public TGroupStringRule(string FormatStr, string inDefaultFormatStr,
            TSapTaskPaneStepsSet NonDefaultStates,
            TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier)
            : 
            base(FormatStr, "", TSapTaskPaneSteps.VirTxView, inDataSupplier
                )
        {
            // With no separate default format given, both branches of GetString format with
            // mBaseString.
            if (!string.IsNullOrEmpty(inDefaultFormatStr))
                mDefaultFormatStr = inDefaultFormatStr;
            else
                mDefaultFormatStr = mBaseString;
            mNonDefaultStates = NonDefaultStates;
            mDimViewString = new TStringList();
            // Entries are "grouped dimension name=display text" pairs, looked up by the grouped
            // dimension name through get_Values in GetString.
            mDimViewString.Add("SAP Server Name=" +
                LraConstants.Units.LraConstants.SAP_TASKPANE_GROUP_BY_SERVER);
            mDimViewString.Add("SAP Transaction Name=" +
                LraConstants.Units.LraConstants.SAP_TASKPANE_GROUP_BY_LR_TX);
        }

        /// <summary>
        /// A rule of a rules ini file section: BaseString (the format), DefaultFormatStr and
        /// NonDefaultStates (comma-separated step names), the values writeToFile dumps.
        /// </summary>
        public TGroupStringRule(TCustomIniFile IniFile, string Section,
            TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier)
            : this(IniFile.ReadString(Section, "BaseString", ""), IniFile.ReadString(Section, "DefaultFormatStr", ""),
                  StepNamesToSet(IniFile.ReadString(Section, "NonDefaultStates", "")), inDataSupplier)
        {
        }

        /// <summary>
        /// Maps a comma-separated list of step names to bits by their index in
        /// SapTaskPaneStepNames, trimming each name first; names that are not found are skipped.
        /// For example, names at index 0 and 2 give 1 | 4 = 5.
        /// </summary>
        private static TSapTaskPaneStepsSet StepNamesToSet(string Names)
        {
            ulong Steps = 0;
            foreach (string Name in Names.Split(','))
            {
                int i = Array.IndexOf(TaskPane.Units.TaskPane.SapTaskPaneStepNames, Name.Trim());
                if (i >= 0) Steps |= 1ul << i;
            }
            return (TSapTaskPaneStepsSet)Steps;
        }



        // IDisposable Members

        public virtual void Dispose()
        {
            // The guard makes a second Dispose call a no-op, so mDimViewString is freed only once.
            if (!Disposed_)
            {
                mDimViewString.Free();

                Disposed_ = true;
            }
        }

        // Methods

        public override string GetString()
        {
            TSapTaskPaneSteps i;
            bool bFound;
            string ResultStr;
            string DimName, GroupedDimName, FilterStr;
            TGroupedStateRec GroupedData;

            ResultStr = "";
            bFound = false;
            // The ref arguments are set to defaults first, so they hold definite values before
            // GetCurSettings fills them.
            DimName = null;
            GroupedData = default(TGroupedStateRec);
            if (mDataSupplier != null)
            {
                mDataSupplier.GetCurSettings(ref DimName, ref GroupedData);
                if (GroupedData.bIsGroupedState)
                {
                    // Translates the grouped dimension through mDimViewString; TStrings.Values
                    // returns an empty string when the name has no entry.
                    GroupedDimName = mDimViewString.get_Values(GroupedData.sGroupedByDimName);
                    FilterStr = GroupedData.sGroupedByFilterStr;
                    i = TSapTaskPaneSteps.VirTxView;
                    // Walks the steps from VirTxView up to, but not including, tsatNone, and stops
                    // at the first step whose name equals the current dimension. bFound is set
                    // only when that step's bit is in mNonDefaultStates.
                    do
                    {
                        if (string.CompareOrdinal(TaskPane.Units.TaskPane.SapTaskPaneStepNames[(int)i], DimName) == 0)
                        {
                            if (((uint)mNonDefaultStates & (1u << (int)i)) != 0)
                                bFound = true;
                            break;
                        }
                        i = (TSapTaskPaneSteps)((byte)i + 1);
                    }
                    while (i != TSapTaskPaneSteps.tsatNone);
                    // Example: mBaseString "%s per %s", filter "F" and group text "G" give "F per
                    // G". With no bit set or an empty filter, mDefaultFormatStr receives only "G".
                    if (bFound == true && !string.IsNullOrEmpty(FilterStr))
                        ResultStr = SysUtils.Format(mBaseString, new object[] { FilterStr, GroupedDimName });
                    else
                        ResultStr = SysUtils.Format(mDefaultFormatStr, new object[] { GroupedDimName });
                }
            }
            // Returns an empty string when there is no supplier or the current state is not
            // grouped.
            return ResultStr;
        }

        /// <summary>
        /// Writes "GroupStringRule (", the entries of mDimViewString, the default format and the
        /// names of the set steps, each followed by a comma. The file is closed before
        /// base.writeToFile receives the same file name.
        /// </summary>
        public override void writeToFile(string FileName)
        {
            Text F;
            TSapTaskPaneSteps i;
            int i_;

            int stop;
            Lra_Functions.Units.Lra_Functions.myAssign(out F, FileName);
            Lra_Functions.Units.Lra_Functions.myRewrite(F);
            try
            {
                Lra_Functions.Units.Lra_Functions.myWriteLn(F, "GroupStringRule (");
                Lra_Functions.Units.Lra_Functions.myWrite(F, "DimViewString : ");
                Lra_Functions.Units.Lra_Functions.myFlush(F);
                if (mDimViewString != null)
                {
                    stop = mDimViewString.Count - 1;
                    for (i_ = 0; i_ <= stop; i_++)
                    {
                      Lra_Functions.Units.Lra_Functions.myWrite(F, (mDimViewString.get_Strings(i_) + ","));
                      Lra_Functions.Units.Lra_Functions.myFlush(F);
                    }
                }
                Lra_Functions.Units.Lra_Functions.myWriteLn(F, " ");
                Lra_Functions.Units.Lra_Functions.myWriteLn(F, ("DefaultFormatStr : " + mDefaultFormatStr));
                Lra_Functions.Units.Lra_Functions.myWrite(F, "NonDefaultStates : ");
                Lra_Functions.Units.Lra_Functions.myFlush(F);
                // Uses the same step walk and bit test as GetString, so the names printed are
                // exactly the steps that would select mBaseString.
                i = TSapTaskPaneSteps.VirTxView;
                do
                {
                    if (((uint)mNonDefaultStates & (1u << (int)i)) != 0)
                    {
                        Lra_Functions.Units.Lra_Functions.myWrite(F, (TaskPane.Units.TaskPane.SapTaskPaneStepNames[(int)i] + ","));
                        Lra_Functions.Units.Lra_Functions.myFlush(F);
                    }
                    i = (TSapTaskPaneSteps)((byte)i + 1);
                }
                while (i != TSapTaskPaneSteps.tsatNone);
                Lra_Functions.Units.Lra_Functions.myWriteLn(F, ") -> ");
            }
            finally
            {
                Lra_Functions.Units.Lra_Functions.myClose(F);
            }
            base.writeToFile(FileName);
        }
    }


      /// <summary>
      /// Formats mBaseString with a single value: the first value of one dimension in the current
      /// graph filter, or SAP_TASKPANE_ALL when that dimension has no values.
      /// </summary>
      public class TCurentDimValStringRule : TDataRule
    {

        public TCurentDimValStringRule(string FormatStr,
           string sDimName,
           TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier = null)
            : base(FormatStr, sDimName, TSapTaskPaneSteps.VirTxView, inDataSupplier
                )
        {
        }

        public TCurentDimValStringRule(TCustomIniFile IniFile,
           string Section,
           TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier = null)
            :
        base(IniFile, Section, inDataSupplier
                )
        {
        }

        // Methods

        public override string GetString()
        {
            string ResultStr;
            TStringList CurentValsList;

            ResultStr = "";
            if (mDataSupplier != null)
            {
                string StrVal;
                CurentValsList = new TStringList();
                try
                {
                    // mExtraData names the dimension to query. The supplier fills a list that this
                    // method creates and frees.
                    mDataSupplier.GetAllDimValsFromCurGraphFilter(mExtraData, ref CurentValsList);
                    // Only the first returned value is used; any further values are ignored.
                    if (CurentValsList.Count > 0)
                        StrVal = CurentValsList.get_Strings(0);
                    else
                        StrVal = LraConstants.Units.LraConstants.SAP_TASKPANE_ALL;
                }
                finally
                {
                    // Freed in finally, so the list is released even if the supplier call throws;
                    // in that case Format is never reached.
                    CurentValsList.Free();
                }
                ResultStr = SysUtils.Format(mBaseString, new object[] { StrVal });
            }
            return ResultStr;
        }

        /// <summary>
        /// Writes only its class tag, closes the file, and then lets the base rule write with the
        /// same file name.
        /// </summary>
        public override void writeToFile(string FileName)
        {
            Text F;

            Lra_Functions.Units.Lra_Functions.myAssign(out F, FileName);
            Lra_Functions.Units.Lra_Functions.myRewrite(F);
            try
            {
                Lra_Functions.Units.Lra_Functions.myWriteLn(F, "CurentDimValStringRule -> ");
            }
            finally
            {
                Lra_Functions.Units.Lra_Functions.myClose(F);
            }
            base.writeToFile(FileName);
        }
    }

    // TTaskPanePickEditContrl

    public class TTaskPanePickEditContrl : TTaskPaneContrl
    {

        /// <summary>
        /// Casts the wrapped control to a TcxComboBox and routes its change events to
        /// CntrlChangeNotify. The other methods cast Cntrl the same way without a null check.
        /// </summary>
        public TTaskPanePickEditContrl(TControl inCntrl, TTaskPane OwnerTaskPane)
            : base(inCntrl, OwnerTaskPane)
        {
            if (Cntrl != null)
                ((cxDropDownEdit.TcxComboBox)Cntrl).Properties.OnChange =
                    new TNotifyEvent(CntrlChangeNotify);
        }

        /// <summary>
        /// Rebuilds the combo items from the current step object, selects a default, or disables
        /// the combo when no items were produced.
        /// </summary>
        public override void UpdateData()
        {
            cxDropDownEdit.TcxComboBox InternalCntrl;
            int i, stop;

            InternalCntrl = (cxDropDownEdit.TcxComboBox)Cntrl;
            stop = InternalCntrl.Properties.Items.Count - 1;
            for (i = 0; i <= stop; i++)
                TObjectHelper.Free(InternalCntrl.Properties.Items.get_Objects(i));
            InternalCntrl.Properties.Items.Clear();
            // With no current step object, the list stays empty and the enabled state is left as
            // it was.
            if (mCrntStepObj != null)
            {
                mCrntStepObj.AppendDataToList(
                  InternalCntrl.Properties.Items,
                  mOwnerTaskPane.DataSupplier);
                if (InternalCntrl.Properties.Items.Count > 0)
                    SetDefault(); // don't pass selected series
                else
                {
                    InternalCntrl.Enabled = false;
                    // ItemIndex is reset as well, so GetValue and GetNextStep fall back to their
                    // empty defaults.
                    InternalCntrl.ItemIndex = -1;
                }
            }
        }

        /// <summary>
        /// An empty combo is always disabled; otherwise the base rule decides. Only a change of
        /// enabled state triggers a reselection, and the returned value is the final enabled state.
        /// </summary>
        public override bool UpdateEnable()
        {
            bool OldEnable;
            cxDropDownEdit.TcxComboBox InternalCntrl;

            OldEnable = Cntrl.Enabled;
            InternalCntrl = (cxDropDownEdit.TcxComboBox)Cntrl;
            if (InternalCntrl.Properties.Items.Count == 0)
                Cntrl.Enabled = false;
            else
                base.UpdateEnable();
            if (Cntrl.Enabled != OldEnable)
                SetDefault(""); // don't pass selected series
            return Cntrl.Enabled;
        }
 
        /// <summary>
        /// Returns the StringItem of the selected entry's attached object, not its display text.
        /// Returns an empty string when nothing valid is selected.
        /// </summary>
        public override string GetValue()
        {
            int i;
            cxDropDownEdit.TcxComboBox InternalCntrl;
            string ResultStr;

            InternalCntrl = (cxDropDownEdit.TcxComboBox)Cntrl;
            i = InternalCntrl.ItemIndex;
            // The range check also covers a stale ItemIndex left after the items were rebuilt.
            if (i > -1 && i < InternalCntrl.Properties.Items.Count)
                ResultStr = ((TStringListExData)InternalCntrl.Properties.Items.get_Objects(i)).StringItem;
            else
                ResultStr = "";
            return ResultStr;
        }

        /// <summary>
        /// Reads the step attached to the selected entry. Returns VirTxView when nothing valid is
        /// selected.
        /// </summary>
        public virtual TSapTaskPaneSteps GetNextStep()
        {
            int i;
            cxDropDownEdit.TcxComboBox InternalCntrl;
            TSapTaskPaneSteps Result;

            InternalCntrl = (cxDropDownEdit.TcxComboBox)Cntrl;
            i = InternalCntrl.ItemIndex;
            if (i > -1 && i < InternalCntrl.Properties.Items.Count)
                Result = ((TStringListExData)InternalCntrl.Properties.Items.get_Objects(i)).NextStep;
            else
                Result = TSapTaskPaneSteps.VirTxView;
            return Result;
        }
  
        /// <summary>
        /// Selects the entry whose StringItem equals the wanted value; does nothing beyond clearing
        /// the selection while the combo is disabled.
        /// </summary>
        public override void SetDefault(string DefValue = "")
        {
            cxDropDownEdit.TcxComboBox InternalCntrl;
            string ValueToSet;

            InternalCntrl = (cxDropDownEdit.TcxComboBox)Cntrl;
            InternalCntrl.ItemIndex = -1;
            if (InternalCntrl.Enabled)
            {
                ValueToSet = DefValue;
                // A view-dimension dependency overrides DefValue. For example, dimension "D" whose
                // first filter value is "A" gives "D=A"; with no filter values, DefValue stays in
                // effect.
                if (!string.IsNullOrEmpty(mViewDimDependent))
                {
                    TStringList CurentValsList = new TStringList();
                    try
                    {
                      mOwnerTaskPane.DataSupplier.GetAllDimValsFromCurGraphFilter(mViewDimDependent,
                          ref CurentValsList);
                      if (CurentValsList.Count > 0)
                        ValueToSet = mViewDimDependent + "=" + CurentValsList.get_Strings(0);
                    }
                    finally
                    {
                      CurentValsList.Free();
                    }
                }
                int i_, stop_;
                stop_ = InternalCntrl.Properties.Items.Count - 1;
                for (i_ = 0; i_ <= stop_; i_++)
                {
                    // Uses an exact ordinal match, and the first matching entry wins.
                    if (string.CompareOrdinal(ValueToSet, ((TStringListExData)InternalCntrl.Properties.Items.get_Objects(i_)).StringItem) == 0)
                    {
                        InternalCntrl.ItemIndex = i_;
                        break;
                    }
                }
                // When no entry matched, the first entry is selected.
                if (InternalCntrl.ItemIndex == -1 && InternalCntrl.Properties.Items.Count != -1)
                    InternalCntrl.ItemIndex = 0;
            } // else no meaning of SetDefault 
        }

        /// <summary>
        /// Only series-dependent combos react. After reselecting by series name, the owner pane is
        /// notified, so controls that depend on this one refresh.
        /// </summary>
        public override void SetSelectedSeries(string Series = "")
        {
            if (mSeriesDependent)
            {
                SetDefault(Series);
                if (Cntrl != null)
                    mOwnerTaskPane.GetNotify(Cntrl);
            } // if
        }
    }

    // TTaskPaneTimeRangeContrl

    public class TTaskPaneTimeRangeContrl : TTaskPaneContrl
    {
        /// <summary>
        /// Validates and holds the From/To time values. It is created in the constructor and freed
        /// in Dispose.
        /// </summary>
        internal TUITimeRange mTimeRange;
        /// <summary>
        /// The To edit. The From edit is the base control mCntrl, exposed as FromCntrl.
        /// </summary>
        internal TControl mToCntrl;

        protected internal double GetFromTime()
        {
            double Result;
            Result = mTimeRange.FromTime;
            return Result;
        }

        protected internal double GetToTime()
        {
            double Result;
            Result = mTimeRange.ToTime;
            return Result;
        }

        /// <summary>
        /// Shared exit handler for both edits; the sender decides which edit is validated. A
        /// non-empty error string is shown in a message box titled with the application title.
        /// </summary>
        protected internal void TimeCntrlExit(object Sender)
        {
            string ErrStr;
            if (object.Equals(Sender, FromCntrl))
                ErrStr = mTimeRange.DoFromEditExit();
            else
                ErrStr = mTimeRange.DoToEditExit();
            if (!string.IsNullOrEmpty(ErrStr))
                Lra_Functions.Units.Lra_Functions.MyMessageBox(ErrStr, Borland.Vcl.Units.Forms.Application.Title, 48);
        }

        public TTaskPaneTimeRangeContrl(TControl inFromCntrl, TControl inToCntrl, TTaskPane OwnerTaskPane)
            : base(inFromCntrl, OwnerTaskPane)
        {
            mToCntrl = inToCntrl;
            mTimeRange = new TUITimeRange();
            ((TMaskEdit)mCntrl).OnExit = TimeCntrlExit;
            ((TMaskEdit)mToCntrl).OnExit = TimeCntrlExit;
            // Starts with all-zero limits; UpdateData later resets them with the supplier's
            // limits.
            mTimeRange.Init((TMaskEdit)FromCntrl, (TMaskEdit)ToCntrl, 0, 0, 0, 0);
        }

        /// <summary>
        /// Frees mTimeRange before the base disposal. The guard stops a second call from freeing it
        /// again.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                mTimeRange.Free();
                base.Dispose();

                Disposed_ = true;
            }
        }

        // Methods

        public override void UpdateData()
        {
            double fRTimeMin = 0;
            double fRTimeMax = 0;
            double fVUMax = 0;
            double fVUMin = 0;
            if (mCrntStepObj == null)
                mTimeRange.Reset(0, 0, 0, 0);
            else
            {
                // The four limits are fetched and then passed to Reset in the same order.
                mOwnerTaskPane.DataSupplier.GetTimeLimits(ref fRTimeMin, ref fRTimeMax, ref fVUMax, ref fVUMin);
                mTimeRange.Reset(fRTimeMin, fRTimeMax, fVUMax, fVUMin);
            }
        }

        public override bool UpdateEnable()
        {
            bool Result;
            Result = base.UpdateEnable();
            // Keeps the To edit's enabled state equal to the From edit's, whatever the base rule
            // decided.
            ToCntrl.Enabled = FromCntrl.Enabled;
            return Result;
        }

        public override string GetValue()
        {
            string Result;

            // Joins the raw texts of both edits, for example "from:X to:Y" for edit texts X and Y.
            Result = "from:" +
            ((TMaskEdit)FromCntrl).Text +
            " to:" +
            ((TMaskEdit)ToCntrl).Text;
            return Result;
        }

        // Properties

        /*! \sa TTaskPaneTimeRangeContrl(TControl inFromCntrl, TControl inToCntrl, TTaskPane OwnerTaskPane) */
        [Browsable(false)]
        public TControl FromCntrl
        {
            get
            {
                return mCntrl;
            }
        } // FromCntrl

        /*! \sa TTaskPaneTimeRangeContrl(TControl inFromCntrl, TControl inToCntrl, TTaskPane OwnerTaskPane) */
        [Browsable(false)]
        public TControl ToCntrl
        {
            get
            {
                return mToCntrl;
            }
        } // ToCntrl

        [Browsable(false)]
        public double FromTime
        {
            get
            {
                double Result = GetFromTime();
                return Result;

            }
        } // FromTime

        [Browsable(false)]
        public double ToTime
        {
            get
            {
                double Result = GetToTime();
                return Result;
            }
        } // ToTime

    }
    // TTaskPaneRadioButtonVirtualGroupContrl

    public class TTaskPaneRadioButtonVirtualGroupContrl : TTaskPaneContrl
    {
        /// <summary>
        /// Members of the virtual group, in the order they were added. AddRadioButton returns each
        /// member's index.
        /// </summary>
        internal TTaskPaneRadioButtonContrl[] mRadioButtons;

        /// <summary>
        /// When a member becomes checked, every other member is notified through the owner pane so
        /// it can refresh. The group then re-applies its default if no enabled member is checked.
        /// </summary>
        protected internal override void UpdateDataDueToNotify(TControl Notifier)
        {
            int i, stop;
            if (Notifier is TRadioButton && ((TRadioButton)Notifier).Checked)
            {
                stop = mRadioButtons.Length - 1;
                for (i = 0; i <= stop; i++)
                {
                    if (!object.Equals(mRadioButtons[i].Cntrl, Notifier))
                        mOwnerTaskPane.GetNotify(mRadioButtons[i].Cntrl);
                }
            }
            UpdateData();
        }

        public TTaskPaneRadioButtonVirtualGroupContrl(TTaskPane OwnerTaskPane)
            : base(null, OwnerTaskPane)
        {
            // The group is built with a null control, so it has no VCL control of its own; the
            // array starts empty.
            mRadioButtons = new TTaskPaneRadioButtonContrl[0];
        }

        public override void Dispose()
        {
            if (!Disposed_)
            {
                mRadioButtons = null;
                base.Dispose();

                Disposed_ = true;
            }
        }

        // Methods

        public int AddRadioButton(TTaskPaneRadioButtonContrl RadioButton)
        {
            int Result;
            // Grows the array by one slot per call and registers the button as a data dependency
            // of the group.
            Array.Resize(ref mRadioButtons, mRadioButtons.Length + 1);
            mRadioButtons[mRadioButtons.Length - 1] = RadioButton;
            AddDataDependency(RadioButton);
            Result = mRadioButtons.Length - 1;
            return Result;
        }

        /// <summary>
        /// Checks the first enabled member only when no enabled member is currently checked.
        /// </summary>
        public override void UpdateData()
        {
            if (GetCheckedCntrl() == null)
                SetDefault("");
        }

        /// <summary>
        /// Applies the same fallback as UpdateData, then always returns false.
        /// </summary>
        public override bool UpdateEnable()
        {
            bool Result;
            if (GetCheckedCntrl() == null)
                SetDefault("");
            Result = false;
            return Result;
        }

        public override void UpdateStep(string StepName)
        {
                base.UpdateStep(StepName);
            SetDefault("");
        }

        /// <summary>
        /// Ignores DefValue and checks the first enabled member. When no member is enabled, nothing
        /// is checked.
        /// </summary>
        public override void SetDefault(string DefValue = "")
        {
            int i, stop;

            stop = mRadioButtons.Length - 1;
            for (i = 0; i <= stop; i++)
            {
                if (mRadioButtons[i].Enable)
                {
                    // SetChecked also fires the button's OnClick, so checking a member sends its
                    // change notification.
                    mRadioButtons[i].SetChecked(true);
                    break;
                }
            }
        }

        /// <summary>
        /// Returns the value of the first checked member, enabled or not, and an empty string when
        /// none is checked.
        /// </summary>
        public override string GetValue()
        {
            int i, stop;
            string Result;
            Result = "";
            stop = mRadioButtons.Length - 1;
            for (i = 0; i <= stop; i++)
            {
                if (mRadioButtons[i].Checked)
                {
                    Result = mRadioButtons[i].GetValue();
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Unlike GetValue, this counts a member only when it is both enabled and checked.
        /// </summary>
        public TTaskPaneRadioButtonContrl GetCheckedCntrl()
        {
            int i, stop;
            TTaskPaneRadioButtonContrl Result;
            Result = null;
            stop = mRadioButtons.Length - 1;
            for (i = 0; i <= stop; i++)
            {
                if (mRadioButtons[i].Enable && mRadioButtons[i].Checked)
                {
                    Result = mRadioButtons[i];
                    break;
                }
            }
            return Result;
        }
    }

    // TTaskPaneRadioButtonContrl

    public class TTaskPaneRadioButtonContrl : TTaskPaneContrl
    {
        /// <summary>
        /// Value from the step object, reported by GetValue while the button is checked.
        /// </summary>
        internal string mExtraData;

        /// <summary>
        /// Sets the check state and then invokes OnClick with this wrapper, not the control, as the
        /// sender.
        /// </summary>
        protected internal void SetChecked(bool CheckVal)
        {
            ((TRadioButton)Cntrl).Checked = CheckVal;
            ((TRadioButton)Cntrl).OnClick(this);
        }

        protected internal bool IsChecked()
        {
            bool Result;
            Result = ((TRadioButton)Cntrl).Checked;
            return Result;
        }

        public TTaskPaneRadioButtonContrl(TControl Cntrl, TTaskPane OwnerTaskPane)
            : base(Cntrl, OwnerTaskPane)
        {
            // Click events go to CntrlChangeNotify; SetChecked reuses this handler.
            if (Cntrl != null)
                ((TRadioButton)Cntrl).OnClick = CntrlChangeNotify;
        }

        /// <summary>
        /// The caption and mExtraData both come from the current step object, and both are empty
        /// when there is none.
        /// </summary>
        public override void UpdateData()
        {
            if (mCrntStepObj == null)
                ((TRadioButton)mCntrl).Caption = "";
            else
                ((TRadioButton)mCntrl).Caption = mCrntStepObj.GetDataAsString();
            mExtraData = mCrntStepObj != null ? mCrntStepObj.GetExtraData() : "";
        }

        public override string GetValue()
        {
            string Result;

            // An unchecked button reports the literal "Off" instead of its extra data.
            if (Checked)
                Result = mExtraData;
            else
                Result = "Off";
            return Result;
        }

        // Properties

        /*! \sa TTaskPaneRadioButtonContrl(TControl Cntrl, TTaskPane OwnerTaskPane); SetChecked() */
        [Browsable(false)]
        public bool Checked
        {
            get
            {
                bool Result = IsChecked();
                return Result;
            }
            set
            {
                SetChecked(value);
            }
        }
    }

} // namespace TaskPane

namespace SecLegendForm
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using Borland.Vcl;


  // TfrmSmallLegend

  /*! \brief small legend class*/
  public class TfrmSmallLegend : LraBaseForm.TAForm
  {

    #region UI Designer Variables
    public TListView ListViewLegend; 

    #endregion

    #region ExPascal Code
    
    #region Variables
    
    /*! legend colors manager object */
    internal LegendColorsMgr.TLegendColors m_LegendColors;
    #endregion

    #endregion

    #region Methods
    /*! \brief generic constructor of a small legend object 
     * creates the legends colors manager and the color list in the list view UI component */
    public void FormCreate(object Sender)
    {
      // The colors manager is owned by the form, and its image list supplies the item icons of the
      // list view.
      m_LegendColors = new LegendColorsMgr.TLegendColors(this);
      ListViewLegend.SmallImages = m_LegendColors.ColorList;
    }

    /*! \brief generic destructor of a small legend object 
     * destroys the legends colors manager */
    public void FormDestroy(object Sender)
    {
      // Frees the colors manager that FormCreate created.
      m_LegendColors.Free();
    }

    /*! \brief procedure handler regarding a MyMsgRealignView message.
     * performs a repaint of the form - regardless of any message */
    [Borland.Delphi.MessageMethod(1726)]
    public virtual void OnMyMsgRealignView(ref TMessage msg)
    {
            // Ignores the message contents and only repaints the form.
            Repaint();
    } // OnMyMsgRealignView

    /*! \brief sets up the small legend form
     * the data describing the legend includes:
     * - a caption
     * - an 2d array of values. rows = objects , columns = properties */
    public void SetData(/*const*/string sGraphName, string[][] LegendVals)
    {
      // Row 0 of LegendVals holds the column captions; each later row holds one legend entry.
      int i, stop;
      int i1, stop1;
      TListItem ListItem;
      TListColumn ListColumn;
      int ListImgInd;

      Caption = sGraphName + " " + LraConstants.Units.LraConstants.SAP_GRAPH_LEGEND_STR;
      ListViewLegend.Clear();
      if (LegendVals != null && LegendVals.Length > 0)
      {
        // A null header row produces no columns.
        stop = (LegendVals[0] != null ? LegendVals[0].Length : 0) - 1;
        for (i = 0; i <= stop; i++)
        {
          ListColumn = ListViewLegend.Columns.Add();
          ListColumn.Caption = LegendVals[0][i];
          // specific column values should be determined in process
          switch (i)
          {
            // Widths follow the column position: 38, 42 and 200 for the first three columns, and
            // 115 for every later column.
            case 0:
              {
                ListColumn.Width = 38;
              } break;
            case 1:
              {
                ListColumn.Width = 42;
              } break;
            case 2:
              {
                ListColumn.Width = 200;
              } break;
            default:
              {
                ListColumn.Width = 115;
              } break;
          }
        }
        ListItem = null;
        stop1 = LegendVals.Length - 1;
        // Data rows start at index 1, so the header row is never added as an item.
        for (i1 = 1; i1 <= stop1; i1++)
        {
          stop = (LegendVals[i1] != null ? LegendVals[i1].Length : 0) - 1;
          for (i = 0; i <= stop; i++)
          {
            // The first cell of a row creates the item. Its caption stays blank, and the cell text
            // selects a color image. Every later cell becomes a sub-item of that item.
            if (i == 0)
            {
              ListItem = ListViewLegend.Items.Add();
              ListItem.Caption = "";
              // A color key already in UsedColors reuses its image index. Otherwise a new color is
              // added and its index is used.
              ListImgInd = m_LegendColors.UsedColors.IndexOf(LegendVals[i1][i]);
              if (ListImgInd >= 0)
                ListItem.ImageIndex = ListImgInd;
              else
                ListItem.ImageIndex = m_LegendColors.AddNewColorAndGetIndex(LegendVals[i1][i]);
            }
            else
              ListItem.SubItems.Add(LegendVals[i1][i]);
          }
        }
        // The client size is set only when legend data was supplied.
        ClientWidth = 284;
        ClientHeight = 174;
      }
    } // SetData
    #endregion

    #region Constructors

    //Constructor
    public TfrmSmallLegend(Component AOwner)
        : base(AOwner) { }

    #endregion
  }

}
