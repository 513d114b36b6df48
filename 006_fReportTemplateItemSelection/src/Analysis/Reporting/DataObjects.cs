using System;
using System.Collections.Generic;
using System.Xml;
using Analysis.Reporting.ReportItems;

namespace Analysis.Reporting.DataObjects
{
	/// <summary>Gives a report the graphs of the analysis: a graph drawn from its template, as an image or a fake graph, and the session's open graphs.</summary>
	public interface IReportGraphDataSource
	{
		string GraphName { get; set; }
		ReportTemplateFilter Filter { get; set; }
		int Granularity { get; set; }
		bool GroupByResult { get; set; }
		ReportImage DrawGraph(int aWidth, int aHeight);
		RIFakeGraph GetFakeGraph(ReportTemplate aReportTemplate);
		RtsInfoList GetRtsInfo();
		void GetSessionGraphs(FakeGraphList aGraphs);
	}

	/// <summary>What a report is generated from: the analysis API, the first run's SLA and errors data, and the graphs.</summary>
	public class TemplateDataSource
	{
		public readonly Analysis.Api.LrAnalysis Api;
		public readonly object SLASupervisor;
		public readonly object ErrorsDataSupervisor;
		public readonly IReportGraphDataSource GraphDataSource;
		public TemplateDataSource(Analysis.Api.LrAnalysis aApi, object aSLASupervisor, object aErrorsDataSupervisor, IReportGraphDataSource aGraphDataSource)
		{
			Api = aApi;
			SLASupervisor = aSLASupervisor;
			ErrorsDataSupervisor = aErrorsDataSupervisor;
			GraphDataSource = aGraphDataSource;
		}
	}

	/// <summary>The run-time settings of one script of the scenario.</summary>
	public class RtsInfoItem
	{
		public string Script, RuntimeSettings, AvgTransactionTime, LogLevel, RunLogic;
		public RtsInfoItem(string aScript, string aRuntimeSettings, string aAvgTransactionTime, string aLogLevel, string aRunLogic)
		{
			Script = aScript; RuntimeSettings = aRuntimeSettings; AvgTransactionTime = aAvgTransactionTime; LogLevel = aLogLevel; RunLogic = aRunLogic;
		}
	}

	public class RtsInfoList : List<RtsInfoItem>
	{
	}

	/// <summary>The details of a graph as "name: value" lines.</summary>
	public class DOGeneralInfo
	{
		public readonly List<string[]> Items = new List<string[]>();
		public void ParseDetails(string aDetails)
		{
			Items.Clear();
			foreach (string raw in (aDetails ?? "").Replace("\r", "").Split('\n'))
			{
				string line = raw.Trim();
				if (line.Length == 0) continue;
				int p = line.IndexOf(':');
				Items.Add(p > 0 ? new[] { line.Substring(0, p).Trim(), line.Substring(p + 1).Trim() } : new[] { line, "" });
			}
		}
	}

	/// <summary>One legend row of a graph: its cell texts by column.</summary>
	public class DOFakeGraphLegendRow
	{
		public readonly List<string> Fields = new List<string>();
		public void SetField(int aIndex, string aValue)
		{
			while (Fields.Count <= aIndex)
				Fields.Add("");
			Fields[aIndex] = aValue ?? "";
		}
	}

	public class DOFakeGraphLegend
	{
		public readonly List<DOFakeGraphLegendRow> Items = new List<DOFakeGraphLegendRow>();
		public void AddItem(DOFakeGraphLegendRow aRow)
		{
			Items.Add(aRow);
		}
	}

	/// <summary>A graph as the report prints it: title, description, details, legend and picture.</summary>
	public class DOFakeGraph
	{
		public string Title = "", Description = "";
		public DOGeneralInfo GeneralInfo = new DOGeneralInfo();
		public int LegendRowsCount;
		public DOFakeGraphLegend Legend = new DOFakeGraphLegend();
		public ReportImage Picture = new ReportImage();

		internal void Save(XmlElement e)
		{
			XmlStore.Set(e, "Title", Title);
			XmlStore.SetText(e, "Description", Description);
			XmlStore.Set(e, "LegendRowsCount", LegendRowsCount);
			XmlElement g = XmlStore.Child(e, "GeneralInfo");
			foreach (string[] i in GeneralInfo.Items)
				XmlStore.Set((XmlElement)g.AppendChild(e.OwnerDocument.CreateElement("Info")), "Text", i[1] == "" ? i[0] : i[0] + ": " + i[1]);
			XmlElement l = XmlStore.Child(e, "Legend");
			foreach (DOFakeGraphLegendRow r in Legend.Items)
				XmlStore.SetText((XmlElement)l.AppendChild(e.OwnerDocument.CreateElement("Row")), "Fields", string.Join("\t", r.Fields.ToArray()));
			Picture.Save(XmlStore.Child(e, "Picture"));
		}
		internal void Load(XmlElement e)
		{
			Title = XmlStore.Str(e, "Title", "");
			Description = XmlStore.Text(e, "Description", "");
			LegendRowsCount = XmlStore.Int(e, "LegendRowsCount", 0);
			List<string> lines = new List<string>();
			foreach (XmlNode n in XmlStore.Child(e, "GeneralInfo").ChildNodes)
				if (n is XmlElement) lines.Add(((XmlElement)n).GetAttribute("Text"));
			GeneralInfo.ParseDetails(string.Join("\n", lines.ToArray()));
			Legend.Items.Clear();
			foreach (XmlNode n in XmlStore.Child(e, "Legend").ChildNodes)
				if (n is XmlElement)
				{
					DOFakeGraphLegendRow r = new DOFakeGraphLegendRow();
					string[] f = XmlStore.Text((XmlElement)n, "Fields", "").Split('\t');
					for (int i = 0; i < f.Length; i++) r.SetField(i, f[i]);
					Legend.AddItem(r);
				}
			Picture.Load(XmlStore.Child(e, "Picture"));
		}
	}

	/// <summary>A user-written section: its title and its text (RTF).</summary>
	public class DOUserSection
	{
		public string Title = "";
		public string Content = "";
	}
}
