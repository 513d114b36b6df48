/*
 * Gives ETemplateListItem a class reference: a TClass whose one shared Instance stores
 * ETemplateListItem's runtime type handle in FInstanceTypeHandle when it is constructed.
 */
namespace TemplatesOptionsDlg
{
  public partial class ETemplateListItem
  {
    /// <summary>Class reference of ETemplateListItem (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class TemplateListItemExceptionClass : Borland.Delphi.TClass
    {
      public static readonly TemplateListItemExceptionClass Instance = new TemplateListItemExceptionClass();
      public TemplateListItemExceptionClass()
      {
        this.FInstanceTypeHandle = typeof(ETemplateListItem).TypeHandle;
      }
    }
  }
}
