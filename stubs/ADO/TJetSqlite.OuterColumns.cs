// Part of the stand-in for the Jet / SQL Server engines (see TJetSqlite.cs): one more Access-only construct.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ADODB
{
    public static partial class TJetSqlite
    {
        /// <summary>
        /// Access lets a subquery GROUP BY a column of the outer query (a constant inside the subquery, e.g. the
        /// Crystal reports' "(select count(*) from Event_meter AS T3 where T3.[Event ID]=T2.[Event ID] group by
        /// T3.[Event ID],T2.[Event ID])"); SQLite cannot resolve it there, so such terms are left out.
        /// </summary>
        static string DropOuterGroupByTerms(string s)
        {
            int i = 0;
            while ((i = s.IndexOf("(select", i, StringComparison.OrdinalIgnoreCase)) >= 0)
            {
                int Depth = 0, j = i;
                for (; j < s.Length; j++)
                    if (s[j] == '(') Depth++;
                    else if (s[j] == ')' && --Depth == 0) break;
                if (j >= s.Length) break;
                string Sub = s.Substring(i, j - i);
                Match g = Regex.Match(Sub, @"\bgroup\s+by\s+(?<t>[^()]*)$", RegexOptions.IgnoreCase);
                if (g.Success)
                {
                    HashSet<string> Aliases = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                    foreach (Match a in Regex.Matches(Sub, @"\bAS\s+(\w+)", RegexOptions.IgnoreCase)) Aliases.Add(a.Groups[1].Value);
                    List<string> Keep = new List<string>();
                    foreach (string t in g.Groups["t"].Value.Split(','))
                    {
                        Match p = Regex.Match(t.Trim(), @"^(\w+)\.");
                        if (!p.Success || Aliases.Contains(p.Groups[1].Value)) Keep.Add(t.Trim());
                    }
                    Sub = Sub.Substring(0, g.Index) + (Keep.Count > 0 ? "group by " + string.Join(",", Keep.ToArray()) : "");
                    s = s.Substring(0, i) + Sub + s.Substring(j);
                    j = i + Sub.Length;
                }
                i = j;
            }
            return s;
        }
    }
}
