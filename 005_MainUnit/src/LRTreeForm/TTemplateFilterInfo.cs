/*
 * Holds a growable list of chart filter records for a template. Entries are added one at a time
 * with Add and read back by position through Get or the FilterInfo indexer. The backing array
 * m_FilterInfo starts null, and the constructor adds its single argument, so a newly built object
 * holds exactly one entry. GetDimsCount reports the array length and counts a null array as zero
 * entries. The remaining members route Delphi object-model calls to the Borland runtime helpers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LRTypes;
using Borland.Delphi;

namespace LRTreeForm
{
	[Borland.Delphi.TUnitNameAttribute("LRTreeForm")]
  public partial class TTemplateFilterInfo
  {
    /// <summary>
    /// Public, so outside code can replace the array or set it to null. Every method here reads
    /// whatever value it holds at the time.
    /// </summary>
    public LRTypes.TChartFilterInfo[] m_FilterInfo;
    public void Add(LRTypes.TChartFilterInfo FilterInfo)
    {
      int index;
      // The next free slot is the current length, or 0 when the array is null. The sign branches
      // never change the result, because Length is never negative. Example: with 2 entries, index
      // is 2.
      index = (m_FilterInfo != null?((m_FilterInfo.Length - 0) >= 0?m_FilterInfo.Length - 0:((m_FilterInfo.Length - 0) < 0?-(m_FilterInfo.Length - 0):0)):0);
      // Array.Resize creates the array when it is null and otherwise copies into a new one. This
      // means each Add copies all existing entries; for example, the third Add copies 2 entries
      // into a 3-slot array.
      System.Array.Resize(ref m_FilterInfo, index + 1);
      m_FilterInfo[index] = FilterInfo;
    }
    public LRTypes.TChartFilterInfo Get(int index)
    {
      LRTypes.TChartFilterInfo Result = default(LRTypes.TChartFilterInfo);
      // There is no range check here. An index outside 0..Length-1 throws
      // IndexOutOfRangeException, and a null array throws NullReferenceException.
      Result = m_FilterInfo[index];
      return Result;
    }
    public TTemplateFilterInfo(LRTypes.TChartFilterInfo FilterInfo): base()    {      Add(FilterInfo);    }
    public int GetDimsCount()    {      int Result;      Result = (m_FilterInfo != null?m_FilterInfo.Length:0);      return Result;    }

    /// <summary>
    /// The indexer is exposed to other .NET languages under the name FilterInfo and is hidden from
    /// the designer's property browser. It is read-only and goes through Get.
    /// </summary>
    [System.Runtime.CompilerServices.IndexerName("FilterInfo")]
    [Browsable(false)]    public LRTypes.TChartFilterInfo this[int index]    {      get {        LRTypes.TChartFilterInfo Result;        Result = Get(index);        return Result;}    }
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    [return:  Borland.Delphi.TAliasType(typeof(TClass))]    public TClass ClassType()    {      return Borland.Delphi.TObjectHelper.ClassType(this);    }
    [Borland.Delphi.TMethodAttribute(4u)]
    public static   string ClassName(TTemplateFilterInfo.TemplateFilterInfoClass Self)
    {
      string Result;
      Result = Borland.Delphi.TObjectHelper.ClassName(Self);
      return Result;

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   bool ClassNameIs(TTemplateFilterInfo.TemplateFilterInfoClass Self, [In] string Name)
    {
      bool Result;
      Result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
      return Result;

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    [return:  Borland.Delphi.TAliasType(typeof(TClass))]
    public static   TClass ClassParent(TTemplateFilterInfo.TemplateFilterInfoClass Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   System.Type ClassInfo(TTemplateFilterInfo.TemplateFilterInfoClass Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   bool InheritsFrom(TTemplateFilterInfo.TemplateFilterInfoClass Self, TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   System.Reflection.MemberInfo MethodAddress(TTemplateFilterInfo.TemplateFilterInfoClass Self, [In] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);

    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static   string MethodName(TTemplateFilterInfo.TemplateFilterInfoClass Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);

    }

    public object FieldAddress([In] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);

    }

    public void Dispatch([In, Out] ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);

    }

    /// <summary>
    /// Runs the unit type's class constructor before this type's statics are used.
    /// </summary>
    static TTemplateFilterInfo()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTreeForm.Units.LRTreeForm).TypeHandle);
    }
  }

}
