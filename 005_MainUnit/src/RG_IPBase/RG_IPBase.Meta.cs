// Class references of the info provider bases (nested metaclasses the providers' own derive from),
// and the base's part of RCW_ReportGeneratorLib.IRG_InstProcessor: a provider that does not
// implement InsertInst itself inserts the plain instruction of TRG_IPBase (or TRG_IPChartBase).
using System.Runtime.InteropServices;

namespace RG_IPBase
{
  public partial class TRG_IPBase : RCW_ReportGeneratorLib.IRG_InstProcessor
  {
    void RCW_ReportGeneratorLib.IRG_InstProcessor.InsertInst(object Parent, RCW_ReportGeneratorLib.IRG_InstData Data)
    {
      InsertInst(Parent, Data);
    }

    void RCW_ReportGeneratorLib.IRG_InstProcessor.ProcessInst(object Node)
    {
    }

    [System.CLSCompliant(false), ComVisible(false)]
    public class MetaClass : Borland.Delphi.TClass
    {
      public static readonly MetaClass Instance = new MetaClass();
      public MetaClass()
      {
        this.FInstanceTypeHandle = typeof(TRG_IPBase).TypeHandle;
      }
    }
  }

  public partial class TRG_IPChartBase
  {
    [System.CLSCompliant(false), ComVisible(false)]
    public new class MetaClass : TRG_IPBase.MetaClass
    {
      public static new readonly MetaClass Instance = new MetaClass();
      public MetaClass()
      {
        this.FInstanceTypeHandle = typeof(TRG_IPChartBase).TypeHandle;
        this.FClassParent = TRG_IPBase.MetaClass.Instance;
      }
    }
  }
}
