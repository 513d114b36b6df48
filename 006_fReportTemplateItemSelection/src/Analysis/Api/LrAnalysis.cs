using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;

namespace Analysis.Api
{
	/// <summary>One result (run) of the session, with its scenario times in the run's local time.</summary>
	public class Run
	{
		public string Name = "";
		public DateTime LrLocalStartTime;
		public DateTime LrLocalEndTime;
	}

	/// <summary>
	/// The session the analysis API is attached to: its .lra file (when there is one), its
	/// database connection, time range and runs.
	/// </summary>
	public class Session
	{
		internal bool FIsOpen;
		public string FileName = "";
		public int DbType;
		public int StartTime, EndTime;
		public DbConnection Connection;
		public readonly List<Run> Runs = new List<Run>();

		public bool IsOpenedOrCreated
		{
			get { return FIsOpen; }
		}
		public void Close()
		{
			FIsOpen = false;
			FileName = "";
			Connection = null;
			Runs.Clear();
		}
	}

	/// <summary>The analysis API over an open session.</summary>
	public class LrAnalysis
	{
		static readonly DateTime Epoch = new DateTime(1970, 1, 1);
		public readonly Session Session = new Session();

		/// <summary>Opens the session of an .lra file: its runs come from the file's Result sections.</summary>
		protected bool InternalOpen(string aFileName, DbConnection aConnection)
		{
			Session.Close();
			if (!File.Exists(aFileName))
				return false;
			Dictionary<string, Dictionary<string, string>> ini = ReadIni(aFileName);
			Session.FileName = aFileName;
			Session.Connection = aConnection;
			Session.DbType = IniInt(ini, "Workspace", "DBType", 0);
			Session.StartTime = IniInt(ini, "Workspace", "SessionStartTime", 0);
			Session.EndTime = IniInt(ini, "Workspace", "SessionEndTime", 0);
			int n = IniInt(ini, "Workspace", "NumResults", 0);
			for (int i = 0; i < n; i++)
			{
				string s = "Result" + i.ToString();
				int tz = IniInt(ini, s, "ScenarioTimeZone", 0);
				Run r = new Run();
				Dictionary<string, string> sec;
				string path;
				r.Name = ini.TryGetValue(s, out sec) && sec.TryGetValue("ResultPath", out path) ? path : s;
				r.LrLocalStartTime = Epoch.AddSeconds(IniInt(ini, s, "ScenarioStartTime", 0) - tz);
				r.LrLocalEndTime = Epoch.AddSeconds(IniInt(ini, s, "ScenarioEndTime", 0) - tz);
				Session.Runs.Add(r);
			}
			Session.FIsOpen = true;
			return true;
		}

		/// <summary>Opens a session known only by its database and time range: one run spans that range.</summary>
		protected bool InternalOpen(int aDbType, int aSessionStartTime, int aSessionEndTime, DbConnection aConnection)
		{
			Session.Close();
			Session.DbType = aDbType;
			Session.StartTime = aSessionStartTime;
			Session.EndTime = aSessionEndTime;
			Session.Connection = aConnection;
			Run r = new Run();
			r.LrLocalStartTime = Epoch.AddSeconds(aSessionStartTime);
			r.LrLocalEndTime = Epoch.AddSeconds(aSessionEndTime);
			Session.Runs.Add(r);
			Session.FIsOpen = true;
			return true;
		}

		static int IniInt(Dictionary<string, Dictionary<string, string>> aIni, string aSection, string aKey, int aDefault)
		{
			Dictionary<string, string> sec;
			string v;
			int result;
			if (aIni.TryGetValue(aSection, out sec) && sec.TryGetValue(aKey, out v) && int.TryParse(v.Trim(), out result))
				return result;
			return aDefault;
		}

		static Dictionary<string, Dictionary<string, string>> ReadIni(string aFileName)
		{
			var result = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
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
					sec[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1);
			}
			return result;
		}
	}
}
