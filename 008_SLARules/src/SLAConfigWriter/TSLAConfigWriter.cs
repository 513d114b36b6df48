/*
 * Appends the data provider's transaction names to an existing XML file. A provider must be set,
 * through the DataProvider property or SetDataProvider, before InjectSessionTransactions runs. The
 * method loads the file, adds one Tx element per list entry under the root's TxList child, and
 * saves the result back to the same path. Any failure, including a missing provider, is logged and
 * rethrown wrapped in a TSLAException.
 */
using System;
using Borland.Delphi;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using PCLoggerFactory;
using SLADataProviderInf;
using SLAConfigWriterInf;
using SLAExceptions;
using SLAConstants;

namespace SLAConfigWriter
{
    [TUnitName("SLAConfigWriter")]
    public partial class TSLAConfigWriter : ISLAConfigWriter
    {
        /// <summary>
        /// Null until a caller sets it; InjectSessionTransactions refuses to run while it is still
        /// null.
        /// </summary>
        internal ISLADataProvider m_DataProvider = null;
        internal TPCLoggerSingleton m_pLogger;
        [Browsable(false)]
        public ISLADataProvider DataProvider
        {
            get { return (m_DataProvider); }
            set { m_DataProvider = value; }
        }

        public TSLAConfigWriter() : base() 
        {
            // The "Analysis" logger is looked up once here and reused by every call on this
            // instance.
            m_pLogger = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
        }

        public void SetDataProvider(ISLADataProvider dataProvider)
        {
            m_DataProvider = dataProvider;
        }


        public void InjectSessionTransactions(string fileName)
        {
            try
            {
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAConfigWriter.InjectSessionTransactions has started");
                // This TSLAException is thrown inside the try, so the catch below wraps it again
                // as the inner exception of a second TSLAException.
                if (m_DataProvider == null)
                {
	                m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Throwing TSLAException with the following messege: Cannot perform SLA writer operation. The data provider has not been set. Please provide a suitable data provider Internal cause: <m_DataProvider = nil>.");
                    throw new TSLAException(SLAConstants.Units.SLAConstants.SLA_WRITER_DATA_PROVIDER_IS_NOT_AVAILABLE);
                }

	            XmlElement element;
                XmlDocument xmlDocument = new XmlDocument();
                // With no resolver, external resources referenced by the file are not fetched
                // while it loads.
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(fileName);
                XmlNode nodeRoot = xmlDocument.DocumentElement;
                // The indexer returns the first child element named TxList, or null if there is
                // none; AppendChild on null then throws, and the catch wraps it.
                XmlNode nodeTXs = nodeRoot["TxList"];

                // Each entry becomes the text of one Tx element; an empty list leaves the file
                // content unchanged, though it is still saved.
                System.Collections.ArrayList TxList = m_DataProvider.GetTxList();


                int TxCnt;



	            /* Create the new elements that we wish to inkect in the file */
	            for (TxCnt=0; TxCnt <= TxList.Count - 1; TxCnt++)
	            {
                    // New Tx elements go after any already present, so running twice with the list
                    // "Login", "Search" leaves four Tx elements.
                    element = xmlDocument.CreateElement("Tx");
                    element.InnerText = TxList[TxCnt] as string;
                    nodeTXs.AppendChild(element);
	            }
                // The same path is overwritten in place; no copy of the original is kept.
                xmlDocument.Save(fileName);
                
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAConfigWriter.InjectSessionTransactions has started");
                
            }
            catch (Exception e)
            {
                m_pLogger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAConfigWriter.InjectSessionTransactions(). Throwing TSLAException.",e);
                throw new TSLAException("TSLAConfigWriter.InjectSessionTransactions terminated abnormally.", e);
            }
        }

    } //TSLAConfigWriter
}
