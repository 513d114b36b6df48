/*
 * Turns an SLA results XML file into a report by XSL transformation. A caller sets
 * DocumentXMLFilename and ReportFilename, and optionally SLAResultsFormatType (XML by default),
 * then calls GetDocumentAsHTML. That method copies LED images, GIFs and CSS files from the HTML
 * directory into the XML file's folder, picks a stylesheet from the dat directory by format type,
 * and writes the transformed output to the report file. Each step logs its start and end and
 * rewraps failures as TSLAException, so an error deep inside ends up nested several times.
 */
using System;
using Borland.Delphi;
using System.ComponentModel;
using System.Xml;
using System.Xml.XPath;
using System.Xml.Xsl;
using System.IO;
using PCLoggerFactory;
using SLAExceptions;
using SLAResultsHTMLFormatterInf;
using Lra_Functions;
using SLAConstants;

namespace SLAResultsHTMLFormatter
{
    [TUnitName("SLAResultsHTMLFormatter")]
    public class TSLAResultsHTMLFormatter 
    {
        /// <summary>
        /// The copied support files go into this file's directory; a bare file name has an empty
        /// directory part, so they land relative to the current directory.
        /// </summary>
        internal string m_DocumentXMLFilename = null;
        /// <summary>
        /// Created, or truncated if it exists, by GetDocumentAsHTML.
        /// </summary>
        internal string m_ReportFilename = null;
        /// <summary>
        /// Chooses both the stylesheet and whether support files are copied; only the XML and Word
        /// values are handled.
        /// </summary>
        internal TSLAResultsFormatType m_SLAResultsFormatType;

        internal String GetXslFileName() 
        {

            String Result = null;
            String XslFileName = null;

            try 
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.GetXslFileName has started");
	            // For any other format value XslFileName stays null, Path.Combine then throws
	            // ArgumentNullException, and the catch wraps it.
	            switch(m_SLAResultsFormatType)
	            {
                    case TSLAResultsFormatType.TSLAResultsFormatType_XML:
                    {
                            XslFileName = "SLAResults.xsl";
                            break;
                    }
                    case TSLAResultsFormatType.TSLAResultsFormatType_Word:
                    {
                            // For example, Word resolves to SLAResultsWordReport.xsl inside the
                            // dat directory.
                            XslFileName = "SLAResultsWordReport.xsl";
                            break;
                    }
	            }
                Result = System.IO.Path.Combine(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), XslFileName);

                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.GetXslFileName has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsHTMLFormatter.GetXslFileName(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsHTMLFormatter.GetXslFileName terminated abnormally.", e);
            }

            return Result;
        }

        internal void CopyDependentFiles() 
        {
            try 
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.CopyDependentFiles has started");

                string LPath, LPathSrc, LPathDst;
	            TSLAResultsFormatType Loc0 = m_SLAResultsFormatType;
	            // Any other format type copies nothing, yet the call still logs its start and end.
	            if(Loc0 == TSLAResultsFormatType.TSLAResultsFormatType_XML || Loc0 == TSLAResultsFormatType.TSLAResultsFormatType_Word)
	            {
		            LPath = Lra_Functions.Units.Lra_Functions.GetHTMLDirectoryPath();
		            // Copy order is LED images, the fail background GIF, the CSS files, then the
		            // transparent dot GIF; an exception stops the remaining copies.
		            CopySLALeds();

		            LPathSrc = System.IO.Path.Combine(LPath, "ic_fail_bg.gif");
		            LPathDst = System.IO.Path.Combine(Path.GetDirectoryName(m_DocumentXMLFilename), "ic_fail_bg.gif");
		            // A destination file that is in use is skipped without notice; otherwise it is
		            // overwritten, and a missing source makes File.Copy throw.
		            if(!Lra_Functions.Units.Lra_Functions.IsFileInUse(LPathDst))
			            File.Copy(LPathSrc, LPathDst, true);
		            CopyCSSFiles();
		            LPathSrc = System.IO.Path.Combine(LPath, "dot_trans.gif");
		            LPathDst = System.IO.Path.Combine(Path.GetDirectoryName(m_DocumentXMLFilename), "dot_trans.gif");
		            if(!Lra_Functions.Units.Lra_Functions.IsFileInUse(LPathDst))
			            File.Copy(LPathSrc, LPathDst, true);
	            }
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.CopyDependentFiles has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsHTMLFormatter.CopyDependentFiles(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsHTMLFormatter.CopyDependentFiles terminated abnormally.", e);
            }
        }

        internal void CopySLALeds() 
        {
            int i, MaxLoopCount;
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.CopySLALeds has started");

                DirectoryInfo directoryInfo;
                String LHTML_path = Lra_Functions.Units.Lra_Functions.GetHTMLDirectoryPath();
                directoryInfo = new System.IO.DirectoryInfo(LHTML_path);
                // Every file whose name starts with "led_" in the HTML directory is copied; none
                // found gives an empty array and no copies.
                FileInfo[] files = directoryInfo.GetFiles("led_*.*");
                // MaxLoopCount is the last index, so with zero files it is -1 and the loop body
                // never runs.
                for (i = 0, MaxLoopCount = ((files != null) ? files.Length : 0) - 1; i <= MaxLoopCount; i++)
                {
                    String LPathSrc = files[i].FullName;
                    String LPathDst = System.IO.Path.Combine(Path.GetDirectoryName(m_DocumentXMLFilename), files[i].Name);
                    if (!Lra_Functions.Units.Lra_Functions.IsFileInUse(LPathDst))
                        File.Copy(LPathSrc, LPathDst, true);
                }

                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.CopySLALeds has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsHTMLFormatter.CopySLALeds(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsHTMLFormatter.CopySLALeds terminated abnormally.", e);
            }
        }

