/*
 * Saves and loads SLA supervisor objects and SLA results documents with a SoapFormatter, and can
 * also render a results document as HTML. The file-level methods open a FileStream and hand it to
 * the matching stream-level methods, which set up the formatter and do the actual Serialize or
 * Deserialize. The public interface methods build on these. A supervisor is written as SOAP and
 * then also passed to its own SaveToFile under the same name. A results document is stored as a
 * .def ini file plus a .xml SOAP file, both derived from one name with Path.ChangeExtension. Every
 * method except the constructor logs its start and end at debug level and rethrows any failure
 * wrapped in a new TSLAException, so errors arrive nested one layer per call level.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters;
using System.Runtime.Serialization.Formatters.Soap;
using Borland.Delphi;

using System.Windows.Forms;
using System.Xml;
using RCW_PCLogger;
using Analysis.Logger;
using Analysis.ChartUI;
using Analysis.Services;



namespace SLAEnginePersistency {
	/// <summary>
	/// Implements ISLAPersistencyHelper. It holds no state besides the logger, so every call builds
	/// its own streams, formatters and ini objects and releases them before returning.
	/// </summary>
	[TUnitName("SLAEnginePersistency")]
	public class TSLAPersistencyHelper:SLAEnginePersistencyInf.ISLAPersistencyHelper {
		/// <summary>
		/// Assigned once in the constructor and used by every method for both debug tracing and
		/// error logging, so all calls assume it is already set.
		/// </summary>
		internal  PCLoggerFactory.TPCLoggerSingleton m_pLogger;
		
		/// <summary>
		/// FileMode.Create creates the file or truncates an existing one before anything is
		/// written. If serialization then fails, the file is left empty or partly written. The
		/// stream is freed in finally, so the handle is released on both the success and the
		/// failure path.
		/// </summary>
		internal void SaveToFileSOAP(SLASupervisorInf.TSLaSupervisorAbstract SLASup, System.String Filename)  {
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveToFileSOAP has started", "", -1);
				FileStream pFs = new FileStream(Filename, FileMode.Create);
				try{
					
					SaveToStreamSOAP( SLASup, pFs);
					
					
				}
				finally{
					TObjectHelper.Free(pFs);
				}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveToFileSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.SaveToFileSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.SaveToFileSOAP terminated abnormally.", E);
			}
		}
		
		internal void SaveToStreamSOAP(SLASupervisorInf.TSLaSupervisorAbstract SLASup, System.IO.Stream OutputStream)  {
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveToStreamSOAP has started", "", -1);
				// This explicit check throws inside the try, so its resource-string TSLAException
				// is caught by this method's own catch below and wrapped once more before it
				// leaves.
				if (OutputStream == null){
				    m_pLogger.Log(LogLevel.LogError, "TSLAPersistencyHelper.SaveToStreamSOAP: Throwing TSLAException with the following messege: Problem encountered while trying to save the SLA Supervisor. Supplied output stream is set to nil. Please check the supplied stream Internal cause: <outputStream = nil>.", "", -1);
				    throw new SLAExceptions.TSLAException( Borland.Delphi.Units.System.LoadResString(typeof(SLAConstants.Units.SLAConstants), "SLAConstants:SLA_OUTPUT_STREAM_IS_UNDEFINED"));
				}
				// A new formatter is created on each call. The TypeFormat and AssemblyFormat set
				// next must match the ones in LoadFromStreamSOAP, or a saved supervisor may not
				// load back.
				SoapFormatter pSoapStreamer  = new SoapFormatter();
				try{
					pSoapStreamer.TypeFormat=FormatterTypeStyle.XsdString ;
					// Simple assembly style records assemblies by name only, without version data,
					// so the file can still be read after the assembly version changes.
					pSoapStreamer.AssemblyFormat=FormatterAssemblyStyle.Simple ;
					
						pSoapStreamer.Serialize(  OutputStream,  SLASup);
					
					
				}
				finally{
					TObjectHelper.Free(pSoapStreamer);
				}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveToStreamSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    // Unlike the other wrappers, this one appends the inner message to its own text.
			    // The original exception is still kept as the inner exception.
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.SaveToStreamSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.SaveToStreamSOAP terminated abnormally. "+E.Message, E);
			}
		}
		
		
		/// <summary>
		/// FileMode.Open requires the file to exist; a missing file fails here and is wrapped in
		/// TSLAException. The result is assigned only inside the try. The catch always throws, so
		/// the final return is reached only with a value set.
		/// </summary>
		internal SLASupervisorInf.TSLaSupervisorAbstract  LoadFromFileSOAP(string  filename)  {
			SLASupervisorInf.TSLaSupervisorAbstract result;
			FileStream pFileStream;
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadFromFileSOAP has started", "", -1);
				pFileStream = new FileStream(filename, FileMode.Open);
				try{
					result = LoadFromStreamSOAP(pFileStream);
				}
				finally{
					TObjectHelper.Free(pFileStream);
				}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadFromFileSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.LoadFromFileSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.LoadFromFileSOAP terminated abnormally.", E);
			}
			return result;
		}
		
		/// <summary>
		/// There is no null check on the stream here, unlike the save methods, so a null stream
		/// goes straight to Deserialize.
		/// </summary>
		internal SLASupervisorInf.TSLaSupervisorAbstract LoadFromStreamSOAP( Stream inputStream)  {
			SLASupervisorInf.TSLaSupervisorAbstract result;
			SoapFormatter pSoapStreamer;
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadFromStreamSOAP has started", "", -1);
				
					pSoapStreamer  = new SoapFormatter();
					try{
						pSoapStreamer.TypeFormat=FormatterTypeStyle.XsdString ;
						pSoapStreamer.AssemblyFormat=FormatterAssemblyStyle.Simple ;
					    // The 'as' cast returns null rather than throwing when the stream holds
					    // some other type. Callers can therefore receive null without any
					    // exception.
					    result = pSoapStreamer.Deserialize(inputStream) as SLASupervisorInf.TSLaSupervisorAbstract ;
					}
					finally{
						TObjectHelper.Free(pSoapStreamer);
					}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadFromStreamSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.LoadFromStreamSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.LoadFromStreamSOAP terminated abnormally.", E);
			}
			return result;
		}
		
		/// <summary>
		/// Results-document counterpart of SaveToFileSOAP, with the same create-or-truncate and
		/// free-in-finally behaviour. PersistSLAResultsDocument calls it with the .xml name.
		/// </summary>
		internal void SaveSLAResultsToFileSOAP(SLAResultsData.TSLAResultsDocument Document, System.String Filename)  {
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveSLAResultsToFileSOAP has started", "", -1);
				FileStream pFs = new FileStream(Filename, FileMode.Create);
				try{
					
					SaveSLAResultsToStreamSOAP( Document, pFs);
					
					
				}
				finally{
					TObjectHelper.Free(pFs);
				}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveSLAResultsToFileSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.SaveSLAResultsToFileSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.SaveSLAResultsToFileSOAP terminated abnormally.", E);
			}
		}
		
		/// <summary>
		/// Same steps as SaveToStreamSOAP, but it serializes a TSLAResultsDocument. The formatter
		/// settings must stay equal to those in LoadSLAResultsFromStreamSOAP.
		/// </summary>
		internal void SaveSLAResultsToStreamSOAP(SLAResultsData.TSLAResultsDocument Document, System.IO.Stream OutputStream) {
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveSLAResultsToStreamSOAP has started", "", -1);
				if (OutputStream == null){
				    m_pLogger.Log(LogLevel.LogError, "TSLAPersistencyHelper.SaveSLAResultsToStreamSOAP: Throwing TSLAException with the following messege: Problem encountered while trying to save the SLA Supervisor. Supplied output stream is set to nil. Please check the supplied stream Internal cause: <outputStream = nil>.", "", -1);
				    throw new SLAExceptions.TSLAException( Borland.Delphi.Units.System.LoadResString(typeof(SLAConstants.Units.SLAConstants), "SLAConstants:SLA_OUTPUT_STREAM_IS_UNDEFINED"));
				}
				SoapFormatter pSoapStreamer  = new SoapFormatter();
				try{
					pSoapStreamer.TypeFormat=FormatterTypeStyle.XsdString ;
					pSoapStreamer.AssemblyFormat=FormatterAssemblyStyle.Simple ;
					
						pSoapStreamer.Serialize(  OutputStream,  Document);
					
					
				}
				finally{
					TObjectHelper.Free(pSoapStreamer);
				}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.SaveSLAResultsToStreamSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.SaveSLAResultsToStreamSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.SaveSLAResultsToStreamSOAP terminated abnormally.", E);
			}
		}
		
		
		/// <summary>
		/// DepersistSLAResultsDocument calls this with the .xml name it derives. The file must
		/// exist, because it is opened with FileMode.Open.
		/// </summary>
		internal SLAResultsData.TSLAResultsDocument  LoadSLAResultsFromFileSOAP(string  filename) {
			SLAResultsData.TSLAResultsDocument result;
			FileStream pFileStream;
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadSLAResultsFromFileSOAP has started", "", -1);
				pFileStream = new FileStream(filename, FileMode.Open);
				try{
					result = LoadSLAResultsFromStreamSOAP(pFileStream);
				}
				finally{
					TObjectHelper.Free(pFileStream);
				}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadSLAResultsFromFileSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.LoadSLAResultsFromFileSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.LoadSLAResultsFromFileSOAP terminated abnormally.", E);
			}
			return result;
		}
		
		internal SLAResultsData.TSLAResultsDocument LoadSLAResultsFromStreamSOAP(System.IO.Stream inputStream)  {
			SLAResultsData.TSLAResultsDocument result;
			SoapFormatter pSoapStreamer;
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadSLAResultsFromStreamSOAP has started", "", -1);
				
					pSoapStreamer  = new SoapFormatter();
					try{
						pSoapStreamer.TypeFormat=FormatterTypeStyle.XsdString ;
						pSoapStreamer.AssemblyFormat=FormatterAssemblyStyle.Simple ;
					    // As with supervisors, a stream holding a different type yields null here
					    // instead of an exception. The null is returned to the caller, which uses
					    // it as-is.
					    result = pSoapStreamer.Deserialize(inputStream) as SLAResultsData.TSLAResultsDocument ;
					}
					finally{
						TObjectHelper.Free(pSoapStreamer);
					}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.LoadSLAResultsFromStreamSOAP has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.LoadSLAResultsFromStreamSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.LoadSLAResultsFromStreamSOAP terminated abnormally.", E);
			}
			return result;
		}
		
		/// <summary>
		/// Gets the shared logger from the singleton factory under the name "Analysis". This
		/// happens before any other member can run.
		/// </summary>
		public  TSLAPersistencyHelper() {
			m_pLogger = PCLoggerFactory.TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
		}

        #region ISLAPersistencyHelper Members

        /// <summary>
        /// The SOAP file is written first. SLASup.SaveToFile then gets the same fileName unchanged,
        /// with no extension swap. If either step throws, it is wrapped here, adding one more layer
        /// on top of the ones SaveToFileSOAP already adds.
        /// </summary>
        public void PersistSupervisor(SLASupervisorInf.TSLaSupervisorAbstract SLASup, System.String fileName)
		{
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.PersistSupervisor has started", "", -1);
				SaveToFileSOAP(SLASup, fileName);
				SLASup.SaveToFile(fileName) ;
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.PersistSupervisor has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.PersistSupervisor(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.PersistSupervisor terminated abnormally.", E);
			}
		}
		
		/// <summary>
		/// Reads back only the SOAP form through LoadFromFileSOAP. Whatever SLASup.SaveToFile
		/// produced in PersistSupervisor is not read here. A null from the cast in
		/// LoadFromStreamSOAP is returned unchanged.
		/// </summary>
		public SLASupervisorInf.TSLaSupervisorAbstract DepersistSupervisor(System.String fileName)
		{
			SLASupervisorInf.TSLaSupervisorAbstract result ;
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.DepersistSupervisor has started", "", -1);
				result = LoadFromFileSOAP(fileName) ;			
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.DepersistSupervisor has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.DepersistSupervisor(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.DepersistSupervisor terminated abnormally.", E);
			}
			return result;
		}
		
		/// <summary>
		/// Document is typed as object and cast with 'as', so anything other than a
		/// TSLAResultsDocument arrives as null. For DocumentPrefix "out/run1" or "out/run1.txt",
		/// the files are out/run1.def, out/run1.xml and out/run1.html. The document must be
		/// persisted first, because the formatter is then pointed at that same .xml file.
		/// </summary>
		public void PersistAndFormatSLAResultsDocument(object Document, System.String DocumentPrefix, SLAResultsHTMLFormatterInf.TSLAResultsFormatType SLAResultsFormatType = default(SLAResultsHTMLFormatterInf.TSLAResultsFormatType))
		{
			SLAResultsHTMLFormatter.TSLAResultsHTMLFormatter SLAResultsFormatter;
			
			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.PersistAndFormatSLAResultsDocument has started", "", -1);
				try{
					PersistSLAResultsDocument(Document as SLAResultsData.TSLAResultsDocument,Path.ChangeExtension(DocumentPrefix,".xml"));
				}
				catch(Exception e){
				    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.PersistAndFormatSLAResultsDocument: error encountered while persisting the SLAResults document object. throwing TSLAException with the following messege: Problem encountered while trying to persist the SLAResults data object(TSLAResultsDocument).", "", -1);
				    throw new SLAExceptions.TSLAException( Borland.Delphi.Units.System.LoadResString(typeof(SLAConstants.Units.SLAConstants), "SLAConstants:SLA_UNABLE_TO_PERSIST_SLA_RESULTS_DOCUMENT"), e);
				}
				try{
					// A new formatter is created for each call. Its XML input and HTML output
					// names both come from the same prefix, so the report always sits beside its
					// data file.
					SLAResultsFormatter = new SLAResultsHTMLFormatter.TSLAResultsHTMLFormatter();
					SLAResultsFormatter.DocumentXMLFilename = Path.ChangeExtension(DocumentPrefix,".xml");
					SLAResultsFormatter.ReportFilename = Path.ChangeExtension(DocumentPrefix,".html");
					SLAResultsFormatter.SLAResultsFormatType = SLAResultsFormatType;
					SLAResultsFormatter.GetDocumentAsHTML();
				}
				catch(Exception e){
				    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.PersistAndFormatSLAResultsDocument: error encountered while Formatting the SLAResults document object. throwing TSLAException with the following messege: Problem encountered while trying to format the SLAResults data object(TSLAResultsDocument).", "", -1);
				    throw new SLAExceptions.TSLAException( Borland.Delphi.Units.System.LoadResString(typeof(SLAConstants.Units.SLAConstants), "SLAConstants:SLA_RESULTS_DOCUMENT_CANNOT_BE_FORMATTED"), e);
				}
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.PersistAndFormatSLAResultsDocument has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.LoadSLAResultsFromFileSOAP(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.PersistAndFormatSLAResultsDocument terminated abnormally.", E);
			}
		}
		
		/// <summary>
		/// The .def ini file is written first, then the SOAP .xml. If the .def step fails, no .xml
		/// is written. Both names come from fileName's extension being replaced; for example,
		/// "res/a.out" becomes res/a.def and res/a.xml.
		/// </summary>
		public void PersistSLAResultsDocument(SLAResultsData.TSLAResultsDocument Document, System.String fileName)
		{
			MyIniFiles.TMyMemIniFile LocalIniFile;
			
			try{
				m_pLogger.Log(LogLevel.LogDebug,"TSLAPersistencyHelper.PersistSLAResultsDocument has started", "", -1);
				try{
					// The ini object is freed in finally even when Document.SaveToFile throws. The
					// inner catch then turns that failure into the specific DEF-not-saved message.
					LocalIniFile =  new MyIniFiles.TMyMemIniFile(Path.ChangeExtension(fileName,".def"), false );
					try{
						Document.SaveToFile(LocalIniFile,true);
					}
					finally{
						LocalIniFile.Free();
					}
				}
				catch(Exception e){
					m_pLogger.Log(LogLevel.LogError,"Exception encountered within TSLAPersistencyHelper.PersistSLAResultsDocument(). Throwing TSLAException with the following message: Problem encountered while trying to store the SLA Results document object to the DEF file.", e);
					throw new SLAExceptions.TSLAException(  Borland.Delphi.Units.System.LoadResString(typeof(SLAConstants.Units.SLAConstants), "SLAConstants:SLA_RESULTS_DEF_NOT_SAVED"), e);
				}
				try{
					// The XML goes beside the .def, where DepersistSLAResultsDocument reads it.
					SaveSLAResultsToFileSOAP(Document, Path.ChangeExtension(fileName, ".xml"));
				}
				catch(Exception e){
					// This message separates an XML failure from a .def failure. Note that the
					// .def file has already been written by the time this can happen.
					m_pLogger.Log(LogLevel.LogError,"Exception encountered within TSLAPersistencyHelper.PersistSLAResultsDocument(). Throwing TSLAException with the following message: Problem encountered while trying to store the SLA Results document object to the XML file.", e);
					throw new SLAExceptions.TSLAException(  Borland.Delphi.Units.System.LoadResString(typeof(SLAConstants.Units.SLAConstants), "SLAConstants:SLA_RESULTS_XML_NOT_SAVED"), e);
				}
			    m_pLogger.Log(LogLevel.LogDebug,"TSLAPersistencyHelper.PersistSLAResultsDocument has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError,"Exception encountered within TSLAPersistencyHelper.PersistSLAResultsDocument(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.PersistSLAResultsDocument terminated abnormally.", E);
			}
		}
		
		/// <summary>
		/// The .xml is read first, because deserializing it is what creates the document object.
		/// The .def ini data is then read into that same object. For fileName "res/a.out", it reads
		/// res/a.xml and then res/a.def, the same pair PersistSLAResultsDocument writes.
		/// </summary>
		public object DepersistSLAResultsDocument(System.String fileName)
		{
			MyIniFiles.TMyMemIniFile LocalIniFile;
			SLAResultsData.TSLAResultsDocument Document;
			object result;

			try{
				m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.DepersistSLAResultsDocument has started", "", -1);
				
				Document = LoadSLAResultsFromFileSOAP( Path.ChangeExtension(fileName,".xml"));
				// The ini object is created only after the XML load succeeds. It is freed in
				// finally, whether or not ReadFromFile throws.
				LocalIniFile =  new MyIniFiles.TMyMemIniFile(Path.ChangeExtension(fileName,".def"), false );
				try{
					Document.ReadFromFile(LocalIniFile);
				}
				finally{
					LocalIniFile.Free();
				}
				// The document is returned typed as object, matching the interface. Callers must
				// cast it back to TSLAResultsDocument.
				result = Document;
			    m_pLogger.Log(LogLevel.LogDebug, "TSLAPersistencyHelper.DepersistSLAResultsDocument has ended", "", -1);
				
			}
			catch(System.Exception E){
			    m_pLogger.Log(LogLevel.LogError, "Exception encountered within TSLAPersistencyHelper.DepersistSLAResultsDocument(). Throwing TSLAException.", E);
			    throw new SLAExceptions.TSLAException( "TSLAPersistencyHelper.DepersistSLAResultsDocument terminated abnormally.", E);
			}
			return result;
		}


		#endregion
	}
}
