// Replaces the ActiveX interop assembly AxInterop.RTSXDLGLib (the maker's run-time-settings
// dialog control). The stand-in shows a script's run-time settings file (.cfg, an ini file) as
// text and writes the run-time-settings report (an XML report with a "rts_vip" section holding
// one row: script, run-time settings, average transaction time, log level, run logic).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace AxInterop.RTSXDLGLib
{
	public class AxAltRtsDlg1 : UserControl
	{
		readonly TextBox FText = new TextBox();

		public AxAltRtsDlg1()
		{
			FText.Multiline = true;
			FText.ReadOnly = true;
			FText.ScrollBars = ScrollBars.Both;
			FText.Dock = DockStyle.Fill;
			Controls.Add(FText);
		}

		/// <summary>Shows the settings of aCfgFile.</summary>
		public void RtsInitDlg(string aDatPath, string aScriptType, string aCfgFile, int aParentHandle, bool aReadOnly)
		{
			FText.Text = File.Exists(aCfgFile) ? File.ReadAllText(aCfgFile) : "";
		}

		public void DoDlgCancel()
		{
			FText.Text = "";
		}

		/// <summary>Writes the run-time-settings report of one script to aXmlFile.</summary>
		public void GetRTSReport(string aScriptType, string aDatPath, string aCfgFile, string aUspFile, string aScriptName, uint aFlags, string aXmlFile, int aParentHandle)
		{
			Dictionary<string, Dictionary<string, string>> cfg = ReadIni(aCfgFile);
			Dictionary<string, Dictionary<string, string>> usp = ReadIni(aUspFile);
			StringBuilder settings = new StringBuilder();
			string logLevel = "";
			foreach (KeyValuePair<string, Dictionary<string, string>> s in cfg)
				foreach (KeyValuePair<string, string> k in s.Value)
				{
					settings.AppendFormat("{0}: {1}={2}\n", s.Key, k.Key, k.Value);
					if (s.Key.IndexOf("Log", StringComparison.OrdinalIgnoreCase) >= 0 && logLevel == "")
						logLevel = k.Key + "=" + k.Value;
				}
			StringBuilder runLogic = new StringBuilder();
			foreach (KeyValuePair<string, Dictionary<string, string>> s in usp)
				runLogic.Append(runLogic.Length > 0 ? ", " : "").Append(s.Key);

			XmlDocument doc = new XmlDocument();
			XmlElement report = (XmlElement)doc.AppendChild(doc.CreateElement("report"));
			XmlElement section = (XmlElement)report.AppendChild(doc.CreateElement("section"));
			section.SetAttribute("role", "rts_vip");
			section.AppendChild(doc.CreateElement("title")).InnerText = aScriptName;
			XmlElement tgroup = (XmlElement)section.AppendChild(doc.CreateElement("informaltable")).AppendChild(doc.CreateElement("tgroup"));
			tgroup.SetAttribute("cols", "5");
			XmlElement row = (XmlElement)tgroup.AppendChild(doc.CreateElement("tbody")).AppendChild(doc.CreateElement("row"));
			foreach (string v in new[] { aScriptName, settings.ToString().Trim(), "", logLevel, runLogic.ToString() })
				row.AppendChild(doc.CreateElement("entry")).InnerText = v;
			doc.Save(aXmlFile);
		}

		static Dictionary<string, Dictionary<string, string>> ReadIni(string aFileName)
		{
			var result = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
			if (string.IsNullOrEmpty(aFileName) || !File.Exists(aFileName))
				return result;
			Dictionary<string, string> sec = null;
			foreach (string raw in File.ReadAllLines(aFileName))
			{
				string line = raw.Trim();
				if (line.StartsWith("[") && line.EndsWith("]"))
				{
					string name = line.Substring(1, line.Length - 2);
					if (!result.TryGetValue(name, out sec))
						result[name] = sec = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				}
				else if (sec != null && line.IndexOf('=') > 0)
					sec[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();
			}
			return result;
		}
	}
}
