using Borland.Delphi;

namespace eReportTemplateBusinessObject
{
	[TUnitName("eReportTemplateBusinessObject")]
	public delegate void TOnChangeReportTitle(string aNewTitle);

	/// <summary>
	/// Returns whether the given title is acceptable.
	/// </summary>
	[TUnitName("eReportTemplateBusinessObject")]
	public delegate bool TOnCheckReportTitle(string aTitle);
}
