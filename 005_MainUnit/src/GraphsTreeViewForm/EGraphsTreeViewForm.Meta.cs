/*
 * Gives EGraphsTreeViewForm a class reference: a TClass whose one shared, read-only Instance is
 * built at type initialization and records that exception's type handle.
 */
namespace GraphsTreeViewForm
{
  public partial class EGraphsTreeViewForm
  {
    /// <summary>Class reference of EGraphsTreeViewForm (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class GraphsTreeViewFormExceptionClass : Borland.Delphi.TClass
    {
      public static readonly GraphsTreeViewFormExceptionClass Instance = new GraphsTreeViewFormExceptionClass();
      public GraphsTreeViewFormExceptionClass()
      {
        this.FInstanceTypeHandle = typeof(EGraphsTreeViewForm).TypeHandle;
      }
    }
  }
}
