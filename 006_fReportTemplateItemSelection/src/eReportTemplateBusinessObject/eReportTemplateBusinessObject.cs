using Borland.Delphi;

namespace eReportTemplateBusinessObject
{
	[TUnitName("eReportTemplateBusinessObject")]
	public delegate void TOnChangeReportTitle(string aNewTitle);

	/// <summary>
	/// Returns true when the given title is already used by another template.
	/// </summary>
	[TUnitName("eReportTemplateBusinessObject")]
	public delegate bool TOnCheckReportTitle(string aTitle);

	/// <summary>Raised by the template editor when it is given no template.</summary>
	[TUnitName("eReportTemplateBusinessObject")]
	public class EfmReportTemplateBusinessObject : System.Exception
	{
		public EfmReportTemplateBusinessObject() { }
		public EfmReportTemplateBusinessObject(string message) : base(message) { }
		public EfmReportTemplateBusinessObject(string message, System.Exception innerException) : base(message, innerException) { }
	}
}