        internal void CopyCSSFiles() 
        {

            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.CopyCSSFiles has started");
                // Both stylesheets are copied whatever the format type, each skipped only if its
                // destination is in use.
                String LHTML_path = Lra_Functions.Units.Lra_Functions.GetHTMLDirectoryPath();
                //Copy The General Property:
                String LPathSrc = System.IO.Path.Combine(LHTML_path, "AnalysisGeneral_Properties.css");
                String LPathDst = System.IO.Path.Combine(Path.GetDirectoryName(m_DocumentXMLFilename), "AnalysisGeneral_Properties.css");
                if (!Lra_Functions.Units.Lra_Functions.IsFileInUse(LPathDst))
                    File.Copy(LPathSrc, LPathDst, true);
                //Copy The Word Property:
                LPathSrc = System.IO.Path.Combine(LHTML_path, "AnalysisWord_Properties.css");
                LPathDst = System.IO.Path.Combine(Path.GetDirectoryName(m_DocumentXMLFilename), "AnalysisWord_Properties.css");
                if (!Lra_Functions.Units.Lra_Functions.IsFileInUse(LPathDst))
                    File.Copy(LPathSrc, LPathDst, true);

                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.CopyCSSFiles has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsHTMLFormatter.CopyCSSFiles(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsHTMLFormatter.CopyCSSFiles terminated abnormally.", e);
            }
        }

        protected internal TPCLoggerSingleton GetLogger()
        {
            TPCLoggerSingleton Result = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            return Result;
        }

        public TSLAResultsHTMLFormatter() : base()
        {
            // Set through the property, so a new formatter produces the XML-style report unless
            // the caller changes it.
            SLAResultsFormatType = TSLAResultsFormatType.TSLAResultsFormatType_XML;
        }

        public void GetDocumentAsHTML() 
        {
            FileStream LXMLDocumentStream = null;
            FileStream LReportDocumentFileHandle = null;
            XslTransform LXSLTransform;
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.GetDocumentAsHTML has started");

                // The null-or-empty check runs before any file is touched; its exception is inside
                // the try, so it is wrapped a second time.
                if (DocumentXMLFilename == null || DocumentXMLFilename == "")
                {
                    throw new TSLAException(SLAConstants.Units.SLAConstants.SLA_RESULTS_DOCUMENT_FILE_NOT_SET);
                }

                // Support files are copied before the source XML is opened, so a copy failure
                // stops the call before the report file is created or truncated.
                CopyDependentFiles();

                LXMLDocumentStream = new FileStream(DocumentXMLFilename, FileMode.Open);
                try
                {
                    XmlReaderSettings LReaderSettings = new XmlReaderSettings();
                    // DTDs inside the document are parsed, but with no resolver any external DTD
                    // or entity is not fetched.
                    LReaderSettings.DtdProcessing = DtdProcessing.Parse;
                    LReaderSettings.XmlResolver = null;
                    XPathDocument LInputXPathDocument = new XPathDocument(XmlReader.Create(LXMLDocumentStream, LReaderSettings));
                    LXSLTransform = new XslTransform();
                    String XslFileName = GetXslFileName();
                    // The stylesheet is loaded before the report stream is opened, so a bad
                    // stylesheet leaves an existing report untouched.
                    LXSLTransform.Load(XslFileName);
                    LReportDocumentFileHandle = new FileStream(ReportFilename, FileMode.Create);
                    try
                    {
                        // No argument list or resolver is passed, so the stylesheet gets no
                        // parameters.
                        LXSLTransform.Transform(LInputXPathDocument, null, LReportDocumentFileHandle, null);
                    }
                    finally
                    {
                        // The inner finally closes the report even if the transform throws, and
                        // the outer one then closes the source stream.
                        LReportDocumentFileHandle.Close();
                    }
                }
                finally
                {
                    LXMLDocumentStream.Close();
                }

                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsHTMLFormatter.GetDocumentAsHTML has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsHTMLFormatter.GetDocumentAsHTML(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsHTMLFormatter.GetDocumentAsHTML terminated abnormally.", e);
            }
        }
        
        [Browsable(false)]
        public string DocumentXMLFilename
        {
            get { return m_DocumentXMLFilename; }
            set { m_DocumentXMLFilename = value; }
        }

        [Browsable(false)]
        public string ReportFilename
        {
            get{return m_ReportFilename;}
            set{m_ReportFilename = value;}
        }

        [Browsable(false)]
        public TPCLoggerSingleton Logger
        {
            get
            {
                // Resolved through GetLogger on every access rather than cached.
                TPCLoggerSingleton Result = GetLogger();
                return Result;
            }
        }

        [Browsable(false)]
        public TSLAResultsFormatType SLAResultsFormatType
        {
            get{return m_SLAResultsFormatType;}
            set{m_SLAResultsFormatType = value;}
        }
    } //TSLAResultsHTMLFormatter

}
