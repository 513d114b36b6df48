/*
 * Reads transaction events from a session database and turns them into statistics per transaction.
 * Read runs one parameterized query for events of type Transaction and drops rows outside the
 * template's end-time ranges or rejected by the item's name filter. It groups the remaining rows
 * by name, counting pass, fail and stop and collecting passed response times. Afterwards each
 * Passed list is sorted, which Min, Max and Percentile rely on, and the list itself is sorted by
 * name.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using Analysis.ApiLib;
using Analysis.ApiLib.Dimensions;

namespace Analysis.Reporting
{
	/// <summary>The response times and end states of one transaction, as read from the session database.</summary>
	internal class TransactionStats
	{
		internal string Name;
		internal readonly List<double> Passed = new List<double>();
		/// <summary>The end time (seconds from the scenario start) of the slowest passed instance.</summary>
		internal double MaxAt;
		/// <summary>
		/// Starts at double.MinValue so the first passed value always replaces it and sets MaxAt.
		/// </summary>
		internal double FRawMax = double.MinValue;
		/// <summary>
		/// Pass counts status 1, Fail counts status 0, and Stop counts every other status.
		/// </summary>
		internal int Pass, Fail, Stop;

		internal double Min { get { return Passed.Count == 0 ? 0 : Passed[0]; } }
		internal double Max { get { return Passed.Count == 0 ? 0 : Passed[Passed.Count - 1]; } }
		internal double Avg
		{
			get
			{
				double s = 0;
				foreach (double v in Passed) s += v;
				return Passed.Count == 0 ? 0 : s / Passed.Count;
			}
		}
		/// <summary>
		/// Population form, dividing by Count: values {1, 3} give mean 2, squared deviations
		/// summing to 2, and a result of 1.
		/// </summary>
		internal double StdDev
		{
			get
			{
				if (Passed.Count == 0) return 0;
				double a = Avg, s = 0;
				foreach (double v in Passed) s += (v - a) * (v - a);
				return Math.Sqrt(s / Passed.Count);
			}
		}
		/// <summary>The value below which aPercent percent of the passed instances lie (nearest rank).</summary>
		internal double Percentile(int aPercent)
		{
			if (Passed.Count == 0) return 0;
			// Nearest rank: 50 percent of 4 values gives rank 2, so Passed[1], and 95 percent of
			// 10 values gives rank 10. The clamp maps 0 to the first value and anything over 100
			// to the last.
			int rank = (int)Math.Ceiling(aPercent / 100.0 * Passed.Count);
			return Passed[Math.Min(Math.Max(rank, 1), Passed.Count) - 1];
		}
	}

	internal static class TransactionData
	{
		/// <summary>
		/// The reader takes columns by position 0 to 4, so the SELECT order must stay as written.
		/// </summary>
		const string SqlTransactions =
			"SELECT m.[Event Name], e.[Value], e.[Status1], e.[Think Time], e.[End Time] FROM Event_meter e " +
			"INNER JOIN Event_map m ON e.[Event ID] = m.[Event ID] WHERE m.[Event Type] = @EventType";

		/// <summary>
		/// Reads the transactions of the session, within the template's time range and the item's
		/// filter on the transaction name ("Event Name" or "Transaction Name"), with think time
		/// taken off unless the template includes it. Passed response times come sorted.
		/// </summary>
		internal static List<TransactionStats> Read(Analysis.Api.Session aSession, ReportTemplate aTemplate, ReportTemplateFilter aFilter)
		{
			Dictionary<string, TransactionStats> byName = new Dictionary<string, TransactionStats>();
			List<TransactionStats> result = new List<TransactionStats>();
			// An unusable session gives an empty list.
			if (aSession == null || !aSession.IsOpenedOrCreated || aSession.Connection == null)
				return result;
			DbConnection c = aSession.Connection;
			bool opened = false;
			if (c.State != System.Data.ConnectionState.Open)
			{
				c.Open();
				opened = true;
			}
			try
			{
				using (DbCommand cmd = c.CreateCommand())
				{
					cmd.CommandText = SqlTransactions;
					DbParameter p = cmd.CreateParameter();
					p.ParameterName = "@EventType";
					p.Value = "Transaction";
					cmd.Parameters.Add(p);
					using (DbDataReader r = cmd.ExecuteReader())
						while (r.Read())
						{
							string name = Convert.ToString(r.GetValue(0));
							double value = r.IsDBNull(1) ? 0 : Convert.ToDouble(r.GetValue(1));
							// A NULL status counts as passed. NULL value, think time or end time
							// count as 0.
							int status = r.IsDBNull(2) ? 1 : Convert.ToInt32(r.GetValue(2));
							double think = r.IsDBNull(3) ? 0 : Convert.ToDouble(r.GetValue(3));
							double end = r.IsDBNull(4) ? 0 : Convert.ToDouble(r.GetValue(4));
							// Filtering happens before a TransactionStats is created, so names
							// whose rows are all filtered out never appear.
							if (!InTimeRange(aTemplate, end) || !Accepts(aFilter, name))
								continue;
							TransactionStats t;
							if (!byName.TryGetValue(name, out t))
							{
								t = new TransactionStats();
								t.Name = name;
								byName[name] = t;
								result.Add(t);
							}
							if (status == 1)
							{
								t.Pass++;
								// Think time is subtracted with a floor at 0: a value of 2.5 with
								// think time 3 gives 0. Because the comparison below is strict,
								// ties keep the earliest-read MaxAt.
								double v = aTemplate.GlobalFilter.IncludeThinkTime ? value : Math.Max(value - think, 0);
								if (v > t.FRawMax)
								{
									t.FRawMax = v;
									t.MaxAt = end;
								}
								t.Passed.Add(v);
							}
							else if (status == 0)
								t.Fail++;
							else
								t.Stop++;
						}
				}
			}
			finally
			{
				// The connection is closed only if this method opened it.
				if (opened)
					c.Close();
			}
			foreach (TransactionStats t in result)
				t.Passed.Sort();
			result.Sort((a, b) => string.Compare(a.Name, b.Name, StringComparison.CurrentCultureIgnoreCase));
			return result;
		}

		/// <summary>
		/// An inactive filter or one with no ranges accepts everything. Otherwise the end time must
		/// fall inside at least one inclusive range.
		/// </summary>
		static bool InTimeRange(ReportTemplate aTemplate, double aEndTime)
		{
			FilterItem f = aTemplate.GlobalFilter.EndTimeFilter;
			if (!f.IsActive || f.FilterValues.ContinuousValues.Count == 0)
				return true;
			foreach (ContinuousValue v in f.FilterValues.ContinuousValues)
				if (aEndTime >= v.Value.Min && aEndTime <= v.Value.Max)
					return true;
			return false;
		}

		static bool Accepts(ReportTemplateFilter aFilter, string aName)
		{
			if (aFilter == null)
				return true;
			ReportTemplateFilterItem f = null;
			// "Event Name" is tried before "Transaction Name". No name item, or one without
			// values, accepts every name.
			if (!aFilter.TryGetValue("Event Name", ref f) && !aFilter.TryGetValue("Transaction Name", ref f))
				return true;
			if (f.FilterValues.DiscreteValues.Count == 0)
				return true;
			bool like = f.ConditionalOperator == FilterItem.FilterItemConditionalOperator.Like || f.ConditionalOperator == FilterItem.FilterItemConditionalOperator.NotLike;
			bool match = false;
			foreach (string v in f.FilterValues.DiscreteValues)
				if (like ? Like(aName, v) : string.Equals(aName, v, StringComparison.OrdinalIgnoreCase))
					match = true;
			// Operators other than Like and NotLike compare case-insensitively for equality.
			// NotEqual and NotLike invert the result, so NotLike "Log%" rejects "Login".
			bool negate = f.ConditionalOperator == FilterItem.FilterItemConditionalOperator.NotEqual || f.ConditionalOperator == FilterItem.FilterItemConditionalOperator.NotLike;
			return match != negate;
		}

		/// <summary>SQL LIKE matching: % any run of characters, _ one character.</summary>
		static bool Like(string aText, string aPattern)
		{
			// Regex.Escape leaves % and _ alone, so they can be swapped for regex wildcards:
			// "Log%" becomes ^Log.*$, matched ignoring case.
			string rx = "^" + System.Text.RegularExpressions.Regex.Escape(aPattern).Replace("%", ".*").Replace("_", ".") + "$";
			return System.Text.RegularExpressions.Regex.IsMatch(aText, rx, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
		}
	}
}
