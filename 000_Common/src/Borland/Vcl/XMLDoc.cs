// Delphi's XML document units (XMLIntf, XMLDoc, xmldom) over System.Xml: IXMLNode and its lists,
// the document, typed nodes for XML data bindings (RegisterChildNode, node collections) and the
// DOM nodes a document hands out.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Borland.Vcl
{
	/// <summary>
	/// GetNodeType produces only ntElement, ntAttribute, ntText, ntCData, ntProcessingInstr,
	/// ntComment, ntDocument and ntReserved; no node is reported as any of the other members.
	/// </summary>
	public enum TNodeType { ntReserved, ntElement, ntAttribute, ntText, ntCData, ntEntityRef, ntEntity, ntProcessingInstr, ntComment, ntDocument, ntDocType, ntDocFragment, ntNotation }

	/// <summary>
	/// Settings reads doNodeAutoIndent to decide whether saved XML is indented; the default set in
	/// TXMLDocument leaves that flag out, so output is unindented unless a caller adds it.
	/// </summary>
	[Flags]
	public enum TXMLDocOptions { doNodeAutoCreate = 1, doNodeAutoIndent = 2, doAttrNull = 4, doAutoPrefix = 8, doNamespaceDecl = 16, doAutoSave = 32 }

	public interface IDOMNode
	{
		/// <summary>
		/// The System.Xml node behind the wrapper; insertBefore uses it to reach the nodes it
		/// links.
		/// </summary>
		XmlNode XmlNode { get; }
		bool hasChildNodes();
		IDOMNodeList childNodes { get; }
		string nodeValue { get; }
	}

	/// <summary>
	/// A list of DOM nodes (as XPath selections give them).
	/// </summary>
	public interface IDOMNodeList
	{
		int length { get; }
		IDOMNode get_item(int Index);
	}

	/// <summary>
	/// A System.Xml node list seen as an IDOMNodeList.
	/// </summary>
	public sealed class TDOMNodeList : IDOMNodeList
	{
		readonly XmlNodeList FList;
		public TDOMNodeList(XmlNodeList AList) { FList = AList; }
		/// <summary>
		/// A null list counts as empty.
		/// </summary>
		public int length { get { return FList == null ? 0 : FList.Count; } }
		/// <summary>
		/// Each call makes a new TDOMNode, so two calls for the same index give distinct objects
		/// over one XmlNode.
		/// </summary>
		public IDOMNode get_item(int Index) { return new TDOMNode(FList[Index]); }
	}
	public interface IDOMProcessingInstruction : IDOMNode
	{
	}
	public interface IDOMDocument : IDOMNode
	{
		IDOMProcessingInstruction createProcessingInstruction(string target, string data);
		IDOMNode insertBefore(IDOMNode newChild, IDOMNode refChild);
	}

	public interface IXMLNode
	{
		IXMLNodeList GetChildNodes();
		IXMLNode GetParentNode();
		IXMLNode NextSibling();
		IXMLNode PreviousSibling();
		IXMLDocument GetOwnerDocument();
		string GetNodeName();
		TNodeType GetNodeType();
		object GetNodeValue();
		void SetNodeValue(object Value);
		string GetText();
		void SetText(string Value);
		bool GetHasChildNodes();
		/// <summary>
		/// Index counts the non-whitespace children of any kind; -1 or an index past the last child
		/// appends.
		/// </summary>
		IXMLNode AddChild(string TagName, int Index = -1);
		object GetAttribute(string AttrName);
		void SetAttribute(string AttrName, object Value);
		bool HasAttribute(string Name);
		object GetChildValue(string Name);
		void SetChildValue(string Name, object Value);
		IDOMNode GetDOMNode();
		string GetXML();
		void Resync();
	}

	public interface IXMLNodeList
	{
		int GetCount();
		IXMLNode Get(int Index);
		IXMLNode get_Nodes(int Index);
		IXMLNode get_Nodes(string Name);
		IXMLNode First();
		IXMLNode Last();
		IXMLNode FindNode(string NodeName);
		int Add(IXMLNode Node);
		void Insert(int Index, IXMLNode Node);
		int IndexOf(IXMLNode Node);
		int Remove(IXMLNode Node);
		void Delete(int Index);
		void Clear();
	}

	/// <summary>The repeated children of one tag (ItemTag) of a node, as a list.</summary>
	public interface IXMLNodeCollection : IXMLNode
	{
		int GetCount();
		IXMLNode get_Nodes(int Index);
		void Delete(int Index);
		void Clear();
	}

	public interface IXMLDocument
	{
		bool GetActive();
		void SetActive(bool Value);
		TXMLDocOptions GetOptions();
		void SetOptions(TXMLDocOptions Value);
		void SetNodeIndentStr(string Value);
		IXMLNode GetDocumentNode();
		IXMLNode GetDocumentElement();
		IXMLNodeList GetChildNodes();
		IXMLNode AddChild(string TagName);
		IXMLNode CreateElement(string TagOrData, string NamespaceURI);
		IXMLNode CreateNode(string NameOrData, TNodeType NodeType, string AddlData);
		IDOMDocument GetDOMDocument();
		string GetFileName();
		void LoadFromFile(string AFileName);
		void LoadFromXML(string XML);
		void SaveToFile(string AFileName);
		void SaveToStream(Stream Stream);
		string GetXML();
		/// <summary>The document element, wrapped in the typed node class of an XML data binding.</summary>
		IXMLNode GetDocBinding(string TagName, Type DocNodeClass);
	}

	/// <summary>
	/// One class serves both interfaces, so any node can be handed out as a document or a
	/// processing instruction; the document methods work from whatever node it wraps.
	/// </summary>
	internal sealed class TDOMNode : IDOMProcessingInstruction, IDOMDocument
	{
		readonly XmlNode FNode;
		internal TDOMNode(XmlNode ANode) { FNode = ANode; }
		public XmlNode XmlNode { get { return FNode; } }
		public bool hasChildNodes() { return FNode.HasChildNodes; }
		public IDOMNodeList childNodes { get { return new TDOMNodeList(FNode.ChildNodes); } }
		public string nodeValue { get { return FNode.Value; } }
		public IDOMProcessingInstruction createProcessingInstruction(string target, string data)
		{
			// An XmlDocument has no OwnerDocument, so the wrapped node itself is used when it is
			// the document.
			XmlDocument D = FNode as XmlDocument ?? FNode.OwnerDocument;
			// The target "xml" becomes an XML declaration of version 1.0 with no encoding or
			// standalone part; data is not used in that case.
			if (target == "xml")
				return new TDOMNode(D.CreateXmlDeclaration("1.0", null, null));
			return new TDOMNode(D.CreateProcessingInstruction(target, data));
		}
		public IDOMNode insertBefore(IDOMNode newChild, IDOMNode refChild)
		{
			// A null refChild makes System.Xml append newChild at the end; the same wrapper passed
			// in is returned.
			FNode.InsertBefore(newChild.XmlNode, refChild == null ? null : refChild.XmlNode);
			return newChild;
		}
	}

	/// <summary>
	/// A node of a document. Bindings derive typed nodes from it and register, in
	/// AfterConstruction, the class their children of a tag are wrapped in.
	/// </summary>
	public class TXMLNode : IXMLNode
	{
		/// <summary>
		/// Wrap and CreateCollection set these only after Activator has run the constructor, so a
		/// derived class must not touch them there; AfterConstruction is the first point where they
		/// are set.
		/// </summary>
		protected internal XmlNode FNode;
		protected internal TXMLDocument FDocument;
		/// <summary>
		/// Stays null until the first RegisterChildNode; CreateCollection hands the same dictionary
		/// to the collection, so both see each other's registrations.
		/// </summary>
		internal Dictionary<string, Type> FChildClasses;

		/// <summary>Registers the node class that children with tag TagName are wrapped in.</summary>
		protected void RegisterChildNode(string TagName, Type ChildNodeClass)
		{
			if (FChildClasses == null)
				FChildClasses = new Dictionary<string, Type>();
			// Registering a tag again replaces the earlier class.
			FChildClasses[TagName] = ChildNodeClass;
		}
		/// <summary>
		/// Called by Wrap and CreateCollection once FNode and FDocument are set; bindings override
		/// it to call RegisterChildNode.
		/// </summary>
		protected internal virtual void AfterConstruction()
		{
		}
		internal Type ChildClass(string TagName)
		{
			Type T;
			// A tag with no registration is wrapped as a plain TXMLNode.
			return FChildClasses != null && FChildClasses.TryGetValue(TagName, out T) ? T : typeof(TXMLNode);
		}
		internal XmlElement Element
		{
			// Null for the document, text, attribute and other non-element nodes, which makes the
			// attribute and child-value methods return null or do nothing.
			get { return FNode as XmlElement; }
		}

		/// <summary>The child element TagName, created when missing.</summary>
		protected internal IXMLNode ChildNode(string TagName)
		{
			// Reading a missing child appends a new element, so this changes the document.
			return GetChildNodes().get_Nodes(TagName);
		}
		/// <summary>A list over this node's children of ItemTag, wrapped in the collection class given.</summary>
		protected internal IXMLNodeCollection CreateCollection(Type CollectionClass, string ItemTag)
		{
			// The class must derive from TXMLNodeCollection and have a public parameterless
			// constructor. The collection wraps this node's own XmlNode but is not kept in
			// FWrappers, so each call builds a new object.
			TXMLNodeCollection C = (TXMLNodeCollection)Activator.CreateInstance(CollectionClass);
			C.FNode = FNode;
			C.FDocument = FDocument;
			C.FChildClasses = FChildClasses;
			C.ItemTag = ItemTag;
			C.AfterConstruction();
			return C;
		}

		/// <summary>
		/// A new list object each time; it reads the children live on every call.
		/// </summary>
		public IXMLNodeList GetChildNodes() { return new TXMLNodeList(this); }
		/// <summary>
		/// Null for the document itself and for its top-level children, since their parent is the
		/// XmlDocument; a null class lets Wrap reuse any wrapper already made for the parent.
		/// </summary>
		public IXMLNode GetParentNode() { return FNode.ParentNode == null || FNode.ParentNode is XmlDocument ? null : FDocument.Wrap(FNode.ParentNode, null); }
		/// <summary>
		/// The class comes from the parent's registrations, and only when the parent already has a
		/// wrapper.
		/// </summary>
		public IXMLNode NextSibling() { XmlNode N = Skip(FNode.NextSibling, true); return N == null ? null : FDocument.Wrap(N, ParentClass(N)); }
		public IXMLNode PreviousSibling() { XmlNode N = Skip(FNode.PreviousSibling, false); return N == null ? null : FDocument.Wrap(N, ParentClass(N)); }
		internal Type ParentClass(XmlNode N)
		{
			TXMLNode P;
			// With no wrapper for the parent this is null, and Wrap then reuses an existing
			// wrapper or falls back to TXMLNode or the root class.
			return FNode.ParentNode != null && FDocument.FWrappers.TryGetValue(FNode.ParentNode, out P) ? P.ChildClass(N.Name) : null;
		}
		static XmlNode Skip(XmlNode N, bool Forward)
		{
			// Only whitespace is skipped; comments, text and processing instructions are returned
			// as siblings.
			while (N != null && (N is XmlWhitespace || N is XmlSignificantWhitespace))
				N = Forward ? N.NextSibling : N.PreviousSibling;
			return N;
		}
		public IXMLDocument GetOwnerDocument() { return FDocument; }
		public string GetNodeName() { return FNode.Name; }
		public TNodeType GetNodeType()
		{
			switch (FNode.NodeType)
			{
				case XmlNodeType.Element: return TNodeType.ntElement;
				case XmlNodeType.Attribute: return TNodeType.ntAttribute;
				case XmlNodeType.Text: return TNodeType.ntText;
				case XmlNodeType.CDATA: return TNodeType.ntCData;
				// An XML declaration counts as a processing instruction, matching
				// createProcessingInstruction("xml") above.
				case XmlNodeType.ProcessingInstruction: case XmlNodeType.XmlDeclaration: return TNodeType.ntProcessingInstr;
				case XmlNodeType.Comment: return TNodeType.ntComment;
				case XmlNodeType.Document: return TNodeType.ntDocument;
				default: return TNodeType.ntReserved;
			}
		}
		/// <summary>An element's value is its text; other nodes have their own value.</summary>
		public object GetNodeValue() { return FNode is XmlElement ? (object)FNode.InnerText : FNode.Value; }
		public void SetNodeValue(object Value)
		{
			// Values are formatted with the invariant culture, so 1.5 is stored as "1.5" in every
			// locale; null stores an empty string.
			string S = Value == null ? "" : Convert.ToString(Value, CultureInfo.InvariantCulture);
			// Setting InnerText on an element replaces all of its children with one text node.
			if (FNode is XmlElement) FNode.InnerText = S; else FNode.Value = S;
		}
		public string GetText() { return FNode.InnerText; }
		public void SetText(string Value) { SetNodeValue(Value); }
		public bool GetHasChildNodes() { return FNode.HasChildNodes; }
		public IXMLNode AddChild(string TagName, int Index = -1)
		{
			XmlDocument D = FNode as XmlDocument ?? FNode.OwnerDocument;
			XmlElement E = D.CreateElement(TagName);
			List<XmlNode> Kids = TXMLNodeList.Items(FNode, null);
			// Example: with children [a, whitespace, b], Index 1 inserts before b, because
			// whitespace is not counted.
			if (Index >= 0 && Index < Kids.Count) FNode.InsertBefore(E, Kids[Index]); else FNode.AppendChild(E);
			// The new element gets the class registered for TagName on this node.
			return FDocument.Wrap(E, ChildClass(TagName));
		}
		public object GetAttribute(string AttrName)
		{
			// An absent attribute gives null rather than an empty string, so callers can tell the
			// two apart.
			return Element != null && Element.HasAttribute(AttrName) ? Element.GetAttribute(AttrName) : null;
		}
		public void SetAttribute(string AttrName, object Value)
		{
			if (Element != null)
				Element.SetAttribute(AttrName, Value == null ? "" : Convert.ToString(Value, CultureInfo.InvariantCulture));
		}
		public bool HasAttribute(string Name) { return Element != null && Element.HasAttribute(Name); }
		public object GetChildValue(string Name)
		{
			// The element indexer returns the first child element with that name; unlike
			// SetChildValue, a missing child is not created.
			XmlElement C = Element == null ? null : Element[Name];
			return C == null ? null : C.InnerText;
		}
		/// <summary>
		/// ChildNode appends the child first when it is missing.
		/// </summary>
		public void SetChildValue(string Name, object Value) { ChildNode(Name).SetNodeValue(Value); }
		public IDOMNode GetDOMNode() { return new TDOMNode(FNode); }
		public string GetXML() { return FNode.OuterXml; }
		/// <summary>
		/// Lists read the XmlNode live, so there is no cached state to refresh.
		/// </summary>
		public void Resync() { }
	}

	/// <summary>The children of a node (whitespace left out); a child asked for by name is created when missing.</summary>
	internal sealed class TXMLNodeList : IXMLNodeList
	{
		readonly TXMLNode FOwner;
		internal TXMLNodeList(TXMLNode AOwner) { FOwner = AOwner; }
		/// <summary>
		/// A null ATag keeps every non-whitespace child; otherwise Name must match exactly, prefix
		/// included.
		/// </summary>
		internal static List<XmlNode> Items(XmlNode AParent, string ATag)
		{
			List<XmlNode> L = new List<XmlNode>();
			foreach (XmlNode N in AParent.ChildNodes)
				if (!(N is XmlWhitespace || N is XmlSignificantWhitespace) && (ATag == null || N.Name == ATag))
					L.Add(N);
			return L;
		}
		/// <summary>
		/// Built anew on each access; First, Last and Insert take one snapshot so their count and
		/// index agree.
		/// </summary>
		List<XmlNode> List { get { return Items(FOwner.FNode, null); } }
		IXMLNode W(XmlNode N) { return N == null ? null : FOwner.FDocument.Wrap(N, FOwner.ChildClass(N.Name)); }
		public int GetCount() { return List.Count; }
		public IXMLNode Get(int Index) { return W(List[Index]); }
		public IXMLNode get_Nodes(int Index) { return Get(Index); }
		public IXMLNode get_Nodes(string Name)
		{
			IXMLNode R = FindNode(Name);
			// Never null: a missing child is appended through AddChild and wrapped in its
			// registered class.
			return R ?? FOwner.AddChild(Name);
		}
		public IXMLNode First() { List<XmlNode> L = List; return L.Count == 0 ? null : W(L[0]); }
		public IXMLNode Last() { List<XmlNode> L = List; return L.Count == 0 ? null : W(L[L.Count - 1]); }
		public IXMLNode FindNode(string NodeName)
		{
			foreach (XmlNode N in List)
				if (N.Name == NodeName) return W(N);
			return null;
		}
		public int Add(IXMLNode Node)
		{
			// AppendChild moves a node that already has a parent; the returned index assumes the
			// node is counted, which holds for elements.
			FOwner.FNode.AppendChild(((TXMLNode)Node).FNode);
			return GetCount() - 1;
		}
		public void Insert(int Index, IXMLNode Node)
		{
			List<XmlNode> L = List;
			XmlNode N = ((TXMLNode)Node).FNode;
			// A negative index or one past the last child appends.
			if (Index >= 0 && Index < L.Count) FOwner.FNode.InsertBefore(N, L[Index]); else FOwner.FNode.AppendChild(N);
		}
		/// <summary>
		/// -1 when the node is not a non-whitespace child of the owner.
		/// </summary>
		public int IndexOf(IXMLNode Node) { return List.IndexOf(((TXMLNode)Node).FNode); }
		public int Remove(IXMLNode Node)
		{
			int I = IndexOf(Node);
			// Returns the index the node had, or -1 with the tree unchanged.
			if (I >= 0) FOwner.FNode.RemoveChild(((TXMLNode)Node).FNode);
			return I;
		}
		public void Delete(int Index) { FOwner.FNode.RemoveChild(List[Index]); }
		/// <summary>
		/// The loop walks a separate snapshot list, so removing children does not disturb it;
		/// whitespace children stay.
		/// </summary>
		public void Clear() { foreach (XmlNode N in List) FOwner.FNode.RemoveChild(N); }
	}

	/// <summary>A node whose children of ItemTag form a list (a binding's repeated element).</summary>
	public class TXMLNodeCollection : TXMLNode, IXMLNodeCollection
	{
		/// <summary>
		/// CreateCollection sets this before AfterConstruction; with the default empty tag no child
		/// matches, so the collection looks empty.
		/// </summary>
		public string ItemTag = "";
		List<XmlNode> Items() { return TXMLNodeList.Items(FNode, ItemTag); }
		public int GetCount() { return Items().Count; }
		/// <summary>
		/// Index counts only ItemTag children: with children [name, item, item], index 0 is the
		/// first item.
		/// </summary>
		public IXMLNode get_Nodes(int Index) { return FDocument.Wrap(Items()[Index], ChildClass(ItemTag)); }
		/// <summary>A new item at Index (-1 appends: after the last item, or at the end).</summary>
		public IXMLNode AddItem(int Index)
		{
			List<XmlNode> L = Items();
			XmlElement E = FNode.OwnerDocument.CreateElement(ItemTag);
			// Example: with items followed by other elements, AddItem(-1) puts the new item right
			// after the last item, keeping the items together instead of appending after the
			// trailing siblings.
			if (Index >= 0 && Index < L.Count) FNode.InsertBefore(E, L[Index]);
			else if (L.Count > 0) FNode.InsertAfter(E, L[L.Count - 1]);
			else FNode.AppendChild(E);
			return FDocument.Wrap(E, ChildClass(ItemTag));
		}
		/// <summary>
		/// Only ItemTag children are counted and removed; other children stay in place.
		/// </summary>
		public void Delete(int Index) { FNode.RemoveChild(Items()[Index]); }
		public void Clear() { foreach (XmlNode N in Items()) FNode.RemoveChild(N); }
	}

	/// <summary>An XML document (the component of the XMLDoc unit).</summary>
	public class TXMLDocument : TComponent, IXMLDocument
	{
		/// <summary>
		/// Replaced by each load; nodes and wrappers from the earlier document are not carried
		/// over.
		/// </summary>
		internal XmlDocument FXml = new XmlDocument();
		/// <summary>
		/// One wrapper per XmlNode, so repeated lookups return the same object and its state;
		/// entries leave only when a load clears the whole map.
		/// </summary>
		internal readonly Dictionary<XmlNode, TXMLNode> FWrappers = new Dictionary<XmlNode, TXMLNode>();
		internal TXMLDocOptions FOptions = TXMLDocOptions.doNodeAutoCreate | TXMLDocOptions.doAttrNull | TXMLDocOptions.doAutoPrefix | TXMLDocOptions.doNamespaceDecl;
		internal string FIndent = "  ";
		internal string FFileName = "";
		internal bool FActive;
		/// <summary>
		/// Set by GetDocBinding and used by Wrap when no class is asked for the document element;
		/// loads do not reset it.
		/// </summary>
		internal Type FRootClass;

		public TXMLDocument(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>The wrapper of N: the one made before, or a new one of ANodeClass (TXMLNode when null).</summary>
		internal TXMLNode Wrap(XmlNode N, Type ANodeClass)
		{
			TXMLNode R;
			if (ANodeClass == null)
				ANodeClass = N == FXml.DocumentElement && FRootClass != null ? FRootClass : typeof(TXMLNode);
			// A stored wrapper is reused when it has the asked class, derives from it, or plain
			// TXMLNode is asked; otherwise a new wrapper replaces the entry, and older wrappers
			// still point at the same XmlNode.
			if (FWrappers.TryGetValue(N, out R) && (R.GetType() == ANodeClass || ANodeClass == typeof(TXMLNode) || ANodeClass.IsInstanceOfType(R)))
				return R;
			R = (TXMLNode)Activator.CreateInstance(ANodeClass);
			R.FNode = N;
			R.FDocument = this;
			// Stored before AfterConstruction so that lookups made from AfterConstruction find
			// this wrapper.
			FWrappers[N] = R;
			R.AfterConstruction();
			return R;
		}

		public bool GetActive() { return FActive; }
		/// <summary>
		/// Only records the flag; nothing is loaded or cleared.
		/// </summary>
		public void SetActive(bool Value) { FActive = Value; }
		public TXMLDocOptions GetOptions() { return FOptions; }
		public void SetOptions(TXMLDocOptions Value) { FOptions = Value; }
		public void SetNodeIndentStr(string Value) { FIndent = Value; }
		/// <summary>
		/// The document node is always a plain TXMLNode; its GetParentNode returns null.
		/// </summary>
		public IXMLNode GetDocumentNode() { return Wrap(FXml, typeof(TXMLNode)); }
		public IXMLNode GetDocumentElement() { return FXml.DocumentElement == null ? null : Wrap(FXml.DocumentElement, null); }
		public IXMLNodeList GetChildNodes() { return GetDocumentNode().GetChildNodes(); }
		public IXMLNode AddChild(string TagName) { return GetDocumentNode().AddChild(TagName); }
		public IXMLNode CreateElement(string TagOrData, string NamespaceURI)
		{
			// A null or empty NamespaceURI creates an element with no namespace; the node is not
			// attached until it is added or inserted.
			return Wrap(string.IsNullOrEmpty(NamespaceURI) ? FXml.CreateElement(TagOrData) : FXml.CreateElement(TagOrData, NamespaceURI), typeof(TXMLNode));
		}
		public IXMLNode CreateNode(string NameOrData, TNodeType NodeType, string AddlData)
		{
			XmlNode N;
			switch (NodeType)
			{
				// A null AddlData gives the instruction empty data.
				case TNodeType.ntProcessingInstr: N = FXml.CreateProcessingInstruction(NameOrData, AddlData ?? ""); break;
				case TNodeType.ntText: N = FXml.CreateTextNode(NameOrData); break;
				case TNodeType.ntCData: N = FXml.CreateCDataSection(NameOrData); break;
				case TNodeType.ntComment: N = FXml.CreateComment(NameOrData); break;
				case TNodeType.ntAttribute: N = FXml.CreateAttribute(NameOrData); break;
				// ntElement and every type not listed above create an element.
				default: N = FXml.CreateElement(NameOrData); break;
			}
			return Wrap(N, typeof(TXMLNode));
		}
		public IDOMDocument GetDOMDocument() { return new TDOMNode(FXml); }
		public string GetFileName() { return FFileName; }
		public void LoadFromFile(string AFileName)
		{
			// Clearing first keeps wrappers of the old tree from being returned for the new one;
			// wrappers already handed out still refer to the old nodes.
			FWrappers.Clear();
			FXml = new XmlDocument();
			// With no resolver, external DTDs and entities are not fetched.
			FXml.XmlResolver = null;
			// If Load throws, the document is already the new empty one while FFileName and
			// FActive keep their earlier values.
			FXml.Load(AFileName);
			FFileName = AFileName;
			FActive = true;
		}
		public void LoadFromXML(string XML)
		{
			FWrappers.Clear();
			FXml = new XmlDocument();
			FXml.XmlResolver = null;
			// Unlike LoadFromFile, FFileName keeps its earlier value.
			FXml.LoadXml(XML);
			FActive = true;
		}
		XmlWriterSettings Settings()
		{
			XmlWriterSettings S = new XmlWriterSettings();
			S.Indent = (FOptions & TXMLDocOptions.doNodeAutoIndent) != 0;
			// Used only when indenting is on; the default is two spaces.
			S.IndentChars = FIndent;
			return S;
		}
		public void SaveToFile(string AFileName)
		{
			using (XmlWriter W = XmlWriter.Create(AFileName, Settings()))
				FXml.Save(W);
			// Set only after the writer is disposed, so a failed save keeps the earlier file name.
			FFileName = AFileName;
		}
		public void SaveToStream(Stream Stream)
		{
			// CloseOutput stays at its default of false, so the stream is flushed but left open
			// for the caller.
			using (XmlWriter W = XmlWriter.Create(Stream, Settings()))
				FXml.Save(W);
		}
		public string GetXML() { return FXml.OuterXml; }
		public IXMLNode GetDocBinding(string TagName, Type DocNodeClass)
		{
			// Set even when a document element already exists; TagName is used only to create one
			// when there is none.
			FRootClass = DocNodeClass;
			if (FXml.DocumentElement == null)
				FXml.AppendChild(FXml.CreateElement(TagName));
			// Any earlier wrapper of another class is replaced by one of DocNodeClass.
			return Wrap(FXml.DocumentElement, DocNodeClass);
		}
	}
}

namespace Borland.Vcl.Units
{
	/// <summary>The XMLDoc unit's functions.</summary>
	public static class XmlDoc
	{
		public static IXMLDocument NewXMLDocument(string Version = "1.0")
		{
			TXMLDocument D = new TXMLDocument(null);
			// The document holds only this declaration, with no encoding; GetDocBinding or
			// AddChild adds the root element.
			D.FXml.AppendChild(D.FXml.CreateXmlDeclaration(Version, null, null));
			D.SetActive(true);
			return D;
		}
		public static IXMLDocument LoadXMLDocument(string FileName)
		{
			TXMLDocument D = new TXMLDocument(null);
			// LoadFromFile records the file name and marks the document active.
			D.LoadFromFile(FileName);
			return D;
		}
	}
}
