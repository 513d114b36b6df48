namespace LraUpdateVer
{
  public partial class TConvertException
  {
    /// <summary>Class reference of TConvertException (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class ConvertExceptionClass : Borland.Delphi.TClass
    {
      public static readonly ConvertExceptionClass Instance = new ConvertExceptionClass();
      public ConvertExceptionClass()
      {
        this.FInstanceTypeHandle = typeof(TConvertException).TypeHandle;
      }
    }
  }
}
