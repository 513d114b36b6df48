/*
 * Models report filters as conditions on single dimensions and stores them as XML. A FilterItem
 * holds a dimension name, an operator and its values, which are either discrete strings or
 * continuous min/max ranges, and it counts as active when it has at least one value.
 * ReportTemplateFilter keeps a list of such items, finds them by dimension name ignoring case, and
 * saves each one as its own FilterItem element, which Load later rebuilds.
 * ReportTemplateGlobalFilter pairs one end-time item with a think-time switch. All attribute
 * reading and writing goes through the XmlStore helpers.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Analysis.ApiLib;
using Analysis.ApiLib.Dimensions;

namespace Analysis.ApiLib.Dimensions
{
	public class ContinuousRange
	{
		public double Min, Max;
	}

	/// <summary>A range of a continuous dimension; BaseDimensionName names the dimension it is related to, if any.</summary>
	public class ContinuousValue
	{
		public ContinuousRange Value = new ContinuousRange();
		public string BaseDimensionName = "";
		public ContinuousValue() { }
		public ContinuousValue(double aMin, double aMax) { Value.Min = aMin; Value.Max = aMax; }
	}

	/// <summary>The values a filter keeps for one dimension: names (or ids) of a discrete one, ranges of a continuous one.</summary>
	public class DimensionValues
	{
		public List<string> DiscreteValues = new List<string>();
		public List<ContinuousValue> ContinuousValues = new List<ContinuousValue>();
		/// <summary>
		/// True only when both lists are empty, so an item holding nothing but a single range still
		/// counts as active through IsActive.
		/// </summary>
		public bool NoValues()
		{
			return DiscreteValues.Count == 0 && ContinuousValues.Count == 0;
		}
		public void Clear()
		{
			DiscreteValues.Clear();
			ContinuousValues.Clear();
		}
	}
}

namespace Analysis.ApiLib
{
	/// <summary>A filter condition on one dimension.</summary>
	public class FilterItem
	{
		public enum FilterItemConditionalOperator { Equal, NotEqual, Like, NotLike }
		public string DimensionName = "";
		public FilterItemConditionalOperator ConditionalOperator = FilterItemConditionalOperator.Equal;
		public DimensionValues FilterValues = new DimensionValues();

		public bool IsActive
		{
			get { return !FilterValues.NoValues(); }
		}
		public void ClearValues()
		{
			FilterValues.Clear();
		}
		public void AddContinuousValue(double aMin, double aMax)
		{
			FilterValues.ContinuousValues.Add(new ContinuousValue(aMin, aMax));
		}
		public void AddDiscreteValue(string aValue)
		{
			FilterValues.DiscreteValues.Add(aValue);
		}

		/// <summary>
		/// Writes the dimension and operator as attributes, then one Value child per discrete value
		/// with the text as its content, then one Range child per continuous value carrying Min,
		/// Max and Base. Load reads them back in the same order.
		/// </summary>
		internal void Save(XmlElement e)
		{
			Analysis.Reporting.XmlStore.Set(e, "Dimension", DimensionName);
			Analysis.Reporting.XmlStore.Set(e, "Operator", ConditionalOperator);
			foreach (string s in FilterValues.DiscreteValues)
				e.AppendChild(e.OwnerDocument.CreateElement("Value")).InnerText = s;
			foreach (ContinuousValue v in FilterValues.ContinuousValues)
			{
				XmlElement r = (XmlElement)e.AppendChild(e.OwnerDocument.CreateElement("Range"));
				Analysis.Reporting.XmlStore.Set(r, "Min", v.Value.Min);
				Analysis.Reporting.XmlStore.Set(r, "Max", v.Value.Max);
				Analysis.Reporting.XmlStore.Set(r, "Base", v.BaseDimensionName);
			}
		}
		internal void Load(XmlElement e)
		{
			// A missing Dimension attribute keeps the current name, and an Operator string that
			// Enum.TryParse rejects leaves the current operator unchanged.
			DimensionName = Analysis.Reporting.XmlStore.Str(e, "Dimension", DimensionName);
			FilterItemConditionalOperator op;
			if (Enum.TryParse(Analysis.Reporting.XmlStore.Str(e, "Operator", ""), out op))
				ConditionalOperator = op;
			// Values are cleared first, so loading replaces them instead of appending. Children
			// other than Value and Range are skipped, and a Range without Min or Max gets 0 for
			// it.
			ClearValues();
			foreach (XmlNode n in e.ChildNodes)
			{
				XmlElement c = n as XmlElement;
				if (c == null) continue;
				if (c.Name == "Value")
					FilterValues.DiscreteValues.Add(c.InnerText);
				else if (c.Name == "Range")
				{
					ContinuousValue v = new ContinuousValue(Analysis.Reporting.XmlStore.Dbl(c, "Min", 0), Analysis.Reporting.XmlStore.Dbl(c, "Max", 0));
					v.BaseDimensionName = Analysis.Reporting.XmlStore.Str(c, "Base", "");
					FilterValues.ContinuousValues.Add(v);
				}
			}
		}
	}
}

namespace Analysis.Reporting
{
	public class ReportTemplateFilterItem : FilterItem
	{
		public ReportTemplateFilterItem() { }
		public ReportTemplateFilterItem(string aDimensionName) { DimensionName = aDimensionName; }
	}

	/// <summary>The filter of a report item or template: one item per dimension, by the dimension's internal name.</summary>
	public class ReportTemplateFilter
	{
		internal List<ReportTemplateFilterItem> FItems = new List<ReportTemplateFilterItem>();

		public int Count
		{
			get { return FItems.Count; }
		}
		public ReportTemplateFilterItem this[int aIndex]
		{
			get { return FItems[aIndex]; }
		}
		/// <summary>
		/// Linear search that returns the first item whose name matches ignoring case. aItem is
		/// left untouched when nothing matches.
		/// </summary>
		public bool TryGetValue(string aDimensionName, ref ReportTemplateFilterItem aItem)
		{
			foreach (ReportTemplateFilterItem i in FItems)
				if (string.Equals(i.DimensionName, aDimensionName, StringComparison.OrdinalIgnoreCase))
				{
					aItem = i;
					return true;
				}
			return false;
		}
		/// <summary>Returns the item of the dimension, adding an empty one when there is none.</summary>
		public ReportTemplateFilterItem GetOrAdd(string aDimensionName)
		{
			ReportTemplateFilterItem item = null;
			// For example, GetOrAdd("endtime") on a filter that already holds "EndTime" returns
			// that item and adds nothing.
			if (!TryGetValue(aDimensionName, ref item))
			{
				item = new ReportTemplateFilterItem(aDimensionName);
				FItems.Add(item);
			}
			return item;
		}
		public void Remove(string aDimensionName)
		{
			// Removes every item with that name, ignoring case, not only the first.
			FItems.RemoveAll(i => string.Equals(i.DimensionName, aDimensionName, StringComparison.OrdinalIgnoreCase));
		}
		public void Clear()
		{
			FItems.Clear();
		}
		internal void Save(XmlElement e)
		{
			foreach (ReportTemplateFilterItem i in FItems)
				i.Save((XmlElement)e.AppendChild(e.OwnerDocument.CreateElement("FilterItem")));
		}
		internal void Load(XmlElement e)
		{
			// Load adds one item per FilterItem child without checking names, so two stored items
			// for one dimension both stay, and TryGetValue then finds the first.
			FItems.Clear();
			foreach (XmlNode n in e.ChildNodes)
				if (n is XmlElement && n.Name == "FilterItem")
				{
					ReportTemplateFilterItem i = new ReportTemplateFilterItem();
					i.Load((XmlElement)n);
					FItems.Add(i);
				}
		}
	}
}

namespace Analysis.Reporting.FilterItems
{
	/// <summary>The template-wide filter: the scenario time range (end time, in seconds) and whether think time is included.</summary>
	public class ReportTemplateGlobalFilter
	{
		public const string EndTimeDimension = "EndTime";
		/// <summary>
		/// Starts with dimension "EndTime", but Load can replace that name with the stored
		/// Dimension attribute.
		/// </summary>
		public ReportTemplateFilterItem EndTimeFilter = new ReportTemplateFilterItem(EndTimeDimension);
		public bool IncludeThinkTime;

		internal void Save(XmlElement e)
		{
			XmlStore.Set(e, "IncludeThinkTime", IncludeThinkTime);
			// The end-time item goes into the element that XmlStore.Child returns for
			// "EndTimeFilter", and Load reads it back from the same name.
			EndTimeFilter.Save(XmlStore.Child(e, "EndTimeFilter"));
		}
		internal void Load(XmlElement e)
		{
			IncludeThinkTime = XmlStore.Bool(e, "IncludeThinkTime", false);
			EndTimeFilter.Load(XmlStore.Child(e, "EndTimeFilter"));
		}
	}
}
