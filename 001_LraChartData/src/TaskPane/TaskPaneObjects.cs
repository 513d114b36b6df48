/*
 * Holds the task pane's rule objects and the wrapper that drives one task pane control. TDataRule
 * values are read from an ini section and written back as text, and AppendToList adds them to a
 * string list with a TStringListExData attached to each item. A TTaskPaneContrl keeps one
 * TStepObject per visible step name and collects disable and data rules into them. UpdateStep
 * chooses the current step object, and the control is then shown or hidden and its data and
 * enabled state are refreshed. Changes spread through the owning TTaskPane's GetNotify to controls
 * listed as data or enable dependents, and each of those re-notifies the owner in turn.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Lra_Functions.Units;
using LraConstants.Units;
using System;
using System.Runtime.InteropServices;
using TaskPane.Units;

namespace TaskPane
{
	// Types and classes declaration
	
	[TUnitName("TaskPane")]
	public class TDataRule : TRule
	{
		protected internal string mBaseString;
		protected internal string mExtraData;
		protected internal TSapTaskPaneSteps mNextStep;
		protected internal TaskPaneDataSupplierInterface.ITaskPaneDataSupplier mDataSupplier;
	    
	    public TDataRule(/* [In] */ string inStringVal, /* [In] */ string inExtraData = "", /* [In] */ TSapTaskPaneSteps inNextStep = TSapTaskPaneSteps.VirTxView, /* [In] */ TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier = null) 
	    {
	        mBaseString = inStringVal;
	        mExtraData = inExtraData;
	        mNextStep = inNextStep;
	        mDataSupplier = inDataSupplier;
	    }

	    public TDataRule()
	    {
	    }

	    /// <summary>
	    /// A rule of a rules ini file section: BaseString, ExtraData and NextStep (a step name),
	    /// the values writeToFile dumps.
	    /// </summary>
	    public TDataRule(TCustomIniFile IniFile, string Section, TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier = null)
	        : this(IniFile.ReadString(Section, "BaseString", ""), IniFile.ReadString(Section, "ExtraData", ""),
	              (TSapTaskPaneSteps)Math.Max(0, Array.IndexOf(TaskPane.Units.TaskPane.SapTaskPaneStepNames, IniFile.ReadString(Section, "NextStep", ""))), inDataSupplier)
	    {
	    }

        /// <summary>
        /// Virtual so subclasses can build the list text some other way; the base version returns
        /// BaseString unchanged.
        /// </summary>
        public virtual string GetString()
        {
            string Result;
            Result = mBaseString;
            return Result;
        }

	    [System.ComponentModel.Browsable(false)]
	    public string ExtraData
	    {
	        get
	        {
	            string rResult;
	            rResult = mExtraData;
	            return rResult;
	        }
	    }

        /// <summary>
        /// Each call creates a new TStringListExData for the added item, so the entry's ExtraData
        /// and NextStep can be read back from the list's object slot.
        /// </summary>
        public virtual void AppendToList(/* [In] */ TStrings StrList) 
			{
			    TStringListExData l = new TStringListExData();
			
			    l.StringItem = ExtraData;
                l.NextStep = mNextStep;
			    StrList.AddObject(GetString(),l);
	        }
	    
	    /// <summary>
	    /// Appends three labelled lines and a blank line to FileName, so several rules can dump
	    /// into the same file one after another.
	    /// </summary>
	    public override void writeToFile(string FileName) 
	    {
	        Text f = default(Text);
	        
	        // CheckIOResult after each file operation turns a failed open or write into an
	        // exception, and the finally block still closes the file.
	        Borland.Delphi.Units.System.AssignFile(ref f, FileName);
	        Borland.Delphi.Units.System.Append(f);
	        Borland.Delphi.Units.System.CheckIOResult();
	        
	        try 
	        {
	            f.WriteWideString("DataRule - BaseString: " + mBaseString, 0).WriteLn();
	            Borland.Delphi.Units.System.CheckIOResult();
	            f.WriteWideString(" - ExtraData: " + mExtraData, 0).WriteLn();
	            Borland.Delphi.Units.System.CheckIOResult();
	            // Turns the step back into its name through the same name table the ini
	            // constructor searches, so the dump shows the form an ini file uses.
	            f.WriteWideString(" - NextStep: " + TaskPane.Units.TaskPane.SapTaskPaneStepNames[(byte)mNextStep], 0).WriteLn();
	            Borland.Delphi.Units.System.CheckIOResult();

	            f.WriteWideChar(' ', 0).WriteLn();
	            Borland.Delphi.Units.System.CheckIOResult();
	        }
	        finally 
	        {
	            Borland.Delphi.Units.System.CloseFile(f);
	            Borland.Delphi.Units.System.CheckIOResult();
	        }
	    }
	}
	
	[TUnitName("TaskPane")]
	public abstract class TRule
	{
        public abstract void writeToFile(string FileName);
	}
	
	[TUnitName("TaskPane")]
	public class TStringListExData
	{
	    internal string mStringItem;
	    internal TSapTaskPaneSteps mNextStep;
	    [System.ComponentModel.Browsable(false)]
	    public string StringItem
	    {
	        get
	        {
	            string rResult;
	            rResult = mStringItem;
	            return rResult;
	        }
	        set
	        {
	            mStringItem = value;
	        }
	    }

	    [System.ComponentModel.Browsable(false)]
	    public TSapTaskPaneSteps NextStep
	    {
	        get
	        {
	            TSapTaskPaneSteps rResult;
	            rResult = mNextStep;
	            return rResult;
	        }
	        set
	        {
	            mNextStep = value;
	        }
	    }
	}
	
	[TUnitName("TaskPane")]
	public class TTaskPaneContrl : System.IDisposable 
    {
        protected internal TTaskPane mOwnerTaskPane;
        /// <summary>
        /// Name of the dimension given by the last TDimDataListRule added; stays "" when no such
        /// rule was added.
        /// </summary>
        protected internal string mViewDimDependent;
        /// <summary>
        /// Controls whose change makes this control refresh its data; GetNotify checks a notifier
        /// against this list.
        /// </summary>
        protected internal TControl[] mDataDependentCntrl;
        /// <summary>
        /// Controls whose change makes this control re-evaluate its enabled state.
        /// </summary>
        protected internal TControl[] mEnableDependentCntrl;
        protected internal bool mSeriesDependent;
        protected internal TControl mCntrl;
        /// <summary>
        /// Step names, each with its own TStepObject. This list owns those objects and Dispose
        /// frees them.
        /// </summary>
        protected internal TStringList mVisibleSteps;
        /// <summary>
        /// Rules of the step chosen by the last UpdateStep, or null when that step has no entry
        /// here.
        /// </summary>
        protected internal TStepObject mCrntStepObj;
        protected internal bool Disposed_;

        protected internal bool GetEnable() 
        {
            bool Result;
            if (mCntrl == (object) null) 
            {
                Result = false;
            }
            else 
            {
                Result = mCntrl.Enabled;
            }
    
            return Result;
        }
        
        /// <summary>
        /// Disabling is applied at once, but enabling goes through UpdateEnable. A control whose
        /// step rules say disabled therefore stays disabled.
        /// </summary>
        protected internal virtual void SetEnable(bool Enable) 
        {
            if (mCntrl != (object) null) 
            {
                if (!Enable) 
                {
                    mCntrl.Enabled = Enable;
                }
                else 
                {
                    UpdateEnable();
                }
            }
        }

        protected internal virtual bool UpdateEnableDueToNotify(/* [In] */ TControl Notifier) => UpdateEnable();

        protected internal virtual void UpdateDataDueToNotify(/* [In] */ TControl Notifier) 
        {
            UpdateData();
        }

        /// <summary>
        /// A null array gives Max = -1, so the loop is skipped and the result is false, which is
        /// also what happens after Dispose.
        /// </summary>
        protected internal bool IsDataDependent(/* [In] */ TControl DependentCntrl)
        {
            int Index;
            bool Result = default(bool);
            int Max;
            Result = false;
            Max = (mDataDependentCntrl != null ? mDataDependentCntrl.Length : 0) - 1;
            for (Index = 0; Index <= Max; Index++)
            {
                if (object.Equals(mDataDependentCntrl[Index], DependentCntrl))
                {
                    Result = true;
                    break;
                }
            }

            return Result;
        }

        protected internal bool IsEnableDependent(TControl DependentCntrl)
        {
            int Index;
            bool Result = default(bool);
            int Max;
            Result = false;
            Max = (mEnableDependentCntrl != null ? mEnableDependentCntrl.Length : 0) - 1;
            for (Index = 0; Index <= Max; Index++)
            {
                if (object.Equals(mEnableDependentCntrl[Index], DependentCntrl))
                {
                    Result = true;
                    break;
                }
            }

            return Result;
        }

        protected internal bool IsDependent(/* [In] */ TControl DependentCntrl) 
        {
            bool Result;
            Result = IsDataDependent(DependentCntrl) || IsEnableDependent(DependentCntrl);

            return Result;
        }

        /// <summary>
        /// Stores the other control's TControl in this control's data list, so changes to it reach
        /// this one through GetNotify. If the other control already lists this one, an error dialog
        /// is shown and nothing is added, so the two never notify each other in a loop.
        /// </summary>
        protected internal void AddDataDependency(/* [In] */ TTaskPaneContrl DependentCntrl) 
        {
            if (DependentCntrl != (object) null) 
            {
                if (DependentCntrl.IsDependent(Cntrl)) 
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof (LraConstants.Units.LraConstants), "LraConstants:SAP_CIRCULAR_DEPENDENCY_ERORR"), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
                }
                else if (!IsDataDependent(DependentCntrl.Cntrl)) 
                {
                    // Grows the array by one. The new last slot is length - 1, for example index 2
                    // after growing from 2 to 3 entries.
                    Array.Resize(ref mDataDependentCntrl, (mDataDependentCntrl != null ? mDataDependentCntrl.Length : 0) + 1);
                    mDataDependentCntrl[(mDataDependentCntrl != null ? mDataDependentCntrl.Length : 0) - 1] = DependentCntrl.Cntrl;
                }
            }
        }

        /// <summary>
        /// Same as AddDataDependency but for the enable list, with the same circular check and
        /// duplicate skip; a null DependentCntrl is ignored.
        /// </summary>
        protected internal void AddEnableDependency(/* [In] */ TTaskPaneContrl DependentCntrl) 
        {
            if (DependentCntrl != (object) null) 
            {
                if (DependentCntrl.IsDependent(Cntrl)) 
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof (LraConstants.Units.LraConstants), "LraConstants:SAP_CIRCULAR_DEPENDENCY_ERORR"), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
                }
                else if (!IsEnableDependent(DependentCntrl.Cntrl)) 
                {
                    Array.Resize(ref mEnableDependentCntrl, (mEnableDependentCntrl != null ? mEnableDependentCntrl.Length : 0) + 1);
                    mEnableDependentCntrl[(mEnableDependentCntrl != null ? mEnableDependentCntrl.Length : 0) - 1] = DependentCntrl.Cntrl;
                }
            }
        }
	    
	    public TTaskPaneContrl(/* [In] */ TControl inCntrl, TTaskPane OwnerTaskPane) 
	    {
	        mOwnerTaskPane = OwnerTaskPane;
	        mCntrl = inCntrl;
	        mVisibleSteps = new TStringList();
	        mViewDimDependent = "";
            mDataDependentCntrl = new TControl[0];
            mEnableDependentCntrl = new TControl[0];
	        mSeriesDependent = false;
	        mCrntStepObj = null;
	    }
	    
	    /// <summary>
	    /// The Disposed_ flag makes a second call do nothing. Only the step objects and their list
	    /// are freed; the wrapped control is left alone.
	    /// </summary>
	    public virtual void Dispose() 
	    {
            int Index;
            if (!Disposed_)
            {
                mDataDependentCntrl = null;
                mEnableDependentCntrl = null;
                for (Index = 0; Index <= mVisibleSteps.Count - 1; Index++)
                {
                    TObjectHelper.Free(mVisibleSteps.get_Objects(Index));
                }

                mVisibleSteps.Free();
                Disposed_ = true;
            }
	    }
	    
	    /// <summary>
	    /// Returns the existing index for a name already present, so each step name has exactly one
	    /// TStepObject; a new name gets an empty one.
	    /// </summary>
	    public int AddVisibleStep(/* [In] */ string StepName) 
	    {
            int Result;
            TStepObject TO;
	        Result = mVisibleSteps.IndexOf(StepName);
	        if (Result == -1) 
	        {
	            TO = new TStepObject();
	            Result = mVisibleSteps.AddObject(StepName, TO);
	        }
	
	        return Result;
        }

	    /// <summary>
	    /// A rule that is not a TDisableRule only raises an error dialog and is not stored.
	    /// Otherwise the step entry is created if needed, and the rule's filter control becomes an
	    /// enable dependency.
	    /// </summary>
	    public void AddDisableRule(/* [In] */ string StepName, /* [In] */ TRule Rule) 
	    {
            int Index;
            TDisableRule DR;
            TStepObject StepObj;
	        if (!(Rule is TDisableRule)) 
	        {
	            Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof (LraConstants.Units.LraConstants), "LraConstants:SAP_RULE_TYPE_ERROR"), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
	        }
	        else 
	        {
	            DR = ((object) Rule) as TDisableRule;
	            Index = mVisibleSteps.IndexOf(StepName);
	            if (Index == -1) 
	            {
	                Index = AddVisibleStep(StepName);
	            }
	
	            StepObj = mVisibleSteps.get_Objects(Index) as TStepObject;
	            StepObj.AddDisableRule(DR);
	            AddEnableDependency(DR.FilterCntrl);
	        }
        }

        /// <summary>
        /// The type checks that follow are independent, so a rule matching several of the types
        /// gets each effect. A TFilteredDimDataListRule also makes its filter control a data
        /// dependency, and a TSeriesDataListRule marks the control as depending on series.
        /// </summary>
        public virtual void AddDataRule(/* [In] */ string StepName, /* [In] */ TRule Rule) 
	    {
	        int Index;
	        TStepObject StepObj;
	        if (!(Rule is TDataRule)) 
	        {
	            Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Delphi.Units.System.LoadResString(typeof (LraConstants.Units.LraConstants), "LraConstants:SAP_RULE_TYPE_ERROR"), TMsgDlgType.mtError, TMsgDlgButtons.mbOK, -1);
	        }
	        else 
	        {
	            Index = mVisibleSteps.IndexOf(StepName);
	            if (Index == -1) 
	            {
	                Index = AddVisibleStep(StepName);
	            }
	
	            StepObj = mVisibleSteps.get_Objects(Index) as TStepObject;
	            StepObj.AddDataRule(Rule);
	            if (Rule is TDimDataListRule) 
	            {
	                mViewDimDependent = ((object) Rule as TDimDataListRule).DimName;
	            }
	
	            if (Rule is TFilteredDimDataListRule) 
	            {
	                var FilterCntrl = ((object) Rule as TFilteredDimDataListRule).FilterCntrl;
	                AddDataDependency(FilterCntrl);
	            }

	            if (Rule is TSeriesDataListRule) 
	            {
	                mSeriesDependent = true;
	            }
	        }
        }

	    /// <summary>
	    /// A step name with no entry sets mCrntStepObj to null, which makes UpdateFromDataSupplier
	    /// hide and disable the control.
	    /// </summary>
	    public virtual void UpdateStep(/* [In] */ string StepName) 
	    {
	        int Index;
	        Index = mVisibleSteps.IndexOf(StepName);
	        if (Index != -1) 
	        {
	            mCrntStepObj = mVisibleSteps.get_Objects(Index) as TStepObject;
	        }
	        else 
	        {
	            mCrntStepObj = null;
	        }

	        UpdateFromDataSupplier();
	    }

	    /// <summary>
	    /// Data is refreshed before the enabled state is worked out. With no current step only
	    /// UpdateEnable runs, and it disables the control because mCrntStepObj is null.
	    /// </summary>
	    public virtual void UpdateFromDataSupplier() 
	    {
	        if (mCrntStepObj != null) 
	        {
	            if (mCntrl != (object) null) 
	            {
	                mCntrl.Visible = true;
	            }
	
	            UpdateData();
	            UpdateEnable();
	        }
	        else 
	        {
	            if (mCntrl != (object) null) 
	            {
	                mCntrl.Visible = false;
	            }
	
	            UpdateEnable();
	        }
	    }

	    /// <summary>
	    /// Returns the enabled state it set, or false when there is no wrapped control, so callers
	    /// can use the outcome directly.
	    /// </summary>
	    public virtual bool UpdateEnable() 
	    {
	        bool Result;
	        if (mCntrl == (object) null) 
	        {
	            Result = false;
	        }
	        else 
	        {
	            if (mCrntStepObj == null) 
	            {
	                mCntrl.Enabled = false;
	            }
	            else 
	            {
	                mCntrl.Enabled = mCrntStepObj.IsEnabled();
	            }
	
	            Result = mCntrl.Enabled;
	        }
	
	        return Result;
	    }

	    /// <summary>
	    /// Does nothing here; subclasses that fill their control with data override it.
	    /// </summary>
	    public virtual void UpdateData() 
	    {
	    }

	    /// <summary>
	    /// The base version always returns an empty string.
	    /// </summary>
	    public virtual string GetValue() 
	    {
	        string Result;
	        Result = "";
	        return Result;
	    }

	    public virtual void SetDefault([DefaultParameterValue("")] /* [In] */ string DefValue) 
	    {
	    }

	    public virtual void SetSelectedSeries([DefaultParameterValue("")] /* [In] */ string Series) 
	    {
	    }

	    /// <summary>
	    /// Enable and data dependency are checked separately, so a notifier in both lists triggers
	    /// both updates and two owner notifications. Re-notifying the owner with this control's own
	    /// Cntrl passes the change on to controls that depend on this one.
	    /// </summary>
	    public virtual void GetNotify(/* [In] */ TControl Notifier) 
	    {
	        if (IsEnableDependent(Notifier)) 
	        {
	            UpdateEnableDueToNotify(Notifier);
	            if (Cntrl != (object) null) 
	            {
	                mOwnerTaskPane.GetNotify(Cntrl);
	            }
	        }
	
	        if (IsDataDependent(Notifier)) 
	        {
	            UpdateDataDueToNotify(Notifier);
	            if (Cntrl != (object) null) 
	            {
	                mOwnerTaskPane.GetNotify(Cntrl);
	            }
	        }
        }

        /// <summary>
        /// Hands the sender straight to the owning task pane, which starts the same notification
        /// path that GetNotify continues.
        /// </summary>
        public virtual void CntrlChangeNotify(/* [In] */ object Sender) => mOwnerTaskPane.GetNotify(Sender);

        [System.ComponentModel.Browsable(false)]
        public TControl Cntrl
	    {
	        get
	        {
	            TControl rResult;
	            rResult = mCntrl;
	            return rResult;
	        }
	    }
	    
	    [System.ComponentModel.Browsable(false)]
	    public bool Enable
	    {
	        get
	        {
	            bool rResult;
	            rResult = GetEnable();
	            return rResult;
	        }
	        set
	        {
	            SetEnable(value);
	        }
	    }
	    
	    /// <summary>
	    /// Writes a header, then for each step a "name," line followed by that step object's own
	    /// dump. The file is closed after each line because TStepObject.writeToFile receives only
	    /// the file name and must open it itself.
	    /// </summary>
	    public void writeToFile(/* [In] */ string FileName) 
	    {
            int Index;
            Text F = default(Text);
            Borland.Delphi.Units.System.AssignFile(ref F, FileName);
	        Borland.Delphi.Units.System.Append(F);
	        Borland.Delphi.Units.System.CheckIOResult();
	        try 
	        {
	            F.WriteWideString("VisibleSteps --->", 0).WriteLn();
	            Borland.Delphi.Units.System.CheckIOResult();
	        }
	        finally 
	        {
	            Borland.Delphi.Units.System.CloseFile(F);
	            Borland.Delphi.Units.System.CheckIOResult();
	        }

	        for (Index = 0; Index <= mVisibleSteps.Count - 1; Index++)
            {
                Borland.Delphi.Units.System.AssignFile(ref F, FileName);
                Borland.Delphi.Units.System.Append(F);
                Borland.Delphi.Units.System.CheckIOResult();
                try
                {
                    F.WriteWideString(mVisibleSteps.get_Strings(Index) + ",", 0).WriteLn();
                    Borland.Delphi.Units.System.CheckIOResult();
                }
                finally
                {
                    Borland.Delphi.Units.System.CloseFile(F);
                    Borland.Delphi.Units.System.CheckIOResult();
                }

                (mVisibleSteps.get_Objects(Index) as TStepObject).writeToFile(FileName);
	        }
		}
	}
}
