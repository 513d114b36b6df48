namespace GlobalFilterForm
{
  public partial class EGlobalFilterException
  {
    /// <summary>Class reference of EGlobalFilterException (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class ClassPointer : Borland.Delphi.TClass
    {
      public static readonly ClassPointer Instance = new ClassPointer();
      public ClassPointer()
      {
        this.FInstanceTypeHandle = typeof(EGlobalFilterException).TypeHandle;
      }
    }
  }
}
