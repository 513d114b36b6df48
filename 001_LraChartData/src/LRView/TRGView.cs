/*
 * Describes a chart view's item record and an abstract options-tab form. TRg_ItemRec pairs a title
 * and a template string with a TLra_TabView and forwards its object services to TObjectHelper.
 * TLra_OpTabView is the base for option pages. Each page must load a TMainOptionInfo, write its
 * values back, reset to defaults and check its input. Both types run the LRView unit's class
 * constructor before first use, so unit-level setup happens first.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace LRView {
[Borland.Delphi.TUnitName("LRView")]
public partial class TRg_ItemRec
{
  /// <summary>
  /// Heading shown for this item; the record sets no value here, so whoever creates it fills it in.
  /// </summary>
  public string Title;
  public string Template;
  public TLra_TabView TabView;

  /// <summary>The class reference of TRg_ItemRec (name as written).</summary>
  [System.CLSCompliant(false)]
  public class iu : Borland.Delphi.TClass
  {
    /// <summary>
    /// Shared class reference; its constructor passes typeof(TRg_ItemRec) to TClass, so the static
    /// ClassName, InheritsFrom and similar calls below report on TRg_ItemRec.
    /// </summary>
    public static readonly iu Instance = new iu();
    public iu() : base(typeof(TRg_ItemRec)) { }
  }
  /// <summary>
  /// Free and the instance and static members after it only forward to TObjectHelper, passing this
  /// object or its class reference.
  /// </summary>
  public void Free()
  {
    Borland.Delphi.TObjectHelper.Free(this);
  }


  [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
  public Borland.Delphi.TClass ClassType()
  {
    return Borland.Delphi.TObjectHelper.ClassType(this);
  }


  [Borland.Delphi.TMethod(4u)]
  public static string ClassName(TRg_ItemRec.iu Self)
  {
    return Borland.Delphi.TObjectHelper.ClassName(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static bool ClassNameIs(TRg_ItemRec.iu Self, [System.Runtime.InteropServices.In] string Name)
  {
    return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }


  [Borland.Delphi.TMethod(4u)]
  [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
  public static Borland.Delphi.TClass ClassParent(TRg_ItemRec.iu Self)
  {
    return Borland.Delphi.TObjectHelper.ClassParent(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static System.Type ClassInfo(TRg_ItemRec.iu Self)
  {
    return Borland.Delphi.TObjectHelper.ClassInfo(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static bool InheritsFrom(TRg_ItemRec.iu Self, Borland.Delphi.TClass AClass)
  {
    return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }


  [Borland.Delphi.TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(TRg_ItemRec.iu Self, [System.Runtime.InteropServices.In] string AName)
  {
    return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }


  [Borland.Delphi.TMethod(4u)]
  public static string MethodName(TRg_ItemRec.iu Self, System.Reflection.MemberInfo ACode)
  {
    return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
  }


  public object FieldAddress([System.Runtime.InteropServices.In] string AName)
  {
    return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
  }


  public void Dispatch(ref object Message)
  {
    Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }


  /// <summary>
  /// Forces the LRView unit's class constructor to run before any member of this record is used.
  /// </summary>
  static TRg_ItemRec()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
  }
}


[Borland.Delphi.TUnitName("LRView")]
public abstract class TLra_OpTabView : LraBaseForm.TAForm
{
  /// <summary>
  /// Callback handed in through SetDataSource; the base class only stores it, and pages that
  /// override SetDataSource decide when to call it.
  /// </summary>
  protected internal LRTypes.TNoParamProc m_ParentCB;

  protected internal LRTypes.TToolsOptionsTab m_ToolsOptionsTab;

  /// <summary>
  /// Fills the page's controls from MainOptionInfo; GetData is the reverse step, writing the edited
  /// values back into the same record.
  /// </summary>
  public abstract void SetData(LRTypes.TMainOptionInfo MainOptionInfo);

  public abstract void GetData(ref LRTypes.TMainOptionInfo MainOptionInfo);

  public abstract void SetDefault();

  /// <summary>
  /// Validation hook each page must supply; the base class does not look at the string it returns.
  /// </summary>
  public abstract string CheckData();

  /// <summary>
  /// The base version ignores DS and keeps only the callback, so overrides that use DS should still
  /// call this to set m_ParentCB.
  /// </summary>
  public virtual void SetDataSource(System.MarshalByRefObject DS, LRTypes.TNoParamProc ParentCB)
  {
    m_ParentCB = ParentCB;
  }


  [System.ComponentModel.Browsable(false)]
  public LRTypes.TToolsOptionsTab ToolsOptionsTab
  {
    get
    {
      LRTypes.TToolsOptionsTab result = m_ToolsOptionsTab;
      return result;
    }

    set
    {
      m_ToolsOptionsTab = value;
    }
  }


  /// <summary>
  /// Forces the LRView unit's class constructor to run before the first page is created.
  /// </summary>
  static TLra_OpTabView()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
  }


  public TLra_OpTabView(System.ComponentModel.Component AOwner) : base(AOwner)
  {
  }

  [Borland.Delphi.TIdentifier("CreateNew")]
  public TLra_OpTabView(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) (0))] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 a) : base(AOwner, Dummy, a)
  {
  }
}

}
