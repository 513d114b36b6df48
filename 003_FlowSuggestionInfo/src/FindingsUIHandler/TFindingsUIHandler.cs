/*
 * Produces the report form used to show flow findings: GetFindingsAsTabsheet binds a flow document
 * to a new TFlowReportForm and points the form at an .html address derived from a path prefix. The
 * other members only forward object helpers to Borland.Delphi.TObjectHelper.
 */
using Borland.Vcl;
using Borland.Delphi;
using FlowReportForm;
using FlowDocument;

namespace FindingsUIHandler
{
  [Borland.Delphi.TUnitNameAttribute((string)"FindingsUIHandler")]

  public partial class TFindingsUIHandler
  {
    public TFindingsUIHandler()
    {
    }

    /// <summary>
    /// Returns a new form on each call, so every call gives a separate form bound to the same
    /// Document.
    /// </summary>
    public FlowReportForm.TFlowReportForm GetFindingsAsTabsheet(FlowDocument.TFlowDocument Document, string DocumentPrefix)
    {
      // No owner component is given, so the returned form is not attached to any owner here.
      System.ComponentModel.Component Owner = null;
      
      FlowReportForm.TFlowReportForm ReportForm = new FlowReportForm.TFlowReportForm(Owner);
      ReportForm.SetDocument(Document);
      // Path.ChangeExtension swaps or adds the extension: "out\flow.tmp" becomes "out\flow.html"
      // and "report" becomes "report.html". A null prefix gives a null URL.
      ReportForm.CurrentURL = System.IO.Path.ChangeExtension(DocumentPrefix, ".html");
      return ReportForm;
    }

    #region Implementation Free

    /// <summary>
    /// Free and the members below call Borland.Delphi.TObjectHelper with this instance or the class
    /// reference.
    /// </summary>
    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }
    
    #endregion

    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public Borland.Delphi.TClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string ClassName(TFindingsUIHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TFindingsUIHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string Name)
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    [return: Borland.Delphi.TAliasTypeAttribute(typeof(Borland.Delphi.TClass))]
    public static Borland.Delphi.TClass ClassParent(TFindingsUIHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TFindingsUIHandler.__ClassType Self)
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TFindingsUIHandler.__ClassType Self, Borland.Delphi.TClass AClass)
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TFindingsUIHandler.__ClassType Self, [System.Runtime.InteropServices.InAttribute()] string AName)
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static string MethodName(TFindingsUIHandler.__ClassType Self, System.Reflection.MemberInfo ACode)
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress([System.Runtime.InteropServices.InAttribute()] string AName)
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
  }
}
