namespace LRTreeForm
{
  public partial class TTemplateFilterInfo
  {
    /// <summary>Class reference of TTemplateFilterInfo (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class TemplateFilterInfoClass : Borland.Delphi.TClass
    {
      public static readonly TemplateFilterInfoClass Instance = new TemplateFilterInfoClass();
      public TemplateFilterInfoClass()
      {
        this.FInstanceTypeHandle = typeof(TTemplateFilterInfo).TypeHandle;
      }
    }
  }
}
