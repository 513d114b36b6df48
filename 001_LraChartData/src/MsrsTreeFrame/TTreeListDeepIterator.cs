/*
 * Walks every node of a tree list in depth-first pre-order. The constructor copies all nodes into
 * a list once, so later changes to the tree are not seen, and a cursor then moves over that list.
 */
using Analysis.Logger;
using Borland.Delphi;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MsrsTreeFrame.Units;
using System;
using System.Runtime.CompilerServices;

namespace MsrsTreeFrame
{
	[TUnitName("MsrsTreeFrame")]
	public class TTreeListDeepIterator
	{
		public TTreeListDeepIterator(TreeList TreeList)
		{
			this.NodesCollection = new TreeListNodes(null);
			this.RecursiveTraverseAndAdd(TreeList);
			// -1 places the cursor before the first node, so the first GetNext returns the first
			// top-level node.
			this.CurrentIndex = -1;
		}

		internal TreeListNodes NodesCollection;

		internal int CurrentIndex;

		/// <summary>
		/// A node is added before its children; for top-level A with children B and C, then
		/// top-level D, the order is A, B, C, D.
		/// </summary>
		internal void RecursiveTraverseAndAdd(TreeListNode n)
		{
			this.NodesCollection.Add(n);
			int tempVar = n.Nodes.Count - 1;
			int i = 0;
			if (tempVar >= i) {
				tempVar = tempVar + 1;
				do {
					this.RecursiveTraverseAndAdd(n.Nodes[i]);
					i = i + 1;
				} while (i != tempVar);
			}
		}

		internal void RecursiveTraverseAndAdd(TreeList n)
		{
			int tempVar = n.Nodes.Count - 1;
			int i = 0;
			if (tempVar >= i) {
				tempVar = tempVar + 1;
				do {
					this.RecursiveTraverseAndAdd(n.Nodes[i]);
					i = i + 1;
				} while (i != tempVar);
			}
		}

		public TreeListNode GetNext()
		{
			TreeListNode ret = null;
			// At the last node the cursor stays put and null is returned.
			if (this.CurrentIndex + 1 < this.NodesCollection.Count) {
				ret = this.NodesCollection[this.CurrentIndex + 1];
				this.CurrentIndex = this.CurrentIndex + 1;
			}
			return ret;
		}

		public TreeListNode GetPrev()
		{
			TreeListNode ret = null;
			// GetPrev stops at the first node, returning null without moving.
			if (this.CurrentIndex > 0) {
				ret = this.NodesCollection[this.CurrentIndex - 1];
				this.CurrentIndex = this.CurrentIndex - 1;
			}
			return ret;
		}

		public TreeListNode GetCurrent()
		{
			// Needs a prior successful GetNext, since the cursor starts at -1.
			TreeListNode ret = this.NodesCollection[this.CurrentIndex];
			return ret;
		}

		static TTreeListDeepIterator()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Units.MsrsTreeFrame).TypeHandle);
		}
	}
}
