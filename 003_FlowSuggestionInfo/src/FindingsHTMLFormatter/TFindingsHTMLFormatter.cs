/*
 * Renders a findings XML file as a report by applying an XSL stylesheet chosen by the current
 * format type. GetDocumentAsHTML drives the whole run: it checks that the XML path is set, copies
 * the report's images, stylesheets and script next to the XML file, parses the XML, loads the
 * stylesheet named by GetXslFileName from the data directory and writes the result to
 * ReportFilename. Callers must set DocumentXMLFilename and ReportFilename first; the format type
 * starts as Standard.
 */
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using Borland.Delphi;
using Lra_Functions;
using Preconditions;
using FlowConstants;

namespace FindingsHTMLFormatter
{
    [TUnitName("FindingsHTMLFormatter")]
    public class TFindingsHTMLFormatter
    {
        internal string m_DocumentXMLFilename;
        internal string m_ReportFilename;
        internal TFlowFormatType m_FlowFormatType;

        /// <summary>
        /// Maps the four format types to stylesheet names under the data directory, for example
        /// Excel gives "&lt;dat dir&gt;\FlowReportExcel.xsl". Any other value leaves FileName null,
        /// and Path.Combine then throws ArgumentNullException.
        /// </summary>
        internal string GetXslFileName()
        {
            string result;
            string FileName = default;
            switch (this.FlowFormatType)
            {
                case TFlowFormatType.Standard:
                    {
                        FileName = "FlowReport.xsl";
                        break;
                    }
                case TFlowFormatType.HtmlReport:
                    {
                        FileName = "FlowReportHTMLReport.xsl";
                        break;
                    }
                case TFlowFormatType.WordReport:
                    {
                        FileName = "FlowReportWordReport.xsl";
                        break;
                    }
                case TFlowFormatType.Excel:
                    {
                        FileName = "FlowReportExcel.xsl";
                        break;
                    }
            }
            result = Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), FileName);
            return result;
        }

        /// <summary>
        /// Only Standard, HtmlReport and WordReport need these support files, so Excel output
        /// copies nothing.
        /// </summary>
        internal void CopyDependentFiles()
        {
            string SourcePath;
            string DestinationPath;

            switch (this.FlowFormatType)
            {
                case TFlowFormatType.Standard:
                case TFlowFormatType.HtmlReport:
                case TFlowFormatType.WordReport:
                    {
                        SourcePath = Lra_Functions.Units.Lra_Functions.GetHTMLDirectoryPath();
                        // The files land in the XML document's folder, not the report's, so the
                        // report must be written where these relative resources can be found.
                        DestinationPath = Path.GetDirectoryName(this.m_DocumentXMLFilename);
                        this.CopyIfPossible(SourcePath, DestinationPath, "open_graph_in_full_view.bmp");
                        this.CopyIfPossible(SourcePath, DestinationPath, "dot_trans.gif");
                        this.CopyIfPossible(SourcePath, DestinationPath, "tbic_up.png");
                        this.CopyIfPossible(SourcePath, DestinationPath, "tbic_down.png");
                        this.CopyIfPossible(SourcePath, DestinationPath, "pane_bg.png");
                        this.CopyIfPossible(SourcePath, DestinationPath, "AnalysisWord_Properties.css");
                        this.CopyIfPossible(SourcePath, DestinationPath, "AnalysisGeneral_Properties.css");
                        this.CopyIfPossible(SourcePath, DestinationPath, "JSFunctions.js");
                        break;
                    }
            }
        }

        /// <summary>
        /// Copies one file and overwrites an existing copy, but skips the copy when the destination
        /// is in use. A missing source file still makes File.Copy throw.
        /// </summary>
        internal void CopyIfPossible(string SourcePath, string DestinationPath, string FileName)
        {
            string DestinationFileName;
            string SourceFileName = Path.Combine(SourcePath, FileName);
            DestinationFileName = Path.Combine(DestinationPath, FileName);
            if (!Lra_Functions.Units.Lra_Functions.IsFileInUse(DestinationFileName))
            {
                File.Copy(SourceFileName, DestinationFileName, true);
            }
        }

        /// <summary>
        /// Standard is the default, so a caller that only sets the two paths gets FlowReport.xsl
        /// and the full set of copied files.
        /// </summary>
        public TFindingsHTMLFormatter()
        {
            this.FlowFormatType = TFlowFormatType.Standard;
        }

        public void GetDocumentAsHTML()
        {
            string XslFileName;
            // Only the XML path is checked here. An unset ReportFilename fails later, when the
            // output stream is opened.
            TPreconditions.AssertNotNull(TPreconditions.ClassRefTypes.Instance, this.m_DocumentXMLFilename, "DocumentXMLFilename is not assigned.");
            // Copying comes before the transform, so a copy failure stops the run before any
            // report file is created or truncated.
            this.CopyDependentFiles();
            using (FileStream fs = new FileStream(this.DocumentXMLFilename, FileMode.Open))
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are parsed rather than rejected. The null resolver keeps external DTD and
                // entity references from being fetched.
                settings.DtdProcessing = DtdProcessing.Parse;
                settings.XmlResolver = null;
                XPathDocument doc = new XPathDocument(XmlReader.Create(fs, settings));
                XslTransform trans = new XslTransform();
                XslFileName = this.GetXslFileName();
                trans.Load(XslFileName);
                // FileMode.Create replaces any existing report. The stream is opened only after
                // the stylesheet loads, so a bad stylesheet leaves an old report untouched.
                using (FileStream ss = new FileStream(this.ReportFilename, FileMode.Create))
                {
                    // The transform gets no stylesheet parameters and a null resolver, so
                    // document() and include lookups are not resolved during it.
                    trans.Transform(doc, null, ss, null);
                }
            }
        }

        [Browsable(false)]
        public string DocumentXMLFilename
        {
            get
            {
                string result = this.m_DocumentXMLFilename;
                return result;
            }
            set
            {
                this.m_DocumentXMLFilename = value;
            }
        }

        [Browsable(false)]
        public string ReportFilename
        {
            get
            {
                string result = this.m_ReportFilename;
                return result;
            }
            set
            {
                this.m_ReportFilename = value;
            }
        }

        [Browsable(false)]
        public TFlowFormatType FlowFormatType
        {
            get
            {
                TFlowFormatType result = this.m_FlowFormatType;
                return result;
            }
            set
            {
                this.m_FlowFormatType = value;
            }
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this type is first used.
        /// </summary>
        static TFindingsHTMLFormatter()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FindingsHTMLFormatter.Units.FindingsHTMLFormatter).TypeHandle);
        }

    }

}
