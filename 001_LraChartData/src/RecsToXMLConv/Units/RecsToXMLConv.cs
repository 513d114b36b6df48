/*
 * Turns a load record and a database-config record into one Loader XML string, and reads the
 * database part back out of such a string. LoaderRecordsToXML builds a <Loader> root with
 * <LoadInfo> and <DBConfig> children and writes each field as an attribute. XMLToDBConfig looks up
 * /Loader/DBConfig and reads the same attribute names back, so both methods must keep those names
 * in step.
 */
using System.Globalization;
using System.Xml;

namespace RecsToXMLConv.Units
{
    /// <summary>Unit class of RecsToXMLConv: the load and database records as the XML a
    /// loader request carries.</summary>
    public sealed partial class RecsToXMLConv
    {
        /// <summary>&lt;Loader&gt; with &lt;LoadInfo&gt; and &lt;DBConfig&gt;, one attribute a field.</summary>
        public static string LoaderRecordsToXML(LRTypes.LoadInfoRec LoadInfo, LRTypes.DBConfigRec DBConfig)
        {
            XmlDocument d = new XmlDocument();
            XmlElement root = d.CreateElement("Loader");
            d.AppendChild(root);
            XmlElement li = d.CreateElement("LoadInfo");
            li.SetAttribute("ResultGUID", LoadInfo.ResultGUID ?? "");
            // Numbers are written with the invariant culture, so the decimal separator is '.' on
            // any machine locale.
            li.SetAttribute("ScenarioStartTime", LoadInfo.ScenarioStartTime.AbsoluteTime.ToString(CultureInfo.InvariantCulture));
            li.SetAttribute("ScenarioEndTime", LoadInfo.ScenarioEndTime.AbsoluteTime.ToString(CultureInfo.InvariantCulture));
            li.SetAttribute("NumResults", LoadInfo.iNumResults.ToString(CultureInfo.InvariantCulture));
            li.SetAttribute("ResVer", LoadInfo.iResVer.ToString(CultureInfo.InvariantCulture));
            // Null strings are written as empty attributes, because SetAttribute needs a value.
            li.SetAttribute("DirsLocation", LoadInfo.sDirsLocation ?? "");
            root.AppendChild(li);
            XmlElement db = d.CreateElement("DBConfig");
            // The database kind is stored as its integer value, which is the form int.Parse in
            // XMLToDBConfig reads back.
            db.SetAttribute("DBType", ((int)DBConfig.DBType).ToString(CultureInfo.InvariantCulture));
            db.SetAttribute("DBName", DBConfig.sDBName ?? "");
            db.SetAttribute("DataBaseLocation", DBConfig.sDataBaseLocation ?? "");
            db.SetAttribute("ServerName", DBConfig.sServerName ?? "");
            root.AppendChild(db);
            // No XML declaration was added to the document, so the string starts directly with
            // <Loader>.
            return d.OuterXml;
        }

        /// <summary>The database record of a loader request's XML.</summary>
        public static LRTypes.DBConfigRec XMLToDBConfig(string Xml)
        {
            XmlDocument d = new XmlDocument();
            d.LoadXml(Xml);
            // When the XML has no /Loader/DBConfig element, this is null and the GetAttribute
            // calls below throw.
            XmlElement db = (XmlElement)d.SelectSingleNode("/Loader/DBConfig");
            LRTypes.DBConfigRec r = new LRTypes.DBConfigRec();
            // GetAttribute returns "" for a missing attribute, so a missing DBType makes int.Parse
            // throw a FormatException. A missing name attribute simply comes back as "", just as a
            // null name was written.
            r.DBType = int.Parse(db.GetAttribute("DBType"), CultureInfo.InvariantCulture);
            r.sDBName = db.GetAttribute("DBName");
            r.sDataBaseLocation = db.GetAttribute("DataBaseLocation");
            r.sServerName = db.GetAttribute("ServerName");
            return r;
        }
    }
}
