using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using Analysis.Reporting;

namespace Analysis.Reporting.SelectableItems
{
	/// <summary>One chosen element (a column or detail) of a report item, with its share of the table width.</summary>
	public class SelectableItem
	{
		public int Item;
		public double Width;
		public SelectableItem(int aItem, double aWidth) { Item = aItem; Width = aWidth; }
	}

	/// <summary>The elements chosen for a report item, in the order they are printed.</summary>
	public class SelectableItemList : IEnumerable<SelectableItem>
	{
		internal List<SelectableItem> FList = new List<SelectableItem>();
		/// <summary>The element the table is ordered by, or -1.</summary>
		public int SortItem = -1;

		public int Count { get { return FList.Count; } }
		public SelectableItem this[int aIndex] { get { return FList[aIndex]; } }
		public bool HasElements() { return FList.Count > 0; }
		public void Clear() { FList.Clear(); }
		public SelectableItem Find(int aItem) { return FList.Find(i => i.Item == aItem); }
		public bool IsSelected(int aItem) { return Find(aItem) != null; }
		public void Add(int aItem)
		{
			if (!IsSelected(aItem))
				FList.Add(new SelectableItem(aItem, FList.Count > 0 ? 1.0 / (FList.Count + 1) : 1.0));
		}
		public void Remove(int aItem)
		{
			FList.RemoveAll(i => i.Item == aItem);
			if (SortItem == aItem)
				SortItem = -1;
		}
		public void MoveUp(int aIndex) { MoveTo(aIndex, aIndex - 1); }
		public void MoveDown(int aIndex) { MoveTo(aIndex, aIndex + 1); }
		public void MoveTo(int aFrom, int aTo)
		{
			if (aFrom < 0 || aFrom >= FList.Count || aTo < 0 || aTo >= FList.Count || aFrom == aTo)
				return;
			SelectableItem i = FList[aFrom];
			FList.RemoveAt(aFrom);
			FList.Insert(aTo, i);
		}
		/// <summary>Gives every element the same share of the width.</summary>
		public void SetSameWidth()
		{
			foreach (SelectableItem i in FList)
				i.Width = 1.0 / FList.Count;
		}
		public IEnumerator<SelectableItem> GetEnumerator() { return FList.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return FList.GetEnumerator(); }

		internal void Save(XmlElement e)
		{
			XmlStore.Set(e, "SortItem", SortItem);
			foreach (SelectableItem i in FList)
			{
				XmlElement c = (XmlElement)e.AppendChild(e.OwnerDocument.CreateElement("Element"));
				XmlStore.Set(c, "Item", i.Item);
				XmlStore.Set(c, "Width", i.Width);
			}
		}
		internal void Load(XmlElement e)
		{
			FList.Clear();
			SortItem = XmlStore.Int(e, "SortItem", -1);
			foreach (XmlNode n in e.ChildNodes)
				if (n is XmlElement && n.Name == "Element")
					FList.Add(new SelectableItem(XmlStore.Int((XmlElement)n, "Item", 0), XmlStore.Dbl((XmlElement)n, "Width", 0)));
		}
	}

	/// <summary>An element a report item can print: its id and title.</summary>
	public class ReportItemElementInfo
	{
		public int Element;
		public string Title;
		public ReportItemElementInfo(int aElement, string aTitle) { Element = aElement; Title = aTitle; }
	}

	/// <summary>All elements a report item can print, by id.</summary>
	public class ReportItemElementInfoList : Dictionary<int, ReportItemElementInfo>
	{
		public ReportItemElementInfoList(params string[] aTitles)
		{
			for (int i = 0; i < aTitles.Length; i++)
				Add(i, new ReportItemElementInfo(i, aTitles[i]));
		}
		/// <summary>Adds every element not yet chosen to aSelected.</summary>
		public void SelectAll(SelectableItemList aSelected)
		{
			foreach (ReportItemElementInfo i in Values)
				aSelected.Add(i.Element);
		}
	}
}

