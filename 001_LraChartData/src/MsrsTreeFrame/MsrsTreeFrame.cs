/*
 * Keeps a tree list in step with measurements reported through the IMsrInfosNotify interface: each
 * added measurement becomes a tree node linked both ways with it, and its children follow
 * recursively. TSavedColumn pairs a property id with a column width.
 */
using Analysis.Logger;
using Borland.Delphi;
using Borland.Vcl;
using DevExpress.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using FieldChooserForm.Units;
using MsrInfo;
using MsrsTreeFrame.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace MsrsTreeFrame
{
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("MsrsTreeFrame")]
	public struct TSavedColumn 
	{
		public int PropId;
		public int Width;
		static TSavedColumn()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.MsrsTreeFrame).TypeHandle);
		}
	}

	[TUnitName("MsrsTreeFrame")]
	public class TOnlineMsrsTreeMsrsNotify : IMsrInfosNotify
	{
		public TOnlineMsrsTree m_OnlineMsrsTree;

		protected internal void OnAdd(IMsrInfo Msr)
		{
			int i;
			TreeListNode newNode;
			TreeListNode pNode;
			// The parent's node is found through the data stored on the parent measurement, so the
			// parent must have been added first or the new node goes to the top level.
			if (Msr.GetParentMsr() != null) {
				pNode = Msr.GetParentMsr().GetData() as TreeListNode;
			} else {
				pNode = null;
			}
			if (pNode != null) {
				if (Msr.GetIndex() >= pNode.Nodes.Count) {
					newNode = pNode.TreeList.AppendNode(null, pNode);
				} else {
					// When the index falls inside the existing children, the node is appended and
					// then moved; with 3 children and index 1 it is added as the fourth and moved
					// to position 1.
					newNode = pNode.TreeList.AppendNode(null, pNode);
					pNode.TreeList.SetNodeIndex(newNode, Msr.GetIndex());
				}
			} else if (Msr.GetIndex() >= this.m_OnlineMsrsTree.dxTreeList.Nodes.Count) {
				newNode = this.m_OnlineMsrsTree.dxTreeList.AppendNode(null, null);
			} else {
				newNode = this.m_OnlineMsrsTree.dxTreeList.AppendNode(null, pNode);
				this.m_OnlineMsrsTree.dxTreeList.SetNodeIndex(newNode, Msr.GetIndex());
			}
			// Node and measurement point at each other, which lets later children find this node
			// as their parent.
			newNode.Data = Msr;
			Msr.SetData(newNode as object);
			this.m_OnlineMsrsTree.FillNodeData(newNode);
			int tempVar = Msr.GetCount() - 1;
			i = 0;
			if (tempVar >= i) {
				tempVar = tempVar + 1;
				do {
					// Children are added after their parent node exists, in index order.
					this.OnAdd(Msr.GetChildMsr(i));
					i = i + 1;
				} while (i != tempVar);
			}
		}

		void IMsrInfosNotify.OnAdd(IMsrInfo Msr)
		{
			this.OnAdd(Msr);
		}

		protected internal void OnDelete(IMsrInfo Msr)
		{
		}

		void IMsrInfosNotify.OnDelete(IMsrInfo Msr)
		{
			this.OnDelete(Msr);
		}

		static TOnlineMsrsTreeMsrsNotify()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.MsrsTreeFrame).TypeHandle);
		}
	}
}
