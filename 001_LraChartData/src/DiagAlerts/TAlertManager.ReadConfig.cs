/*
 * Loads the alert rules from an XML file into the manager's rule array, freeing the rules held
 * before. ReadConfigFiles treats each element under the root as one rule and each nested 'element'
 * child as one condition placeholder. It reads every setting through ChildText, which tries a
 * child element, then an attribute, then a default. The other declarations give the alert, data
 * and list classes Delphi-style class references, each a single static Instance carrying its type
 * handle, plus a Free that forwards to Dispose.
 */
using System;
using System.Xml;

namespace DiagAlerts
{
    /// <summary>The configuration files TAlertManager.ReadConfigFiles reads.</summary>
    public enum TAlertConfigFiles
    {
        /// <summary>
        /// ReadConfigFiles compares its integer FileType with this value; any other number makes it
        /// return at once, leaving the held rules as they are.
        /// </summary>
        AR_RULES = 1
    }

    public partial class TAlertManager
    {
        internal LraResult.TLra_Result[] m_Results;

        /// <summary>
        /// Looks a setting up by name: the first child element whose tag matches ignoring case
        /// gives its trimmed inner text; failing that, an attribute of exactly that name gives its
        /// untrimmed value; failing both, Default. E.g. &lt;rule enabled="0"&gt; and
        /// &lt;rule&gt;&lt;enabled&gt; 0 &lt;/enabled&gt;&lt;/rule&gt; both yield "0".
        /// </summary>
        private static string ChildText(XmlElement Node, string Name, string Default)
        {
            foreach (XmlNode N in Node.ChildNodes)
            {
                if (N is XmlElement && string.Equals(N.Name, Name, StringComparison.OrdinalIgnoreCase))
                {
                    return N.InnerText.Trim();
                }
            }
            XmlAttribute A = Node.Attributes[Name];
            return A != null ? A.Value : Default;
        }

        /// <summary>
        /// Reads the alert rules file (FileType AR_RULES, the SAP_Rules.xml the alerts dialog edits):
        /// root 'alerts', one element a rule with the children name, enabled ("1" = on), view,
        /// series ("All" or a series name), condition (the expression with [id] placeholders),
        /// description, recommendation, graphToOpen, major ("1"), context (1-3) and one 'element'
        /// a placeholder: id, type ("msr": name, defFileName - the graph template -, msrs; else a
        /// constant: value, units). The rules read replace the ones held; a missing file leaves none.
        /// </summary>
        public void ReadConfigFiles(int FileType, string FileName)
        {
            if (FileType != (int)TAlertConfigFiles.AR_RULES)
            {
                return;
            }
            // The old rules are freed and replaced by an empty array before the file is checked or
            // parsed, so a missing file, and also a malformed one that throws below, leaves no
            // rules at all.
            if (m_rules != null)
            {
                for (int i = 0; i < m_rules.Length; i++)
                {
                    m_rules[i].Free();
                }
            }
            m_rules = new TRule[0];
            if (string.IsNullOrEmpty(FileName) || !System.IO.File.Exists(FileName))
            {
                return;
            }
            XmlDocument Doc = new XmlDocument();
            // Only XmlException is wrapped in the alerts exception, with the original kept as
            // inner exception; I/O errors from Load propagate unchanged.
            try
            {
                Doc.Load(FileName);
            }
            catch (XmlException E)
            {
                throw new DiagAlertsExceptions.TInvalidAlertsConfigFileException("Invalid alerts configuration file " + FileName + ": " + E.Message, E);
            }
            System.Collections.Generic.List<TRule> Rules = new System.Collections.Generic.List<TRule>();
            // Every element child of the root is a rule whatever its tag, while comments and text
            // nodes are skipped.
            foreach (XmlNode RuleNode in Doc.DocumentElement.ChildNodes)
            {
                XmlElement R = RuleNode as XmlElement;
                if (R == null)
                {
                    continue;
                }
                TRule Rule = new TRule();
                Rule.Name = ChildText(R, "name", R.Name);
                // Only the exact text "1" enables: "true" or "yes" disable the rule, while a rule
                // with no enabled setting is on.
                Rule.Enabled = ChildText(R, "enabled", "1") == "1";
                Rule.View = ChildText(R, "view", "All");
                Rule.Series = ChildText(R, "series", "All");
                Rule.Condition = ChildText(R, "condition", "");
                Rule.Description = ChildText(R, "description", "");
                Rule.Recommendation = ChildText(R, "recommendation", "");
                Rule.GraphToOpen = ChildText(R, "graphToOpen", "");
                Rule.BMajor = ChildText(R, "major", "0") == "1";
                // A missing or non-numeric context such as "abc" becomes 0.
                Rule.Context = Borland.Vcl.Units.SysUtils.StrToIntDef(ChildText(R, "context", "0"), 0);
                System.Collections.Generic.List<TConditionElement> Elements = new System.Collections.Generic.List<TConditionElement>();
                foreach (XmlNode ElemNode in R.ChildNodes)
                {
                    XmlElement E = ElemNode as XmlElement;
                    // Only children tagged 'element' (any case) are placeholders; name, condition
                    // and the other settings are skipped here.
                    if (E == null || !string.Equals(E.Name, "element", StringComparison.OrdinalIgnoreCase))
                    {
                        continue;
                    }
                    TConditionElement Element;
                    // "msr" in any case makes a measurement element; any other type, or none,
                    // makes a constant whose value defaults to the string "0".
                    if (string.Equals(ChildText(E, "type", ""), "msr", StringComparison.OrdinalIgnoreCase))
                    {
                        TMsrElement M = new TMsrElement();
                        M.Name = ChildText(E, "name", "");
                        M.DefFileName = ChildText(E, "defFileName", "");
                        M.Msrs = ChildText(E, "msrs", "");
                        Element = M;
                    }
                    else
                    {
                        TConstElement C = new TConstElement();
                        C.Value = ChildText(E, "value", "0");
                        C.Units = ChildText(E, "units", "");
                        Element = C;
                    }
                    // The id is set through the common base type after either branch, so both
                    // kinds get it.
                    Element.Id = ChildText(E, "id", "");
                    Elements.Add(Element);
                }
                Rule.m_conditionMap = Elements.ToArray();
                Rules.Add(Rule);
            }
            // m_rules receives the new set only after every rule has been built.
            m_rules = Rules.ToArray();
        }
    }
}

