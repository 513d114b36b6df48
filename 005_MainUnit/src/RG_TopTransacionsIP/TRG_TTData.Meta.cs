namespace RG_TopTransacionsIP
{
  public partial class TRG_TTData
  {
    /// <summary>Class reference of TRG_TTData (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class MetaClass : Borland.Delphi.TClass
    {
      public static readonly MetaClass Instance = new MetaClass();
      public MetaClass()
      {
        this.FInstanceTypeHandle = typeof(TRG_TTData).TypeHandle;
      }
    }
  }
}
