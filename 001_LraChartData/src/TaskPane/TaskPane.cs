/*
 * Models a task pane step as two rule collections: disable rules that decide from control states
 * whether the step is available, and data rules that supply the step's text and append selectable
 * entries to a string list. TStepObject owns one TDisableRules and one TDataRules, both growable
 * arrays built on TRules. Data list rules ask an ITaskPaneDataSupplier for values and format each
 * one into a list entry tagged with a TStringListExData holding a prefixed value and the next
 * step. The writeToFile methods append a trace to an existing file, with each subclass writing its
 * label before calling its base.
 */
using System.IO;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using TaskPaneDataSupplierInterface;

namespace TaskPane
{
  internal static class TRuleLog
  {
    /// <summary>
    /// FileMode.Open needs the file to exist already, or the FileStream constructor throws; seeking
    /// to the end makes every write append. The returned writer owns the stream, so disposing it
    /// closes the file.
    /// </summary>
    public static StreamWriter OpenForAppend(string FileName)
    {
      FileStream Stream = new FileStream(FileName, FileMode.Open, FileAccess.Write, FileShare.Read);
      Stream.Seek(0, SeekOrigin.End);
      return new StreamWriter(Stream, System.Text.Encoding.Default);
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TStepObject : System.IDisposable
  {
    /// <summary>
    /// Both collections are created in the constructor and owned by the step; Dispose frees them.
    /// </summary>
    internal TDisableRules mDisableRules;
    internal TDataRules mDataRules;
    public TStepObject()
    {
      // Initial capacity 3; TRules.Add grows it by 2 when full.
      mDisableRules = new TDisableRules(3);
      mDataRules = new TDataRules(3);
    }
    /// <summary>
    /// Frees only the two collections; the Disposed_ flag makes a second call do nothing.
    /// </summary>
    public virtual void Dispose()
    {
      if(!Disposed_)
      {
        mDisableRules.Free();
        mDataRules.Free();
        Disposed_ = true;
      }
    }
    protected internal bool Disposed_;
    public void AddDisableRule(TRule DisableRule)
    {
      mDisableRules.Add(DisableRule);
    }
    public void AddDataRule(TRule DataRule)
    {
      mDataRules.Add(DataRule);
    }
    /// <summary>
    /// With no disable rules the step is enabled. Otherwise it stops at the first rule that reports
    /// disabled, so every rule must pass for a true result.
    /// </summary>
    public bool IsEnabled()
    {
      int i;
      int LastIndex;
      bool result = true;
      LastIndex = mDisableRules.mCount - 1;
      for(i = 0; i <= LastIndex; i++)
      {
        if(!mDisableRules[i].IsEnabled())
        {
          result = false;
          break;
        }
      }
      return result;
    }
    /// <summary>
    /// Only the first data rule supplies the step text; a step without data rules yields an empty
    /// string.
    /// </summary>
    public string GetDataAsString()
    {
      string result;
      if(mDataRules.mCount > 0)
        result = mDataRules[0].GetString();
      else
        result = "";
      return result;
    }
    public string GetExtraData()
    {
      string result;
      if(mDataRules.mCount > 0)
        result = mDataRules[0].ExtraData;
      else
        result = "";
      return result;
    }
    /// <summary>
    /// Each data rule appends its entries in the order the rules were added, so a TDataAllRule's
    /// check of the list count sees the entries of rules added before it.
    /// </summary>
    public virtual void AppendDataToList([In] Borland.Vcl.TStrings StrList, TaskPaneDataSupplierInterface.ITaskPaneDataSupplier DataSupplier)
    {
      int i;
      int LastIndex;
      LastIndex = mDataRules.mCount - 1;
      for(i = 0; i <= LastIndex; i++)
      {
        mDataRules[i].AppendToList(StrList);
      }
    }
    /// <summary>
    /// Disable rules are traced before data rules, all into the same file, which must already
    /// exist.
    /// </summary>
    public void writeToFile(string FileName)
    {
      mDisableRules.writeToFile(FileName);
      mDataRules.writeToFile(FileName);
    }
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TDisableRules : TRules
  {
    public TDisableRules([DefaultParameterValue(3)] int Length) : base(Length)
    {
    }
    /// <summary>
    /// Returns null both for an index out of range and for a stored rule that is not a
    /// TDisableRule, because of the as cast.
    /// </summary>
    protected internal TDisableRule Get(int Index)
    {
      TDisableRule result = base.Get(Index) as TDisableRule;
      return result;
    }
    [System.Runtime.CompilerServices.IndexerName("Rules")]
    [System.ComponentModel.Browsable(false)]
    public TDisableRule this[int Index]
    {
      get
      {
        TDisableRule result = Get(Index);
        return result;
      }
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TRules : System.IDisposable
  {
    /// <summary>
    /// mCount tracks used slots and mCapacity the array length; slots from mCount onward are
    /// unused.
    /// </summary>
    public TRules([DefaultParameterValue(3)] int Length)
    {
      mCapacity = Length;
      mCount = 0;
      mRules = new TRule[mCapacity < 0 ? 0 : mCapacity];
    }
    internal TRule[] mRules;
    internal int mCount;
    internal int mCapacity;
    /// <summary>
    /// An index outside 0..Count-1 returns null instead of throwing.
    /// </summary>
    protected internal virtual TRule Get(int Index)
    {
      TRule result;
      if((Index >= 0) && (Index < Count))
      {
        result = mRules[Index];
      }
      else
      {
        result = null;
      }
      return result;
    }
    /// <summary>
    /// Drops the array reference only; the rules it held are not freed here.
    /// </summary>
    public virtual void Dispose()
    {
      if(!Disposed_)
      {
        mRules = null;
        Disposed_ = true;
      }
    }
    [System.Runtime.CompilerServices.IndexerName("Rules")]
    [System.ComponentModel.Browsable(false)]
    public TRule this[int Index]
    {
      get
      {
        TRule result = Get(Index);
        return result;
      }
    }
    protected internal bool Disposed_;
    /// <summary>
    /// Grows by two slots when full, keeping existing entries: with capacity 3, adding a fourth
    /// rule makes the capacity 5 before storing it at index 3.
    /// </summary>
    public virtual void Add([In] TRule Rule)
    {
      if(mCount == mCapacity)
      {
        mCapacity += 2;
        System.Array.Resize(ref mRules, mCapacity);
      }
      mRules[mCount] = Rule;
      mCount++;
    }
    [System.ComponentModel.Browsable(false)]
    public int Count
    {
      get
      {
        int result = mCount;
        return result;
      }
    }
    /// <summary>
    /// Each stored rule appends its own trace in index order.
    /// </summary>
    public virtual void writeToFile(string FileName)
    {
      int i;
      int LastIndex;
      LastIndex = mCount - 1;
      for(i = 0; i <= LastIndex; i++)
      {
        mRules[i].writeToFile(FileName);
      }
    }
    public void Free()
    {
      TObjectHelper.Free(this);
    }
    public object FieldAddress([In] string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }
    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TDisableRule : TRule, System.IDisposable
  {
    /// <summary>
    /// Null arguments leave the control or value list null. A given value list is copied into a
    /// list the rule owns and frees in Dispose.
    /// </summary>
    public TDisableRule([In, DefaultParameterValue(null)] TTaskPaneContrl inFilterCntrl, [In, DefaultParameterValue(null)] TStringList inDisabledValList)
    {
      mFilterCntrl = inFilterCntrl;
      if(inDisabledValList != null)
      {
        mDisabledValList = new TStringList();
        mDisabledValList.Assign(inDisabledValList);
      }
    }
    public virtual void Dispose()
    {
      if(!Disposed_)
      {
        TObjectHelper.Free(mDisabledValList);
        Disposed_ = true;
      }
    }
    internal TTaskPaneContrl mFilterCntrl;
    internal TStringList mDisabledValList;
    protected internal bool Disposed_;
    /// <summary>
    /// Checks in order: no control means disabled, a disabled control means disabled, and a control
    /// value found in the disabled list means disabled. Example: with list {"A","B"} and control
    /// value "B" the result is false; with value "C" it is true.
    /// </summary>
    public bool IsEnabled()
    {
      bool result;
      if(mFilterCntrl == null)
      {
        result = false;
      }
      else
      {
        if(!mFilterCntrl.Cntrl.Enabled)
        {
          result = false;
        }
        else
        {
          string Value = mFilterCntrl.GetValue();
          if((mDisabledValList != null) && mDisabledValList.IndexOf(Value) != -1)
          {
            result = false;
          }
          else
          {
            result = true;
          }
        }
      }
      return result;
    }
    [System.ComponentModel.Browsable(false)]
    public TTaskPaneContrl FilterCntrl
    {
      get
      {
        TTaskPaneContrl result = mFilterCntrl;
        return result;
      }
    }
    /// <summary>
    /// Writes a header line, then all disabled values on one line, each followed by a space, and
    /// ends that line with a space and a line break.
    /// </summary>
    public override void writeToFile(string FileName)
    {
      int i;
      int LastIndex;
      using(StreamWriter f = TRuleLog.OpenForAppend(FileName))
      {
        f.WriteLine("DisableRule - DisabledValList: ");
        if(mDisabledValList != null)
        {
          LastIndex = mDisabledValList.Count - 1;
          for(i = 0; i <= LastIndex; i++)
          {
            f.Write(mDisabledValList[i] + " ");
          }
        }
        f.WriteLine(' ');
      }
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TDataRules : TRules
  {
    public TDataRules([DefaultParameterValue(3)] int Length) : base(Length)
    {
    }
    protected internal TDataRule Get(int Index)
    {
      TDataRule result = base.Get(Index) as TDataRule;
      return result;
    }
    [System.Runtime.CompilerServices.IndexerName("Rules")]
    [System.ComponentModel.Browsable(false)]
    public TDataRule this[int Index]
    {
      get
      {
        TDataRule result = Get(Index);
        return result;
      }
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TDimDataListRule : TDataListRule
  {
    /// <summary>
    /// The format string and dimension name are passed on as the base string and extra data;
    /// DimName reads the extra data back.
    /// </summary>
    public TDimDataListRule([In] string FormatStr, [In] string inDimName, [In, DefaultParameterValue(TSapTaskPaneSteps.VirTxView)] TSapTaskPaneSteps inNextStep, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(FormatStr, inDimName, inNextStep, inDataSupplier)
    {
    }
    public TDimDataListRule(TCustomIniFile IniFile, string Section, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(IniFile, Section, inDataSupplier)
    {
    }
    public TDimDataListRule() : base()
    {
    }
    /// <summary>
    /// Entries carry the prefix "DimName=", so for dimension "Region" and value "North" the stored
    /// item is "Region=North". Without a supplier the list stays empty and nothing is appended.
    /// </summary>
    protected internal override void GetValList(ref TStringList ValList, ref string ValPrefix)
    {
      ValPrefix = DimName + "=";
      if(mDataSupplier != null)
      {
        mDataSupplier.GetAllDimVals(DimName, ref ValList);
      }
    }
    protected internal string DimName
    {
      get
      {
        string result = mExtraData;
        return result;
      }
    }
    /// <summary>
    /// The label is written before the base trace, so the output reads from the most derived class
    /// outward.
    /// </summary>
    public override void writeToFile(string FileName)
    {
      using(StreamWriter f = TRuleLog.OpenForAppend(FileName))
      {
        f.WriteLine("DimDataListRule" + " -> ");
      }
      base.writeToFile(FileName);
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public abstract class TDataListRule : TDataRule
  {
    public TDataListRule([In] string inStringVal, [In, DefaultParameterValue("")] string inExtraData, [In, DefaultParameterValue(TSapTaskPaneSteps.VirTxView)] TSapTaskPaneSteps inNextStep, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(inStringVal, inExtraData, inNextStep, inDataSupplier)
    {
    }
    public TDataListRule(TCustomIniFile IniFile, string Section, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(IniFile, Section, inDataSupplier)
    {
    }
    public TDataListRule() : base()
    {
    }
    /// <summary>
    /// Implementations fill ValList with the values to offer and set the prefix placed in front of
    /// each value in the entry's data.
    /// </summary>
    protected internal abstract void GetValList(ref TStringList ValList, ref string ValPrefix);
    /// <summary>
    /// Nothing is appended when the rule's string is null or empty. For each value v the display
    /// text is mBaseString formatted with v, and the attached data holds prefix plus v and the next
    /// step. Example: base string "Show %s", prefix "Region=", value "North" gives display "Show
    /// North" with item "Region=North".
    /// </summary>
    public override void AppendToList([In] Borland.Vcl.TStrings StrList)
    {
      if(!string.IsNullOrEmpty(GetString()))
      {
        TStringList ValList = new TStringList();
        try
        {
          string ValPrefix = default(string);
          // ValList is passed by ref, so the finally block frees whatever list it refers to after
          // the call, even if the supplier throws.
          GetValList(ref ValList, ref ValPrefix);
          for(int i = 0, LastIndex = ValList.Count - 1; i <= LastIndex; i++)
          {
            TStringListExData eD = new TStringListExData();
            eD.StringItem = ValPrefix + ValList[i];
            eD.NextStep = mNextStep;
            StrList.AddObject(SysUtils.Format(mBaseString, new object[] { ValList[i] }), eD);
          }
        }
        finally
        {
          ValList.Free();
        }
      }
    }
    public override void writeToFile(string FileName)
    {
      using(StreamWriter f = TRuleLog.OpenForAppend(FileName))
      {
        f.WriteLine("DataListRule" + " -> ");
      }
      base.writeToFile(FileName);
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TFilteredDimDataListRule : TDimDataListRule
  {
    /// <summary>
    /// Only the two constructors taking a filter control set it; the others leave it null, so those
    /// rules always use the unfiltered list.
    /// </summary>
    public TFilteredDimDataListRule([In] string FormatStr, [In] string inDimName, TTaskPaneContrl inFilterCntrl, [In, DefaultParameterValue(TSapTaskPaneSteps.VirTxView)] TSapTaskPaneSteps inNextStep, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(FormatStr, inDimName, inNextStep, inDataSupplier)
    {
      mFilterCntrl = inFilterCntrl;
    }
    public TFilteredDimDataListRule(TCustomIniFile IniFile, string Section, TTaskPaneContrl inFilterCntrl, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(IniFile, Section, inDataSupplier)
    {
      mFilterCntrl = inFilterCntrl;
    }
    public TFilteredDimDataListRule([In] string FormatStr, [In] string inDimName, [In, DefaultParameterValue(TSapTaskPaneSteps.VirTxView)] TSapTaskPaneSteps inNextStep, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(FormatStr, inDimName, inNextStep, inDataSupplier)
    {
    }
    public TFilteredDimDataListRule(TCustomIniFile IniFile, string Section, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(IniFile, Section, inDataSupplier)
    {
    }
    public TFilteredDimDataListRule() : base()
    {
    }
    internal TTaskPaneContrl mFilterCntrl;
    protected internal override void GetValList(ref TStringList ValList, ref string ValPrefix)
    {
      // A rule built without a filter control has an empty filter value, so it gets the
      // unfiltered list.
      string FilterVal = mFilterCntrl != null ? mFilterCntrl.GetValue() : "";
      ValPrefix = DimName + "=";
      if(mDataSupplier != null)
      {
        // A non-empty filter value switches to the filtered supplier query; an empty one falls
        // back to all values of the dimension.
        if(!string.IsNullOrEmpty(FilterVal))
          mDataSupplier.GetAllDimValsByDimFilter(DimName, FilterVal, ref ValList);
        else
          mDataSupplier.GetAllDimVals(DimName, ref ValList);
      }
    }
    [System.ComponentModel.Browsable(false)]
    public TTaskPaneContrl FilterCntrl
    {
      get
      {
        TTaskPaneContrl result = mFilterCntrl;
        return result;
      }
    }
    /// <summary>
    /// Writes the label and whether a filter control is set on one line, then the inherited trace.
    /// </summary>
    public override void writeToFile(string FileName)
    {
      using(StreamWriter f = TRuleLog.OpenForAppend(FileName))
      {
        f.Write("FilteredDimDataListRule: ");
        if(mFilterCntrl != null)
        {
          f.WriteLine("(FilterCntrl<>nil) -> ");
        }
        else
        {
          f.WriteLine("(FilterCntrl=nil) -> ");
        }
      }
      base.writeToFile(FileName);
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TSeriesDataListRule : TDataListRule
  {
    public TSeriesDataListRule([In] string inStringVal, [In, DefaultParameterValue("")] string inExtraData, [In, DefaultParameterValue(TSapTaskPaneSteps.VirTxView)] TSapTaskPaneSteps inNextStep, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(inStringVal, inExtraData, inNextStep, inDataSupplier)
    {
    }
    public TSeriesDataListRule(TCustomIniFile IniFile, string Section, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(IniFile, Section, inDataSupplier)
    {
    }
    public TSeriesDataListRule() : base()
    {
    }
    /// <summary>
    /// Series entries get an empty prefix, so each entry's stored item is the bare series value.
    /// </summary>
    protected internal override void GetValList(ref TStringList ValList, ref string ValPrefix)
    {
      ValPrefix = "";
      if(mDataSupplier != null)
      {
        mDataSupplier.GetAllGraphSeries(ref ValList);
      }
    }
    /// <summary>
    /// Chains to the main constructor with empty extra data.
    /// </summary>
    public TSeriesDataListRule([In] string FormatStr, [In, DefaultParameterValue(TSapTaskPaneSteps.VirTxView)] TSapTaskPaneSteps inNextStep, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : this(FormatStr, "", inNextStep, inDataSupplier)
    {
    }
    public override void writeToFile(string FileName)
    {
      using(StreamWriter f = TRuleLog.OpenForAppend(FileName))
      {
        f.WriteLine("SeriesDataListRule" + " -> ");
      }
      base.writeToFile(FileName);
    }
  }

  [Borland.Delphi.TUnitNameAttribute("TaskPane")]
  public class TDataAllRule : TDataRule
  {
    public TDataAllRule([In] string inStringVal, [In, DefaultParameterValue("")] string inExtraData, [In, DefaultParameterValue(TSapTaskPaneSteps.VirTxView)] TSapTaskPaneSteps inNextStep, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(inStringVal, inExtraData, inNextStep, inDataSupplier)
    {
    }
    public TDataAllRule(TCustomIniFile IniFile, string Section, [In, DefaultParameterValue(null)] TaskPaneDataSupplierInterface.ITaskPaneDataSupplier inDataSupplier) : base(IniFile, Section, inDataSupplier)
    {
    }
    public TDataAllRule() : base()
    {
    }
    /// <summary>
    /// Inserts one entry at the top whose display text is the rule's string and whose stored item
    /// is its extra data. It is skipped only when the list holds exactly one entry: with 0 or 3
    /// entries it is inserted, with 1 it is not.
    /// </summary>
    public override void AppendToList([In] Borland.Vcl.TStrings StrList)
    {
      if(StrList.Count != 1)
      {
        TStringListExData eD = new TStringListExData();
        eD.StringItem = ExtraData;
        eD.NextStep = mNextStep;
        StrList.InsertObject(0, GetString(), eD);
      }
    }
    /// <summary>
    /// Writes its label, then the inherited data rule trace.
    /// </summary>
    public override void writeToFile(string FileName)
    {
      using(StreamWriter f = TRuleLog.OpenForAppend(FileName))
      {
        f.WriteLine("DataAllRule" + " -> ");
      }
      base.writeToFile(FileName);
    }
  }
}
