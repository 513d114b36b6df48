/*
 * Writes the nodes of a tree list to an XML file. SaveToFile drives the work: Init builds a fresh
 * document with a Root element, WriteColumns adds the captions of the visible columns, and a
 * non-recursive depth-first walk then adds one Item per tree node. BeginNode, WriteNodeVals and
 * BeginNodes build each Item, its Values and its nested Items. The document and its root element
 * live in fields shared by these methods, so all of them depend on Init having run first.
 */
using Analysis.Logger;
using Analysis.Services;
using Borland.Delphi;
using Borland.Vcl;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using ExportdxTreeList.Units;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ExportdxTreeList
{
	[TUnitName("ExportdxTreeList")]
	public class TExportToXML
	{
		/// <summary>
		/// Tree list whose nodes and visible columns are exported; SaveToFile reads its Nodes
		/// directly, so it must be set beforehand.
		/// </summary>
		internal TreeList m_dxTreeList;
		internal IXMLDocument m_XMLDocument;
		internal IXMLNode m_XMLRoot;

		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		internal void SetdxTreeList([In] TreeList Value)
		{
			this.m_dxTreeList = Value;
		}

		internal void Init()
		{
			this.m_XMLDocument = new TXMLDocument(null);
			this.m_XMLDocument.SetNodeIndentStr("  ");
			this.m_XMLDocument.SetOptions(this.m_XMLDocument.GetOptions() | TXMLDocOptions.doNodeAutoIndent);
			this.m_XMLDocument.SetActive(true);
			this.m_XMLDocument.GetDocumentNode().AddChild("Root", -1);
			this.m_XMLRoot = this.m_XMLDocument.GetDocumentElement();
			// The xml declaration is added as a processing instruction placed before the root
			// element, so it is written at the top of the file.
			IDOMProcessingInstruction instr = this.m_XMLDocument.GetDOMDocument().createProcessingInstruction(@"xml", @"version=""1.0""");
			this.m_XMLDocument.GetDOMDocument().insertBefore(instr, this.m_XMLRoot.GetDOMNode());
		}

		internal void WriteColumns()
		{
			IXMLNode columnsNode = this.m_XMLRoot.AddChild("Columns", -1);
			// Columns are written in visible order; with no visible columns the loop is skipped
			// and Columns stays empty.
			int tempVar = this.dxTreeList.VisibleColumnCount - 1;
			int i = 0;
			if (tempVar >= i) {
				tempVar = tempVar + 1;
				do {
					TreeListColumn col = this.dxTreeList.GetColumnByVisibleIndex(i);
					IXMLNode columnNode = columnsNode.AddChild("Column", -1);
					columnNode.SetNodeValue(col.Caption);
					i = i + 1;
				} while (i != tempVar);
			}
		}

		internal IXMLNode BeginNode(TreeListNode Node, IXMLNode ParentXMLNode)
		{
			int nIndex;
			IXMLNode itemNode = ParentXMLNode.AddChild("Item", -1);
			// Index is the node's position among its siblings; top-level nodes have no parent node
			// and are all written with 0.
			if (Node.ParentNode == null) {
				nIndex = 0;
			} else {
				nIndex = Node.ParentNode.Nodes.IndexOf(Node);
			}
			itemNode.SetAttribute("Index", nIndex);
			return itemNode;
		}

		internal IXMLNode BeginNodes(TreeListNode Node, IXMLNode XMLNode)
		{
			IXMLNode nodes = XMLNode.AddChild("Items", -1);
			return nodes;
		}

		internal void WriteNodeVals(TreeListNode Node, IXMLNode XMLNode)
		{
			IXMLNode VNode = XMLNode.AddChild("Values", -1);
			int tempVar = this.dxTreeList.VisibleColumnCount - 1;
			int i = 0;
			if (tempVar >= i) {
				tempVar = tempVar + 1;
				do {
					TreeListColumn col = this.dxTreeList.GetColumnByVisibleIndex(i);
					IXMLNode valueNode = VNode.AddChild("Value", -1);
					// Values follow the same visible column order as WriteColumns, so the n-th
					// Value lines up with the n-th Column.
					valueNode.SetNodeValue(Node[col]);
					i = i + 1;
				} while (i != tempVar);
			}
		}

		public TExportToXML()
		{
			this.m_dxTreeList = null;
		}

		public void SaveToFile(string FileName)
		{
			this.Init();
			this.WriteColumns();
			TreeListNode node;
			if (this.m_dxTreeList.Nodes.Count > 0) {
				node = this.m_dxTreeList.Nodes[0];
			} else {
				node = null;
			}
			IXMLNode ItemNode = null;
			IXMLNode pNode = this.m_XMLRoot.AddChild("Items", -1);
			if (node != null) {
				do {
					ItemNode = this.BeginNode(node, pNode);
					this.WriteNodeVals(node, ItemNode);
					// A node with children opens a nested Items element and descends to its first
					// child.
					if (node.HasChildren) {
						pNode = this.BeginNodes(node, ItemNode);
						node = node.FirstNode;
					} else {
						// A leaf climbs while it is the last sibling, moving the XML position up
						// from Item to its enclosing Items to the parent Item at each step; for a
						// root A with one leaf child B, after B the walk climbs to A, then to
						// null, which ends the outer loop.
						while (node != null) {
							if (node.NextNode == null) {
								node = node.ParentNode;
							} else {
								break;
							}
							if (node != null) {
								pNode = ItemNode.GetParentNode();
								ItemNode = pNode.GetParentNode();
							} else {
								pNode = this.m_XMLRoot;
								ItemNode = null;
							}
						}
						if (node != null) {
							// A node with a following sibling moves to it, and the next Item goes
							// into the same Items element as the previous one.
							node = node.NextNode;
							pNode = ItemNode.GetParentNode();
							ItemNode = null;
						}
					}
				} while (node != null);
			}
			this.m_XMLDocument.SaveToFile(FileName);
			// The document is released after saving; each SaveToFile call builds a new one through
			// Init.
			this.m_XMLDocument = null;
		}

		[Browsable(false)]
		public TreeList dxTreeList
		{
			get
			{
				TreeList ret = this.m_dxTreeList;
				return ret;
			}
			[param: In]
			set
			{
				this.SetdxTreeList(value);
			}
		}

		/// <summary>
		/// Runs the static constructor of the unit class before this class is used.
		/// </summary>
		static TExportToXML()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.ExportdxTreeList).TypeHandle);
		}
	}
}