namespace DiagAlerts
{
    public partial class TAlertsDataDoc
    {
        /// <summary>
        /// Each class reference is created once as the static Instance and records in
        /// FInstanceTypeHandle the type it stands for.
        /// </summary>
        [System.CLSCompliant(false)]
        public class TAlertsDataDocClass : Borland.Delphi.TClass
        {
            public static readonly TAlertsDataDocClass Instance = new TAlertsDataDocClass();
            public TAlertsDataDocClass() { FInstanceTypeHandle = typeof(TAlertsDataDoc).TypeHandle; }
        }
    }

    public partial class TFullAlertsDataCollection
    {
        [System.CLSCompliant(false)]
        public class TFullAlertsDataCollectionClass : Borland.Delphi.TClass
        {
            public static readonly TFullAlertsDataCollectionClass Instance = new TFullAlertsDataCollectionClass();
            public TFullAlertsDataCollectionClass() { FInstanceTypeHandle = typeof(TFullAlertsDataCollection).TypeHandle; }
        }
    }

    public partial class TAlertDataRec
    {
        [System.CLSCompliant(false)]
        public class TAlertDataRecClass : Borland.Delphi.TClass
        {
            public static readonly TAlertDataRecClass Instance = new TAlertDataRecClass();
            public TAlertDataRecClass() { FInstanceTypeHandle = typeof(TAlertDataRec).TypeHandle; }
        }
    }
}

namespace DiagAlertsCalculator
{
    /// <summary>Which result of the session the alerts are calculated for.</summary>
    internal static class TScenarioNum
    {
        public const int LocalHost = 0;
    }

    public partial class TSAPAlertsCalculator
    {
        internal LraResult.TLra_ResultMgr m_ResultMgr;
    }

    public partial class TAlertDetails
    {
        /// <summary>
        /// Free simply calls Dispose, letting Delphi-style code release a details object without a
        /// using block.
        /// </summary>
        public void Free()
        {
            Dispose();
        }
    }

    public partial class TAlertsDetailsList
    {
        [System.CLSCompliant(false)]
        public class MetaClass : Borland.Delphi.TClass
        {
            public static readonly MetaClass Instance = new MetaClass();
            public MetaClass() { FInstanceTypeHandle = typeof(TAlertsDetailsList).TypeHandle; }
        }
    }
}
