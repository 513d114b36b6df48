namespace uAnalysisTemplateGridStorer
{
  public partial class ERichReportGridDataSource
  {
    /// <summary>Class reference of ERichReportGridDataSource (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class ObjectHandle : Borland.Delphi.TClass
    {
      public static readonly ObjectHandle Instance = new ObjectHandle();
      public ObjectHandle()
      {
        this.FInstanceTypeHandle = typeof(ERichReportGridDataSource).TypeHandle;
      }
    }
  }
}
