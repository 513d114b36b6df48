using System;
using Borland.Vcl;

namespace RG_XMLTree
{
	// The XML data binding of the report generator's report documents (DocBook-like):
	// report (reportinfo, body, appendix), section (role, id, title, section*, para,
	// informaltable, mediaobject), informaltable (tabstyle, tgroup*), tgroup (cols, thead,
	// tbody), thead/tbody (row*), row (entry*), entry (align), para (role, id),
	// mediaobject/imageobject/imagedata (fileref, format).

	public interface IXMLReportType : IXMLNode
	{
		/// <summary>
		/// Root of a report document. Body and Appendix are both section nodes.
		/// </summary>
		IXMLReportinfoType Reportinfo { get; }
		IXMLSectionType Body { get; }
		IXMLSectionType Appendix { get; }
	}
	public interface IXMLReportinfoType : IXMLNode
	{
		/// <summary>
		/// Title and Date are plain nodes with no typed class.
		/// </summary>
		IXMLNode Title { get; }
		IXMLAuthorType Author { get; }
		IXMLNode Date { get; }
	}
	public interface IXMLAuthorType : IXMLNode
	{
		IXMLNode Firstname { get; }
		IXMLNode Surname { get; }
		IXMLAffiliationType Affiliation { get; }
	}
	public interface IXMLAffiliationType : IXMLNode
	{
		IXMLNode Jobtitle { get; }
		IXMLNode Orgname { get; }
	}
	public interface IXMLSectionType : IXMLNode
	{
		string Role { get; set; }
		string Id { get; set; }
		IXMLNode Title { get; }
		IXMLSectionTypeList Section { get; }
		IXMLParaType Para { get; }
		IXMLInformaltableType Informaltable { get; }
		IXMLMediaobjectType Mediaobject { get; }
	}
	public interface IXMLSectionTypeList : IXMLNodeCollection
	{
		IXMLSectionType Add();
		IXMLSectionType Insert(int Index);
		IXMLSectionType this[int Index] { get; }
	}
	public interface IXMLParaType : IXMLNode
	{
		string Role { get; set; }
		string Id { get; set; }
	}
	public interface IXMLInformaltableType : IXMLNode
	{
		string Tabstyle { get; set; }
		IXMLTgroupTypeList Tgroup { get; }
	}
	public interface IXMLTgroupTypeList : IXMLNodeCollection
	{
		IXMLTgroupType Add();
		IXMLTgroupType this[int Index] { get; }
	}
	public interface IXMLTgroupType : IXMLNode
	{
		string Cols { get; set; }
		IXMLTheadType Thead { get; }
		IXMLTbodyType Tbody { get; }
	}
	public interface IXMLTheadType : IXMLNodeCollection
	{
		IXMLRowType Add();
		IXMLRowType Insert(int Index);
		IXMLRowType get_Row(int Index);
	}
	public interface IXMLTbodyType : IXMLNodeCollection
	{
		IXMLRowType Add();
		IXMLRowType Insert(int Index);
		IXMLRowType get_Row(int Index);
	}
	public interface IXMLRowType : IXMLNodeCollection
	{
		IXMLEntryType Add();
		IXMLEntryType Insert(int Index);
		IXMLEntryType get_Entry(int Index);
	}
	public interface IXMLEntryType : IXMLNode
	{
		string Align { get; set; }
		string Text { get; set; }
	}
	public interface IXMLMediaobjectType : IXMLNode
	{
		IXMLImageobjectType Imageobject { get; }
	}
	public interface IXMLImageobjectType : IXMLNode
	{
		IXMLImagedataType Imagedata { get; }
	}
	public interface IXMLImagedataType : IXMLNode
	{
		string Fileref { get; set; }
		string Format { get; set; }
	}

	/// <summary>
	/// A missing attribute reads as "" and never as null, so callers can compare with "".
	/// </summary>
	internal static class Attr
	{
		internal static string Get(TXMLNode N, string Name)
		{
			object V = N.GetAttribute(Name);
			return V == null ? "" : V.ToString();
		}
	}

