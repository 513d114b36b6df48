using Borland.Vcl;

namespace RG_XMLTree.Units
{
	/// <summary>The RG_XMLTree unit's functions: a report document, new or read from a file.</summary>
	public static class RG_XMLTree
	{
		public const string TargetNamespace = "";

		public static global::RG_XMLTree.IXMLReportType GetReport(IXMLDocument Doc)
		{
			return (global::RG_XMLTree.IXMLReportType)Doc.GetDocBinding("report", typeof(global::RG_XMLTree.TXMLReportType));
		}
		public static global::RG_XMLTree.IXMLReportType LoadReport(string FileName)
		{
			return GetReport(Borland.Vcl.Units.XmlDoc.LoadXMLDocument(FileName));
		}
		public static global::RG_XMLTree.IXMLReportType NewReport()
		{
			return GetReport(Borland.Vcl.Units.XmlDoc.NewXMLDocument("1.0"));
		}
	}
}
