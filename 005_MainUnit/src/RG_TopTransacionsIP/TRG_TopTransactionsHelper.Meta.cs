namespace RG_TopTransacionsIP
{
  public partial class TRG_TopTransactionsHelper
  {
    /// <summary>Class reference of TRG_TopTransactionsHelper (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class MetaClass : Borland.Delphi.TClass
    {
      public static readonly MetaClass Instance = new MetaClass();
      public MetaClass()
      {
        this.FInstanceTypeHandle = typeof(TRG_TopTransactionsHelper).TypeHandle;
      }
    }
  }
}