	public class TXMLReportType : TXMLNode, IXMLReportType
	{
		protected internal override void AfterConstruction()
		{
			// Registering a tag makes ChildNode return this class for it. The casts in the getters
			// below depend on it, so an unregistered tag would fail the cast.
			RegisterChildNode("reportinfo", typeof(TXMLReportinfoType));
			RegisterChildNode("body", typeof(TXMLSectionType));
			RegisterChildNode("appendix", typeof(TXMLSectionType));
			// Section children placed directly under the report are typed as sections too.
			RegisterChildNode("section", typeof(TXMLSectionType));
		}
		public IXMLReportinfoType Reportinfo { get { return (IXMLReportinfoType)ChildNode("reportinfo"); } }
		public IXMLSectionType Body { get { return (IXMLSectionType)ChildNode("body"); } }
		public IXMLSectionType Appendix { get { return (IXMLSectionType)ChildNode("appendix"); } }
	}

	public class TXMLReportinfoType : TXMLNode, IXMLReportinfoType
	{
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("author", typeof(TXMLAuthorType));
		}
		public IXMLNode Title { get { return ChildNode("title"); } }
		public IXMLAuthorType Author { get { return (IXMLAuthorType)ChildNode("author"); } }
		public IXMLNode Date { get { return ChildNode("date"); } }
	}

	public class TXMLAuthorType : TXMLNode, IXMLAuthorType
	{
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("affiliation", typeof(TXMLAffiliationType));
		}
		public IXMLNode Firstname { get { return ChildNode("firstname"); } }
		public IXMLNode Surname { get { return ChildNode("surname"); } }
		public IXMLAffiliationType Affiliation { get { return (IXMLAffiliationType)ChildNode("affiliation"); } }
	}

	public class TXMLAffiliationType : TXMLNode, IXMLAffiliationType
	{
		/// <summary>
		/// Registers no children, so Jobtitle and Orgname are plain nodes.
		/// </summary>
		public IXMLNode Jobtitle { get { return ChildNode("jobtitle"); } }
		public IXMLNode Orgname { get { return ChildNode("orgname"); } }
	}

	public class TXMLSectionType : TXMLNode, IXMLSectionType
	{
		IXMLSectionTypeList FSection;
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("section", typeof(TXMLSectionType));
			RegisterChildNode("para", typeof(TXMLParaType));
			RegisterChildNode("informaltable", typeof(TXMLInformaltableType));
			RegisterChildNode("mediaobject", typeof(TXMLMediaobjectType));
			// Repeated section children are reached through this list, while ChildNode gives a
			// single child. The field is set only here.
			FSection = (IXMLSectionTypeList)CreateCollection(typeof(TXMLSectionTypeList), "section");
		}
		public string Role { get { return Attr.Get(this, "role"); } set { SetAttribute("role", value); } }
		public string Id { get { return Attr.Get(this, "id"); } set { SetAttribute("id", value); } }
		public IXMLNode Title { get { return ChildNode("title"); } }
		public IXMLSectionTypeList Section { get { return FSection; } }
		public IXMLParaType Para { get { return (IXMLParaType)ChildNode("para"); } }
		public IXMLInformaltableType Informaltable { get { return (IXMLInformaltableType)ChildNode("informaltable"); } }
		public IXMLMediaobjectType Mediaobject { get { return (IXMLMediaobjectType)ChildNode("mediaobject"); } }
	}

	public class TXMLSectionTypeList : TXMLNodeCollection, IXMLSectionTypeList
	{
		/// <summary>
		/// AddItem(-1) appends at the end, and Insert places the new section at Index.
		/// </summary>
		public IXMLSectionType Add() { return (IXMLSectionType)AddItem(-1); }
		public IXMLSectionType Insert(int Index) { return (IXMLSectionType)AddItem(Index); }
		public IXMLSectionType this[int Index] { get { return (IXMLSectionType)get_Nodes(Index); } }
	}

	public class TXMLParaType : TXMLNode, IXMLParaType
	{
		public string Role { get { return Attr.Get(this, "role"); } set { SetAttribute("role", value); } }
		public string Id { get { return Attr.Get(this, "id"); } set { SetAttribute("id", value); } }
	}

	public class TXMLInformaltableType : TXMLNode, IXMLInformaltableType
	{
		IXMLTgroupTypeList FTgroup;
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("tgroup", typeof(TXMLTgroupType));
			FTgroup = (IXMLTgroupTypeList)CreateCollection(typeof(TXMLTgroupTypeList), "tgroup");
		}
		public string Tabstyle { get { return Attr.Get(this, "tabstyle"); } set { SetAttribute("tabstyle", value); } }
		public IXMLTgroupTypeList Tgroup { get { return FTgroup; } }
	}

	public class TXMLTgroupTypeList : TXMLNodeCollection, IXMLTgroupTypeList
	{
		public IXMLTgroupType Add() { return (IXMLTgroupType)AddItem(-1); }
		public IXMLTgroupType this[int Index] { get { return (IXMLTgroupType)get_Nodes(Index); } }
	}

	public class TXMLTgroupType : TXMLNode, IXMLTgroupType
	{
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("thead", typeof(TXMLTheadType));
			RegisterChildNode("tbody", typeof(TXMLTbodyType));
		}
		/// <summary>
		/// Cols is kept as attribute text; callers write the column count as a string.
		/// </summary>
		public string Cols { get { return Attr.Get(this, "cols"); } set { SetAttribute("cols", value); } }
		public IXMLTheadType Thead { get { return (IXMLTheadType)ChildNode("thead"); } }
		public IXMLTbodyType Tbody { get { return (IXMLTbodyType)ChildNode("tbody"); } }
	}

	/// <summary>The rows of a table head or body.</summary>
	public class TXMLRowsType : TXMLNodeCollection
	{
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("row", typeof(TXMLRowType));
			// The collection's items are the row children. Thead and tbody share this base, so
			// both behave alike.
			ItemTag = "row";
		}
		public IXMLRowType Add() { return (IXMLRowType)AddItem(-1); }
		public IXMLRowType Insert(int Index) { return (IXMLRowType)AddItem(Index); }
		public IXMLRowType get_Row(int Index) { return (IXMLRowType)get_Nodes(Index); }
	}
	/// <summary>
	/// Separate types exist only to match the two interfaces.
	/// </summary>
	public class TXMLTheadType : TXMLRowsType, IXMLTheadType { }
	public class TXMLTbodyType : TXMLRowsType, IXMLTbodyType { }

	public class TXMLRowType : TXMLNodeCollection, IXMLRowType
	{
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("entry", typeof(TXMLEntryType));
			// A row's items are its entry cells.
			ItemTag = "entry";
		}
		public IXMLEntryType Add() { return (IXMLEntryType)AddItem(-1); }
		public IXMLEntryType Insert(int Index) { return (IXMLEntryType)AddItem(Index); }
		public IXMLEntryType get_Entry(int Index) { return (IXMLEntryType)get_Nodes(Index); }
	}

	public class TXMLEntryType : TXMLNode, IXMLEntryType
	{
		public string Align { get { return Attr.Get(this, "align"); } set { SetAttribute("align", value); } }
		/// <summary>
		/// Text is the element's own text content, unlike the attribute-backed properties.
		/// </summary>
		public string Text { get { return GetText(); } set { SetText(value); } }
	}

	public class TXMLMediaobjectType : TXMLNode, IXMLMediaobjectType
	{
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("imageobject", typeof(TXMLImageobjectType));
		}
		public IXMLImageobjectType Imageobject { get { return (IXMLImageobjectType)ChildNode("imageobject"); } }
	}

	public class TXMLImageobjectType : TXMLNode, IXMLImageobjectType
	{
		protected internal override void AfterConstruction()
		{
			RegisterChildNode("imagedata", typeof(TXMLImagedataType));
		}
		public IXMLImagedataType Imagedata { get { return (IXMLImagedataType)ChildNode("imagedata"); } }
	}

	public class TXMLImagedataType : TXMLNode, IXMLImagedataType
	{
		/// <summary>
		/// Fileref and Format are attributes of imagedata and read "" when absent.
		/// </summary>
		public string Fileref { get { return Attr.Get(this, "fileref"); } set { SetAttribute("fileref", value); } }
		public string Format { get { return Attr.Get(this, "format"); } set { SetAttribute("format", value); } }
	}
}
