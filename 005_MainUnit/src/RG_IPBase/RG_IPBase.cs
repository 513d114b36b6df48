/*
 * Base classes for instruction processors. InsertInst appends an "lr" processing instruction to a
 * parent XML node; its text carries InstId, plus Template and PData for charts. Later, AssignNode
 * binds to such a node and its enclosing section, a subclass's ProcessInst fills that section, and
 * ReleaseNode cleans up. The chart subclass reads the instruction's text back to obtain a tab
 * view. A nonzero PData resolves an existing view by id; a zero PData creates a view from the
 * template, which the object then owns and frees in ReleaseNode. Cast and lookup failures surface
 * as COMException.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;

namespace RG_IPBase
{
  [TUnitName("RG_IPBase")]
  public partial class TRG_IPChartBase : TRG_IPBase
  {
    /// <summary>
    /// True only when SetTabView created the view itself; it decides whether ReleaseNode frees it.
    /// </summary>
    internal bool FLocalAlloc;
    internal LRView.TLra_TabView FTabView;

    /// <summary>
    /// Parses the bound processing instruction's value as comma text and picks out the Template and
    /// PData values. If PData is missing or not numeric, StrToIntDef yields -1 and the method
    /// throws; the finally still frees the string list. For example,
    /// "InstId=C1","Template=T","PData=0" gives template T and PData 0, which takes the
    /// create-from-template path.
    /// </summary>
    internal void SetTabView()
    {
      // Reset before anything else, so an id-based lookup or a failed creation leaves the view
      // marked as not owned.
      LocalAlloc = false;
      Borland.Vcl.TStringList tmpStringData = new Borland.Vcl.TStringList();
      int tmpPData;
      LraResult.TLra_Result[] tmpCheckpoints;
      string tmpTabtype;
      try
      {
        tmpStringData.CommaText = Borland.Vcl.OleVariantHelper.op_Implicit(
          (object)PINode.GetNodeValue());
        tmpTabtype = tmpStringData.get_Values("Template");
        tmpPData = Borland.Vcl.Units.SysUtils.StrToIntDef(
          tmpStringData.get_Values("PData"), -1);
        if (tmpPData == -1)
          throw new COMException("PData is -1.", -2147418113);
      }
      finally
      {
        tmpStringData.Free();
      }

      // A nonzero PData is an id resolved through the RefConverter singleton, and the "as" cast
      // yields null if the object is not a TLra_TabView. Views found this way are not owned.
      if (tmpPData != 0)
        this.FTabView = RefConverter.TRefConverter.GetInstance(
          RefConverter.TRefConverter
            .__naa0054a2a7d66eb8b70051aa.Instance)
          .IdToRef(tmpPData) as LRView.TLra_TabView;
      else
      {
        // A one-element checkpoint array holding the first result object from the global result
        // manager.
        tmpCheckpoints = new LraResult.TLra_Result[1];
        tmpCheckpoints[0] = LraGlobals.Units.LraGlobals
          .GLra_ResultManager.FirstResultObj();
        try
        {
          this.FTabView = LraGlobals.Units.LraGlobals
            .GLra_ChartViewFactory.CreateChartViewFromTemplate(
              tmpTabtype
              , tmpCheckpoints);
          // Set only after creation returns, so an exception leaves LocalAlloc false.
          LocalAlloc = true;
        }
        catch (Exception tmpExceptionObj)
        {
          // Unwraps a RuntimeWrappedException to the thrown object, publishes it as ExceptObject,
          // then clears it. The failure becomes a null view, which the check below reports.
          object tmpExceptionObj_1 = tmpExceptionObj is System.Runtime.CompilerServices.RuntimeWrappedException
            ? ((System.Runtime.CompilerServices.RuntimeWrappedException)tmpExceptionObj).WrappedException
            : tmpExceptionObj;
          Borland.Delphi.Units.System.ExceptObject =
            tmpExceptionObj_1;
          this.FTabView = null;
          Borland.Delphi.Units.System.ExceptObject = null;
        }

        // Catches both a creation exception and a null return from the factory.
        if (FTabView == null)
          throw new COMException("TabView is nil.", -2147418113);
      }
    }

    protected internal LRView.TLra_TabView TabView
    {
      get
      {
        LRView.TLra_TabView result = FTabView;
        return result;
      }
    }

    protected internal bool LocalAlloc
    {
      get
      {
        bool result = FLocalAlloc;
        return result;
      }

      set
      {
        FLocalAlloc = value;
      }
    }

    /// <summary>
    /// Casts Data to chart instance data and Parent to an XML node; a failed cast is rethrown as
    /// COMException with the original message. The text is built in the form SetTabView parses
    /// back. For example, InstId C1, template T and PData 42 give
    /// "InstId=C1","Template=T","PData=42".
    /// </summary>
    protected internal override void InsertInst(
      object Parent
      , RCW_ReportGeneratorLib.IRG_InstData Data)
    {
      Exception tmpExceptionObj;
      RG_AnalysisInterfaces.IRG_ChartInstData tmpData;
      string tmpStr;
      Borland.Vcl.IXMLNode tmpNode;
      Borland.Vcl.IXMLNode tmpParent;
      try
      {
        tmpData = (RG_AnalysisInterfaces.IRG_ChartInstData)Data;
      }
      catch (Exception tmpExceptionObj_1)
      {
        Borland.Delphi.Units.System.ExceptObject = tmpExceptionObj_1;
        tmpExceptionObj = tmpExceptionObj_1;
        throw new COMException(tmpExceptionObj.Message, -2147418113);
      }

      try
      {
        tmpParent = (Borland.Vcl.IXMLNode)Parent;
      }
      catch (Exception tmpExceptionObj_2)
      {
        Exception e = tmpExceptionObj_2;
        Borland.Delphi.Units.System.ExceptObject = tmpExceptionObj_2;
        tmpExceptionObj = e;
        throw new COMException(tmpExceptionObj.Message, -2147418113);
      }

      tmpStr = $"\"InstId={FInstId}\",\"{"Template"}={tmpData.GetTemplate()}\""
        + $",\"{"PData"}={Borland.Vcl.Units.SysUtils.IntToStr(tmpData.GetPData())}\"";
      // The node is created through the parent's owner document and then appended, so it becomes
      // the parent's last child.
      tmpNode = tmpParent.GetOwnerDocument().CreateNode(
        "lr"
        , Borland.Vcl.TNodeType.ntProcessingInstr
        , tmpStr);
      tmpParent.GetChildNodes().Add(tmpNode);
    }

    /// <summary>
    /// The base binding runs first because SetTabView reads PINode.
    /// </summary>
    protected internal override void AssignNode(object Node)
    {
      base.AssignNode(Node);
      SetTabView();
    }

    /// <summary>
    /// Frees the view only when this object created it; views resolved by id are left alone.
    /// </summary>
    protected internal override void ReleaseNode()
    {
      if (LocalAlloc)
        TabView.Free();
    }
  }

  [TUnitName("RG_IPBase")]
  public partial class TRG_IPBase
  {
    /// <summary>
    /// FINode keeps the node exactly as passed, while FPINode holds the same node typed as
    /// IXMLNode.
    /// </summary>
    internal object FINode;
    internal Borland.Vcl.IXMLNode FPINode;
    internal RG_XMLTree.IXMLSectionType FParentSection;
    internal string FInstId;

    protected internal object INode
    {
      get
      {
        object result = FINode;
        return result;
      }

      set
      {
        FINode = value;
      }
    }

    protected internal Borland.Vcl.IXMLNode PINode
    {
      get
      {
        Borland.Vcl.IXMLNode result = FPINode;
        return result;
      }

      set
      {
        FPINode = value;
      }
    }

    protected internal RG_XMLTree.IXMLSectionType ParentSection
    {
      get
      {
        RG_XMLTree.IXMLSectionType result = FParentSection;
        return result;
      }

      set
      {
        FParentSection = value;
      }
    }

    protected internal string InstId
    {
      get
      {
        string result = FInstId;
        return result;
      }

      set
      {
        FInstId = value;
      }
    }

    /// <summary>
    /// The base form writes only the InstId, for example "InstId=Terminology". Subclasses set
    /// InstId before calling it.
    /// </summary>
    protected internal virtual void InsertInst(
      object Parent
      , RCW_ReportGeneratorLib.IRG_InstData Data)
    {
      Exception tmpExceptionObj;
      string tmpStr;
      Borland.Vcl.IXMLNode tmpNode;
      Borland.Vcl.IXMLNode tmpParent;
      try
      {
        tmpParent = (Borland.Vcl.IXMLNode)Parent;
      }
      catch (Exception tmpExceptionObj_1)
      {
        Exception e = tmpExceptionObj_1;
        Borland.Delphi.Units.System.ExceptObject = tmpExceptionObj_1;
        tmpExceptionObj = e;
        throw new COMException(tmpExceptionObj.Message, -2147418113);
      }

      tmpStr = $"\"InstId={FInstId}\"";
      tmpNode = tmpParent.GetOwnerDocument().CreateNode(
        "lr"
        , Borland.Vcl.TNodeType.ntProcessingInstr
        , tmpStr);
      tmpParent.GetChildNodes().Add(tmpNode);
    }

    /// <summary>
    /// Casts the node, then casts its parent to a section. All three fields are assigned only after
    /// both casts succeed, so a failure leaves any earlier binding intact.
    /// </summary>
    protected internal virtual void AssignNode(object Node)
    {
      Exception tmpExceptionObj;
      Borland.Vcl.IXMLNode tmpNode;
      Exception tmpExceptionObj_1;
      try
      {
        tmpNode = (Borland.Vcl.IXMLNode)Node;
      }
      catch (Exception tmpExceptionObj_2)
      {
        Exception e = tmpExceptionObj_2;
        Borland.Delphi.Units.System.ExceptObject = tmpExceptionObj_2;
        tmpExceptionObj = e;
        throw new COMException(tmpExceptionObj.Message, -2147418113);
      }

      RG_XMLTree.IXMLSectionType tmpParent;
      try
      {
        tmpParent = (RG_XMLTree.IXMLSectionType)tmpNode.GetParentNode();
      }
      catch (Exception tmpExceptionObj_3)
      {
        Borland.Delphi.Units.System.ExceptObject = tmpExceptionObj_3;
        tmpExceptionObj_1 = tmpExceptionObj_3;
        throw new COMException(tmpExceptionObj_1.Message, -2147418113);
      }

      INode = Node;
      PINode = tmpNode;
      ParentSection = tmpParent;
    }

    /// <summary>
    /// Converts a COMException from AssignNode into its ErrorCode and returns 0 on success.
    /// Exceptions of other types still propagate. Callers go on processing only when the result is
    /// 0.
    /// </summary>
    [return: HRESULT]
    protected internal int AssignNodeReturnErrorCode(object Node)
    {
      int result = 0;
      try
      {
        AssignNode(Node);
      }
      catch (COMException tmpExceptionObj)
      {
        Borland.Delphi.Units.System.ExceptObject = tmpExceptionObj;
        COMException e = tmpExceptionObj;
        result = e.ErrorCode;
        Borland.Delphi.Units.System.ExceptObject = null;
      }

      return result;
    }

    /// <summary>
    /// Nothing to release by default; the chart subclass overrides this to free a view it owns.
    /// </summary>
    protected internal virtual void ReleaseNode()
    {
    }
    #region System_TObject Wrapper Methods
    /// <summary>
    /// Same TObjectHelper forwarding wrappers, here keyed to TRG_IPBase.MetaClass.
    /// </summary>
    public void Free()
    {
      TObjectHelper.Free(this);
    }

    [return: TAliasType(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return TObjectHelper.ClassType(this);
    }

    [TMethod(4u)]
    public static string ClassName(TRG_IPBase.MetaClass Self)
    {
      return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TRG_IPBase.MetaClass Self, [In]string Name)
    {
      return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    [return: TAliasType(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TRG_IPBase.MetaClass Self)
    {
      return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(TRG_IPBase.MetaClass Self)
    {
      return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TRG_IPBase.MetaClass Self, Borland.Delphi.TClass AClass)
    {
      return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TRG_IPBase.MetaClass Self, [In]string AName)
    {
      return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TRG_IPBase.MetaClass Self, System.Reflection.MemberInfo ACode)
    {
      return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([In]string AName)
    {
      return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      TObjectHelper.Dispatch(this, ref Message);
    }
    #endregion
  }
}
