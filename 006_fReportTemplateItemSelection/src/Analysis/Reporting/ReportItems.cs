/*
 * Defines the kinds of report items and the items themselves. ReportItemFactory is a single,
 * lazily created registry whose order is the order in which the item selection offers the kinds.
 * Templates recreate saved items through it by class name, using a constructor that takes the
 * owning template. Each ReportItem persists its settings in Save and Load and writes its part of
 * the report in Generate through a ReportBuilder, usually a Heading1 followed by paragraphs,
 * tables or pictures. Items implementing IReportItemWithElements start with all their elements
 * selected at equal width and store that selection under a "SelectedItems" child.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using Analysis.Reporting.DataObjects;
using Analysis.Reporting.ReportItems;
using Analysis.Reporting.SelectableItems;

namespace Analysis.Reporting
{
	/// <summary>A kind of report item: its class, name and description, whether it is offered in the item selection (root) and whether a template may hold more than one.</summary>
	public class ReportItemClassDescription
	{
		public readonly Type ReportItemType;
		public readonly string Name;
		public readonly string Description;
		public readonly bool IsRoot;
		public readonly bool IsMultiple;
		public ReportItemClassDescription(Type aType, string aName, string aDescription, bool aIsRoot, bool aIsMultiple)
		{
			ReportItemType = aType; Name = aName; Description = aDescription; IsRoot = aIsRoot; IsMultiple = aIsMultiple;
		}
		internal ReportItem NewItem(ReportTemplate aOwner)
		{
			// Activator calls the constructor that takes the owner, so each registered type needs
			// one. The item is not yet in the template's Items, so Load can fill it before
			// AddReportItem.
			return (ReportItem)Activator.CreateInstance(ReportItemType, aOwner);
		}
		/// <summary>Creates an item of this kind and adds it to the template.</summary>
		public ReportItem CreateInstance(ReportTemplate aReportTemplate)
		{
			ReportItem result = NewItem(aReportTemplate);
			// Unlike NewItem, this also appends the new item at the end of the template's items.
			aReportTemplate.AddReportItem(result);
			return result;
		}
	}

	/// <summary>The kinds of report items, in the order the item selection offers them.</summary>
	public class ReportItemFactory
	{
		/// <summary>
		/// Created on the first GetInstance call and shared after that.
		/// </summary>
		static ReportItemFactory FInstance;
		internal readonly List<ReportItemClassDescription> FList = new List<ReportItemClassDescription>();

		public static ReportItemFactory GetInstance()
		{
			if (FInstance == null)
				FInstance = new ReportItemFactory();
			return FInstance;
		}
		ReportItemFactory()
		{
			// The order of these calls is the order of FList, and so of Count and the indexer. Reg
			// sets each Description to the Name.
			Reg(typeof(ReportItems.RIExecutiveSummary), "Executive Summary", true, false);
			Reg(typeof(ReportItems.RIGeneralDetails), "General Details", true, false);
			Reg(typeof(ReportItems.RIWorkloadCharacteristics), "Workload Characteristics", true, false);
			Reg(typeof(ReportItems.RIBusinessProcess), "Business Process", true, false);
			Reg(typeof(ReportItems.RIPerformanceOverview), "Performance Overview", true, false);
			Reg(typeof(ReportItems.RITransactions), "Transactions", true, true);
			Reg(typeof(ReportItems.RIWorstTransactions), "Worst Transactions", true, false);
			Reg(typeof(ReportItems.RISlaStatusPerTimeRange), "SLA Status per Time Range", true, false);
			Reg(typeof(ReportItems.RIHTTPResponsesSummary), "HTTP Responses Summary", true, false);
			Reg(typeof(ReportItems.RILargestPages), "Largest Pages", true, false);
			Reg(typeof(ReportItems.RIMostSrvResourcesConsuming), "Most Server Resources Consuming", true, false);
			Reg(typeof(ReportItems.RIWorstUrl), "Worst URL", true, false);
			Reg(typeof(ReportItems.RIJ2eeTopRequests), "J2EE Top Requests", true, false);
			Reg(typeof(ReportItems.RIJ2eeTopTransactions), "J2EE Top Transactions", true, false);
			Reg(typeof(ReportItems.RIGraph), "Graph", true, true);
			Reg(typeof(ReportItems.RISessionGraphs), "Session Graphs", true, false);
			Reg(typeof(ReportItems.RIPlaceholderSection), "User Section", true, true);
			Reg(typeof(ReportItems.RITerminology), "Terminology", true, false);
			// "Graph" is registered twice: RIGraph as a selectable kind and RIFakeGraph as a
			// non-root kind. The name alone does not tell them apart, so lookups go by type.
			Reg(typeof(ReportItems.RIFakeGraph), "Graph", false, true);
		}
		void Reg(Type aType, string aName, bool aIsRoot, bool aIsMultiple)
		{
			FList.Add(new ReportItemClassDescription(aType, aName, aName, aIsRoot, aIsMultiple));
		}
		public int Count
		{
			get { return FList.Count; }
		}
		public ReportItemClassDescription this[int aIndex]
		{
			get { return FList[aIndex]; }
		}
		public ReportItemClassDescription FindByType(Type aType)
		{
			// Returns the first description whose type is exactly aType, so a subclass does not
			// match its base's entry. Returns null when there is none.
			return FList.Find(d => d.ReportItemType == aType);
		}
		public ReportItemClassDescription FindByClassName(string aClassName)
		{
			// Matches the short type name without its namespace, which is the form
			// ReportTemplate.Save writes in "Class". Returns null when nothing matches.
			return FList.Find(d => d.ReportItemType.Name == aClassName);
		}
	}
}

namespace Analysis.Reporting.ReportItems
{
	/// <summary>A report item that prints chosen elements (columns or details) of its own.</summary>
	public interface IReportItemWithElements
	{
		SelectableItemList SelectedItems { get; }
		ReportItemElementInfoList ElementsInfo { get; }
		/// <summary>
		/// When true, ElementsTable sorts the rows by the column of the selection's SortItem.
		/// </summary>
		bool UseSortItem { get; }
		bool UseItemWidths { get; }
	}

	/// <summary>One part of a report template.</summary>
	public abstract class ReportItem
	{
		internal ReportTemplate FOwner;
		protected ReportItem(ReportTemplate aOwner)
		{
			FOwner = aOwner;
			// C# runs a subclass's field initializers before this base constructor, so the
			// subclasses' FSelected lists already exist here. Every element starts selected at the
			// same width, a default that Load may replace.
			IReportItemWithElements e = this as IReportItemWithElements;
			if (e != null)
			{
				e.ElementsInfo.SelectAll(e.SelectedItems);
				e.SelectedItems.SetSameWidth();
			}
		}
		public ReportTemplate Owner
		{
			get { return FOwner; }
		}
		public ReportItemClassDescription ClassDescr
		{
			// Looked up by the runtime type on every call, so a subclass such as
			// RIPlaceholderSection gets its own entry ("User Section").
			get { return ReportItemFactory.GetInstance().FindByType(GetType()); }
		}
		public virtual string Title
		{
			get { return ClassDescr.Name; }
		}
		public virtual string Description
		{
			get { return ClassDescr.Description; }
		}
		internal virtual void Save(XmlElement e)
		{
			// Writes only the element selection. Subclasses call this first, so the selection is
			// stored beside their own settings.
			IReportItemWithElements w = this as IReportItemWithElements;
			if (w != null)
				w.SelectedItems.Save(XmlStore.Child(e, "SelectedItems"));
		}
		internal virtual void Load(XmlElement e)
		{
			IReportItemWithElements w = this as IReportItemWithElements;
			// Without a stored selection, the all-selected default from the constructor stays.
			if (w != null && e["SelectedItems"] != null)
				w.SelectedItems.Load(e["SelectedItems"]);
		}
		/// <summary>Writes the item's part of the report.</summary>
		internal virtual void Generate(ReportBuilder b)
		{
			// The default part is only the title, as a level-one heading.
			b.Heading1(Title);
		}
	}

	/// <summary>A report item whose data can be filtered by dimension.</summary>
	public abstract class ReportItemWithFilter : ReportItem
	{
		/// <summary>
		/// Saved and loaded in the "Filter" child after the base data. RITransactions passes it
		/// when reading transactions, and RIGraph hands it to the graph source.
		/// </summary>
		public ReportTemplateFilter Filter = new ReportTemplateFilter();
		protected ReportItemWithFilter(ReportTemplate aOwner) : base(aOwner) { }
		internal override void Save(XmlElement e) { base.Save(e); Filter.Save(XmlStore.Child(e, "Filter")); }
		internal override void Load(XmlElement e) { base.Load(e); Filter.Load(XmlStore.Child(e, "Filter")); }
	}

	public class RIUserSection : ReportItem
	{
		public DOUserSection DataObject = new DOUserSection();
		/// <summary>
		/// The title starts as the registered name of the runtime type.
		/// </summary>
		public RIUserSection(ReportTemplate aOwner) : base(aOwner) { DataObject.Title = ClassDescr.Name; }
		public override string Title { get { return DataObject.Title; } }
		/// <summary>
		/// Stores only title and content. Load keeps the current title when none is stored, and
		/// reads an empty content when none is stored.
		/// </summary>
		internal override void Save(XmlElement e) { XmlStore.Set(e, "Title", DataObject.Title); XmlStore.SetText(e, "Content", DataObject.Content); }
		internal override void Load(XmlElement e) { DataObject.Title = XmlStore.Str(e, "Title", DataObject.Title); DataObject.Content = XmlStore.Text(e, "Content", ""); }
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			// The content is RTF and is reduced to plain text for a single paragraph.
			b.Paragraph(ReportBuilder.RtfToText(DataObject.Content));
		}
	}
	public class RIPlaceholderSection : RIUserSection { public RIPlaceholderSection(ReportTemplate aOwner) : base(aOwner) { } }
	public class RIExecutiveSummary : RIUserSection { public RIExecutiveSummary(ReportTemplate aOwner) : base(aOwner) { } }

	public class RIGeneralDetails : ReportItem, IReportItemWithElements
	{
		readonly SelectableItemList FSelected = new SelectableItemList();
		/// <summary>
		/// Static and shared by all instances. Element index i is the i-th title, and the switch
		/// cases in Generate use the same indexes.
		/// </summary>
		static readonly ReportItemElementInfoList FInfo = new ReportItemElementInfoList("Session", "Results", "Start time", "End time", "Duration");
		public RIGeneralDetails(ReportTemplate aOwner) : base(aOwner) { }
		public SelectableItemList SelectedItems { get { return FSelected; } }
		public ReportItemElementInfoList ElementsInfo { get { return FInfo; } }
		public bool UseSortItem { get { return false; } }
		public bool UseItemWidths { get { return false; } }
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			Analysis.Api.Session s = b.Session;
			List<string[]> rows = new List<string[]>();
			// Builds one name/value row per selected element, in selection order. All values stay
			// empty unless the session is open and has runs.
			foreach (SelectableItem i in FSelected)
			{
				string v = "";
				if (s != null && s.IsOpenedOrCreated && s.Runs.Count > 0)
					switch (i.Item)
					{
						case 0: v = s.FileName; break;
						case 1: v = string.Join(", ", s.Runs.ConvertAll(r => r.Name).ToArray()); break;
						case 2: v = s.Runs[0].LrLocalStartTime.ToString("G"); break;
						case 3: v = s.Runs[s.Runs.Count - 1].LrLocalEndTime.ToString("G"); break;
						// The duration spans from the first run's start to the last run's end:
						// 10:00:00 to 11:30:15 gives "01:30:15".
						case 4: v = b.Duration(s.Runs[s.Runs.Count - 1].LrLocalEndTime - s.Runs[0].LrLocalStartTime); break;
					}
				rows.Add(new[] { FInfo[i.Item].Title, v });
			}
			// There is no header row, so the pairs print as plain rows.
			b.Table(null, rows);
		}
	}

	public class RIWorkloadCharacteristics : ReportItemWithFilter, IReportItemWithElements
	{
		public bool IncludeWorkloadScheme = true;
		readonly SelectableItemList FSelected = new SelectableItemList();
		static readonly ReportItemElementInfoList FInfo = new ReportItemElementInfoList("Script", "Run-time settings", "Average transaction time", "Log level", "Run logic");
		public RIWorkloadCharacteristics(ReportTemplate aOwner) : base(aOwner) { }
		public SelectableItemList SelectedItems { get { return FSelected; } }
		public ReportItemElementInfoList ElementsInfo { get { return FInfo; } }
		public bool UseSortItem { get { return true; } }
		public bool UseItemWidths { get { return true; } }
		internal override void Save(XmlElement e) { base.Save(e); XmlStore.Set(e, "IncludeWorkloadScheme", IncludeWorkloadScheme); }
		internal override void Load(XmlElement e) { base.Load(e); IncludeWorkloadScheme = XmlStore.Bool(e, "IncludeWorkloadScheme", true); }
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			// Without a graph source no rows are read, and ElementsTable still prints the header.
			RtsInfoList list = b.GraphSource == null ? null : b.GraphSource.GetRtsInfo();
			List<string[]> rows = new List<string[]>();
			if (list != null)
				foreach (RtsInfoItem r in list)
				{
					// Ordered like FInfo, so each selected element index picks its value. The
					// row's columns follow the selection order that ElementsTable uses for the
					// header.
					string[] all = { r.Script, r.RuntimeSettings, r.AvgTransactionTime, r.LogLevel, r.RunLogic };
					rows.Add(Array.ConvertAll(FSelected.FList.ToArray(), s => all[s.Item]));
				}
			b.ElementsTable(this, rows);
		}
	}

	public class RIBusinessProcess : ReportItem, IReportItemWithElements
	{
		public bool EnabledTransactionList = true;
		public bool EnabledDescriptionColumn;
		readonly SelectableItemList FSelected = new SelectableItemList();
		static readonly ReportItemElementInfoList FInfo = new ReportItemElementInfoList("Script", "Transaction", "Description");
		public RIBusinessProcess(ReportTemplate aOwner) : base(aOwner) { }
		public SelectableItemList SelectedItems { get { return FSelected; } }
		public ReportItemElementInfoList ElementsInfo { get { return FInfo; } }
		public bool UseSortItem { get { return false; } }
		public bool UseItemWidths { get { return false; } }
		internal override void Save(XmlElement e) { base.Save(e); XmlStore.Set(e, "EnabledTransactionList", EnabledTransactionList); XmlStore.Set(e, "EnabledDescriptionColumn", EnabledDescriptionColumn); }
		internal override void Load(XmlElement e) { base.Load(e); EnabledTransactionList = XmlStore.Bool(e, "EnabledTransactionList", true); EnabledDescriptionColumn = XmlStore.Bool(e, "EnabledDescriptionColumn", false); }
		/// <summary>With EnabledTransactionList, the transactions of the session (the description column only when enabled).</summary>
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			if (!EnabledTransactionList)
				return;
			SelectableItemList cols = new SelectableItemList();
			foreach (SelectableItem i in FSelected)
				if (i.Item != 2 || EnabledDescriptionColumn)
					cols.FList.Add(i);
			List<string[]> rows = new List<string[]>();
			List<string> header = new List<string>();
			foreach (SelectableItem i in cols)
				header.Add(FInfo[i.Item].Title);
			// A null filter reads every transaction of the session.
			foreach (TransactionStats t in TransactionData.Read(b.Session, Owner, null))
				rows.Add(Array.ConvertAll(cols.FList.ToArray(), c => c.Item == 1 ? t.Name : ""));
			b.Table(header.ToArray(), rows);
		}
	}

	public class RIPerformanceOverview : ReportItemWithFilter, IReportItemWithElements
	{
		readonly SelectableItemList FSelected = new SelectableItemList();
		static readonly ReportItemElementInfoList FInfo = new ReportItemElementInfoList("Running Vusers", "Hits per second", "Throughput", "Transaction response time");
		public RIPerformanceOverview(ReportTemplate aOwner) : base(aOwner) { }
		public SelectableItemList SelectedItems { get { return FSelected; } }
		public ReportItemElementInfoList ElementsInfo { get { return FInfo; } }
		public bool UseSortItem { get { return false; } }
		public bool UseItemWidths { get { return false; } }
	}

	public class RITransactions : ReportItemWithFilter, IReportItemWithElements
	{
		public string SectionTitle = "";
		/// <summary>
		/// Percentile1..3 are the percentile levels (90, 95 and 99 by default) passed to
		/// TransactionStats.Percentile for the three percentile columns.
		/// </summary>
		public int Granularity = 5, Percentile1 = 90, Percentile2 = 95, Percentile3 = 99;
		readonly SelectableItemList FSelected = new SelectableItemList();
		static readonly ReportItemElementInfoList FInfo = new ReportItemElementInfoList("Transaction", "Minimum", "Average", "Maximum", "Std. Deviation", "Percentile 1", "Percentile 2", "Percentile 3", "Pass", "Fail", "Stop");
		/// <summary>
		/// SectionTitle starts as the registered name. An empty SectionTitle makes Title fall back
		/// to that name.
		/// </summary>
		public RITransactions(ReportTemplate aOwner) : base(aOwner) { SectionTitle = ClassDescr.Name; }
		public override string Title { get { return string.IsNullOrEmpty(SectionTitle) ? base.Title : SectionTitle; } }
		public SelectableItemList SelectedItems { get { return FSelected; } }
		public ReportItemElementInfoList ElementsInfo { get { return FInfo; } }
		public bool UseSortItem { get { return true; } }
		public bool UseItemWidths { get { return true; } }
		internal override void Save(XmlElement e)
		{
			base.Save(e); XmlStore.Set(e, "SectionTitle", SectionTitle); XmlStore.Set(e, "Granularity", Granularity);
			XmlStore.Set(e, "Percentile1", Percentile1); XmlStore.Set(e, "Percentile2", Percentile2); XmlStore.Set(e, "Percentile3", Percentile3);
		}
		internal override void Load(XmlElement e)
		{
			// Each value missing from the XML keeps its current value, which on a fresh item is
			// the constructor default.
			base.Load(e); SectionTitle = XmlStore.Str(e, "SectionTitle", SectionTitle); Granularity = XmlStore.Int(e, "Granularity", Granularity);
			Percentile1 = XmlStore.Int(e, "Percentile1", Percentile1); Percentile2 = XmlStore.Int(e, "Percentile2", Percentile2); Percentile3 = XmlStore.Int(e, "Percentile3", Percentile3);
		}
		/// <summary>One row per transaction with the chosen columns; times are in seconds with the template's precision.</summary>
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			List<string[]> rows = new List<string[]>();
			foreach (TransactionStats t in TransactionData.Read(b.Session, Owner, Filter))
			{
				// Indexed like FInfo: 0 is the name, 1 to 4 are minimum, average, maximum and
				// deviation, 5 to 7 are the percentiles, and 8 to 10 are the pass, fail and stop
				// counts.
				string[] all = { t.Name, b.Num(t.Min), b.Num(t.Avg), b.Num(t.Max), b.Num(t.StdDev), b.Num(t.Percentile(Percentile1)),
					b.Num(t.Percentile(Percentile2)), b.Num(t.Percentile(Percentile3)), t.Pass.ToString(), t.Fail.ToString(), t.Stop.ToString() };
				// With elements 0, 2 and 9 selected, a row reads name, average and fail count.
				rows.Add(Array.ConvertAll(FSelected.FList.ToArray(), s => all[s.Item]));
			}
			b.ElementsTable(this, rows);
		}
	}

	public class RIWorstTransactions : ReportItem
	{
		public int NumTransactions = 5;
		public bool ShowTimeIntervals = true;
		public RIWorstTransactions(ReportTemplate aOwner) : base(aOwner) { }
		/// <summary>
		/// There is no base call, since this item has no element selection, only its two settings.
		/// </summary>
		internal override void Save(XmlElement e) { XmlStore.Set(e, "NumTransactions", NumTransactions); XmlStore.Set(e, "ShowTimeIntervals", ShowTimeIntervals); }
		internal override void Load(XmlElement e) { NumTransactions = XmlStore.Int(e, "NumTransactions", 5); ShowTimeIntervals = XmlStore.Bool(e, "ShowTimeIntervals", true); }
		/// <summary>The NumTransactions transactions with the highest average response time; with ShowTimeIntervals, when each was slowest.</summary>
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			List<TransactionStats> list = TransactionData.Read(b.Session, Owner, null);
			// Sorted by average, highest first. No filter is applied to the transactions.
			list.Sort((x, y) => y.Avg.CompareTo(x.Avg));
			List<string[]> rows = new List<string[]>();
			// Gives at most NumTransactions rows: 5 with three transactions gives three rows, and
			// zero or less gives none.
			for (int i = 0; i < Math.Min(NumTransactions, list.Count); i++)
			{
				TransactionStats t = list[i];
				List<string> row = new List<string> { t.Name, b.Num(t.Avg), b.Num(t.Max) };
				// The fourth column is when the maximum occurred, as a time counted from the run
				// start.
				if (ShowTimeIntervals)
					row.Add(b.Time(t.MaxAt));
				rows.Add(row.ToArray());
			}
			b.Table(null, rows);
		}
	}

	public class RIHTTPResponsesSummary : ReportItemWithFilter { public RIHTTPResponsesSummary(ReportTemplate aOwner) : base(aOwner) { } }

	/// <summary>The pages or URLs that are worst by one measure; BreakdownCount is how many are printed.</summary>
	public abstract class RIWorstPagesBreakdown : ReportItemWithFilter
	{
		public int BreakdownCount = 10;
		protected RIWorstPagesBreakdown(ReportTemplate aOwner) : base(aOwner) { }
		/// <summary>
		/// Stored after the filter. A missing value reads back as 10.
		/// </summary>
		internal override void Save(XmlElement e) { base.Save(e); XmlStore.Set(e, "BreakdownCount", BreakdownCount); }
		internal override void Load(XmlElement e) { base.Load(e); BreakdownCount = XmlStore.Int(e, "BreakdownCount", 10); }
	}
	public class RILargestPages : RIWorstPagesBreakdown { public RILargestPages(ReportTemplate aOwner) : base(aOwner) { } }
	public class RIMostSrvResourcesConsuming : RIWorstPagesBreakdown { public RIMostSrvResourcesConsuming(ReportTemplate aOwner) : base(aOwner) { } }
	public class RIWorstUrl : RIWorstPagesBreakdown { public RIWorstUrl(ReportTemplate aOwner) : base(aOwner) { } }

	/// <summary>The J2EE requests or transactions that are worst; WorstCount is how many are printed.</summary>
	public abstract class RiJ2eeAbstractDiagnostics : ReportItemWithFilter
	{
		public int WorstCount = 10;
		protected RiJ2eeAbstractDiagnostics(ReportTemplate aOwner) : base(aOwner) { }
		/// <summary>
		/// Stored after the filter. A missing value reads back as 10.
		/// </summary>
		internal override void Save(XmlElement e) { base.Save(e); XmlStore.Set(e, "WorstCount", WorstCount); }
		internal override void Load(XmlElement e) { base.Load(e); WorstCount = XmlStore.Int(e, "WorstCount", 10); }
	}
	public class RIJ2eeTopRequests : RiJ2eeAbstractDiagnostics { public RIJ2eeTopRequests(ReportTemplate aOwner) : base(aOwner) { } }
	public class RIJ2eeTopTransactions : RiJ2eeAbstractDiagnostics { public RIJ2eeTopTransactions(ReportTemplate aOwner) : base(aOwner) { } }

	public class RITerminology : ReportItem { public RITerminology(ReportTemplate aOwner) : base(aOwner) { } }
	/// <summary>The SLA status of the first run: the total, then each transaction's status per time range.</summary>
	public class RISlaStatusPerTimeRange : ReportItem
	{
		public RISlaStatusPerTimeRange(ReportTemplate aOwner) : base(aOwner) { }
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			SLASupervisorInf.TSLaSupervisorAbstract sla = b.SLASupervisor as SLASupervisorInf.TSLaSupervisorAbstract;
			// With no supervisor of the SLA type, or no rules, only the heading is printed.
			if (sla == null || sla.GetNumOfDefinedRules() == 0)
				return;
			// The overall SLA result is printed as text before the per-transaction table.
			b.Paragraph(sla.GetTotalSLAResult().ToString());
			List<string[]> rows = new List<string[]>();
			foreach (TransactionStats t in TransactionData.Read(b.Session, Owner, null))
			{
				System.Collections.ArrayList ranges;
				// A transaction whose ranges cannot be fetched is skipped, and the rest of the
				// report goes on.
				try
				{
					ranges = sla.GetSLATimeRangesDataByTx(t.Name);
				}
				catch (Exception)
				{
					continue;
				}
				foreach (object o in ranges)
				{
					// Entries that are not time-range records are ignored. Period bounds are
					// formatted with Time, as offsets from the first run's start.
					SLARulesInf.ITimeRangeRecord r = o as SLARulesInf.ITimeRangeRecord;
					if (r != null)
						rows.Add(new[] { t.Name, b.Time(r.GetPeriodStartInSec()), b.Time(r.GetPeriodEndInSec()), r.GetStatus().ToString(), r.GetFormattedActualValue() });
				}
			}
			// The table, header included, appears only when at least one range was found.
			if (rows.Count > 0)
				b.Table(new[] { "Transaction", "Period Start", "Period End", "Status", "Actual Value" }, rows);
		}
	}

	/// <summary>Prints the graphs open in the session when the report is generated.</summary>
	public class RISessionGraphs : ReportItem
	{
		public RISessionGraphs(ReportTemplate aOwner) : base(aOwner) { }
		internal override void Generate(ReportBuilder b)
		{
			b.Heading1(Title);
			if (b.GraphSource == null)
				return;
			// The graph source fills the list. Each graph then prints under a level-two heading
			// below this item's heading.
			FakeGraphList graphs = new FakeGraphList(Owner);
			b.GraphSource.GetSessionGraphs(graphs);
			foreach (RIFakeGraph g in graphs)
				g.GenerateGraph(b, false);
		}
	}

	/// <summary>A graph of the analysis drawn from its graph template (GraphName), with the item's filter and granularity.</summary>
	public class RIGraph : ReportItemWithFilter
	{
		public string GraphName = "";
		public string GraphTitle = "";
		public int Granularity = 5;
		public bool GroupByResult;
		public RIGraph(ReportTemplate aOwner) : base(aOwner) { }
		public override string Title { get { return string.IsNullOrEmpty(GraphTitle) ? base.Title : GraphTitle; } }
		internal override void Save(XmlElement e)
		{
			base.Save(e); XmlStore.Set(e, "GraphName", GraphName); XmlStore.Set(e, "GraphTitle", GraphTitle);
			XmlStore.Set(e, "Granularity", Granularity); XmlStore.Set(e, "GroupByResult", GroupByResult);
		}
		internal override void Load(XmlElement e)
		{
			base.Load(e); GraphName = XmlStore.Str(e, "GraphName", ""); GraphTitle = XmlStore.Str(e, "GraphTitle", "");
			Granularity = XmlStore.Int(e, "Granularity", 5); GroupByResult = XmlStore.Bool(e, "GroupByResult", false);
		}
		internal override void Generate(ReportBuilder b)
		{
			// The graph source is shared by all items of the builder, so each RIGraph sets all
			// four settings before GetFakeGraph. Otherwise one graph's settings would carry into
			// the next.
			IReportGraphDataSource src = b.GraphSource;
			RIFakeGraph g = null;
			if (src != null && GraphName != "")
			{
				src.GraphName = GraphName;
				src.Filter = Filter;
				src.Granularity = Granularity;
				src.GroupByResult = GroupByResult;
				g = src.GetFakeGraph(Owner);
			}
			// With a missing source, an empty GraphName or no graph returned, only the heading is
			// printed.
			if (g == null)
			{
				b.Heading1(Title);
				return;
			}
			// A custom title replaces the graph's own. GenerateGraph prints it because Title reads
			// DataObject.Title.
			if (GraphTitle != "")
				g.DataObject.Title = GraphTitle;
			g.GenerateGraph(b, true);
		}
	}

	/// <summary>A graph taken over from an open graph of the session (title, details, legend and picture).</summary>
	public class RIFakeGraph : ReportItem
	{
		public DOFakeGraph DataObject = new DOFakeGraph();
		public RIFakeGraph(ReportTemplate aOwner) : base(aOwner) { }
		public override string Title { get { return DataObject.Title; } }
		public override string Description { get { return DataObject.Description; } }
		/// <summary>
		/// All state lives in DataObject, which reads and writes the item's element directly.
		/// </summary>
		internal override void Save(XmlElement e) { DataObject.Save(e); }
		internal override void Load(XmlElement e) { DataObject.Load(e); }
		internal override void Generate(ReportBuilder b) { GenerateGraph(b, true); }
		internal void GenerateGraph(ReportBuilder b, bool aHeading1)
		{
			// Level one when the graph is an item of its own, level two inside RISessionGraphs.
			if (aHeading1) b.Heading1(Title); else b.Heading2(Title);
			if (DataObject.Description != "")
				b.Paragraph(DataObject.Description);
			b.Image(DataObject.Picture);
			// General info and legend follow the picture as header-less tables, each only when it
			// has rows. Legend rows are converted from field lists to arrays.
			if (DataObject.GeneralInfo.Items.Count > 0)
				b.Table(null, DataObject.GeneralInfo.Items);
			if (DataObject.Legend.Items.Count > 0)
				b.Table(null, DataObject.Legend.Items.ConvertAll(r => r.Fields.ToArray()));
		}
	}

	/// <summary>Fake graphs made for one template.</summary>
	public class FakeGraphList : List<RIFakeGraph>
	{
		/// <summary>
		/// The template the graphs are made for, handed in by RISessionGraphs.
		/// </summary>
		public readonly ReportTemplate Owner;
		public FakeGraphList(ReportTemplate aOwner) { Owner = aOwner; }
	}
}
