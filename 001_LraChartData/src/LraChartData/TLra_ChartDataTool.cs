/*
 * Wraps one TLra_ChartData and answers whether it draws on a given main fact table. A single chart
 * compares its data's MainFactTableName. A multi chart asks each child in turn, recursing through
 * nested multi charts, and stops at the first match. Disposing the tool only sets a flag and
 * leaves the wrapped chart data as it is.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace LraChartData {
[Borland.Delphi.TUnitName("LraChartData")]
public partial class TLra_ChartDataTool : System.IDisposable
{
  protected internal bool Disposed_;

  /// <summary>
  /// Single charts use an exact, case-sensitive match with null treated as empty. A multi chart is
  /// true if any child matches, so a multi chart with no children gives false. Any other type, and
  /// a null chart, also give false, because neither is test succeeds.
  /// </summary>
  internal bool InternalIsForFactTable(TLra_ChartData AChartData, string FactTableName)
  {
    bool result;
    if (AChartData is TLra_SingleChartData)
    {
      result = string.Equals((AChartData as TLra_SingleChartData).m_Lra_Data.MainFactTableName ?? "", FactTableName ?? "");
    }
    else if (AChartData is TLra_MultiChartData)
    {
      result = false;
      TLra_MultiChartData MultiChartData = AChartData as TLra_MultiChartData;
      for (int a = 0; a <= (MultiChartData.m_DataObjects != null ? MultiChartData.m_DataObjects.Length : 0) - 1; a++)
      {
        // Recursion covers multi charts nested inside multi charts; the break keeps the first true
        // result instead of letting a later child overwrite it.
        result = InternalIsForFactTable(MultiChartData.m_DataObjects[a],FactTableName);
        if (result)
        {
          break;
        }
      }
    }
    else
    {
      result = false;
    }
    return result;
  }

  /// <summary>
  /// Stores the reference only; the tool does not copy the chart data or take ownership of it.
  /// </summary>
  public TLra_ChartDataTool(TLra_ChartData AChartData)
  {
    m_ChartData = AChartData;
  }

  /// <summary>
  /// Only marks the tool disposed; m_ChartData is not freed here, so its owner must free it.
  /// </summary>
  public virtual void Dispose()
  {
    if (!Disposed_)
    {
      Disposed_ = true;
    }
  }


  /// <summary>
  /// Asks the wrapped chart, which may be null, in which case the answer is false.
  /// </summary>
  public bool IsForFactTable(string FactTableName)
  {
    bool result = InternalIsForFactTable(m_ChartData,FactTableName);
    return result;
  }


  [System.ComponentModel.Browsable(false)]
  public TLra_ChartData ChartData
  {
    get
    {
      TLra_ChartData result = m_ChartData;
      return result;
    }
  }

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
  public static string ClassName(TLra_ChartDataTool.iy Self)
  {
    return Borland.Delphi.TObjectHelper.ClassName(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static bool ClassNameIs(TLra_ChartDataTool.iy Self, [System.Runtime.InteropServices.In] string Name)
  {
    return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
  }


  [Borland.Delphi.TMethod(4u)]
  [return: Borland.Delphi.TAliasType(typeof(Borland.Delphi.TClass))]
  public static Borland.Delphi.TClass ClassParent(TLra_ChartDataTool.iy Self)
  {
    return Borland.Delphi.TObjectHelper.ClassParent(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static System.Type ClassInfo(TLra_ChartDataTool.iy Self)
  {
    return Borland.Delphi.TObjectHelper.ClassInfo(Self);
  }


  [Borland.Delphi.TMethod(4u)]
  public static bool InheritsFrom(TLra_ChartDataTool.iy Self, Borland.Delphi.TClass AClass)
  {
    return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
  }


  [Borland.Delphi.TMethod(4u)]
  public static System.Reflection.MemberInfo MethodAddress(TLra_ChartDataTool.iy Self, [System.Runtime.InteropServices.In] string AName)
  {
    return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
  }


  [Borland.Delphi.TMethod(4u)]
  public static string MethodName(TLra_ChartDataTool.iy Self, System.Reflection.MemberInfo ACode)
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
  /// Forces the LraChartData unit's class constructor to run before the tool is first used.
  /// </summary>
  static TLra_ChartDataTool()
  {
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
  }
}
}
