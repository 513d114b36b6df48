/*
 * Holds SLA results on top of TLra_Document: a title, user notes, the tracking period and the rule
 * collection. It saves the title and notes to an ini file and reads them back in the same layout,
 * with a note count under BasicInfo and one key per note under Notes. It also builds a filter
 * description from the first result object of the global session manager. Every public method logs
 * its start and end through the Logger property and rethrows any exception wrapped in a
 * TSLAException.
 */
using System;
using Borland.Delphi;
using System.Collections;
using PCLoggerFactory;
using LraChart;
using MyIniFiles;
using System.ComponentModel;
using filterdata;
using SLAConstants;
using SLAExceptions;
using Borland.Vcl;
using Borland.Vcl.Units;


namespace SLAResultsData
{
    [Serializable()]
    [TUnitName("SLAResultsData")]
    public class TSLAResultsDocument : TLra_Document
    {
        /// <summary>
        /// Supplied from outside through SLARulesInfoCollection and may stay null, which
        /// GetNumberOfDefinedSLARules counts as zero rules.
        /// </summary>
        internal ArrayList m_SLARulesInfoCollection;
        /// <summary>
        /// Only stored and returned through TrackingPeriod; nothing else in this class reads it.
        /// </summary>
        internal int m_TrackingPeriod;

        protected internal TPCLoggerSingleton GetLogger()
        {
            // The singleton is looked up on every call, and the Logger property calls this method
            // on each access.
            TPCLoggerSingleton Result = TPCLoggerSingleton.GetInstance(PCLoggerFactory.TPCLoggerSingleton.MetaClass.Instance, "Analysis");
            return Result;
        }

        public TSLAResultsDocument() 
        {
            // ReadFromFile falls back to this same constant when the ini has no title, so a fresh
            // document and a title-less file look alike.
            m_Title = SLAConstants.Units.SLAConstants.SLA_RESULTS_TITLE;
        }

        public override void SaveToFile(TMyMemIniFile IniFile, bool UseIds)
        {
	        int i;

            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.SaveToFile has started");
	            // The base class writes its own data first; the title and notes are then added to
	            // the same ini object.
	            base.SaveToFile(IniFile,UseIds);
	            IniFile.WriteString("BasicInfo","Title",ChartTitle);
	            // With no notes, no count key is written at all, and ReadFromFile then reads the
	            // count as zero.
	            if(m_UserMemo != null && m_UserMemo.Count > 0)
	            {
                    // For three notes this writes Notes=3 under BasicInfo and keys Notes0, Notes1
                    // and Notes2 under Notes.
                    IniFile.WriteInteger("BasicInfo", "Notes", m_UserMemo.Count);
		            for(i=0; i <= m_UserMemo.Count - 1; i++)
			            IniFile.WriteString("Notes", "Notes" + SysUtils.IntToStr(i), m_UserMemo[i]);
	            }

	            // UpdateFile is called only after all writes, including the base class's, so
	            // everything goes out together.
	            IniFile.UpdateFile();

                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.SaveToFile has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsDocument.SaveToFile(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsDocument.SaveToFile terminated abnormally.", e);
            }
        }


        public void  ReadFromFile(TMyMemIniFile IniFile)
        {
	        int i, MaxLoopCount;
            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.ReadFromFile has started");
	            ChartTitle = IniFile.ReadString("BasicInfo", "Title", SLAConstants.Units.SLAConstants.SLA_RESULTS_TITLE);
	            // A missing count reads as 0, and the loop below then does not run.
	            MaxLoopCount = IniFile.ReadInteger("BasicInfo", "Notes", 0);
	            for(i = 0; i <= MaxLoopCount-1; i++)
	            {
                    // The list is replaced only when at least one note exists, so with a zero
                    // count any notes already in memory are kept.
                    if (i == 0)
			            m_UserMemo = new TStringList();
                    // A missing NotesN key yields an empty string, so later notes keep their
                    // positions.
                    m_UserMemo.Add(IniFile.ReadString("Notes", "Notes" + SysUtils.IntToStr(i), ""));
	            }

                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.ReadFromFile has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsDocument.ReadFromFile(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsDocument.ReadFromFile terminated abnormally.", e);
            }
        }


        [Browsable(false)]
        public int TrackingPeriod
        {
            get { return m_TrackingPeriod; }
            set { m_TrackingPeriod = value; }
        }

        [Browsable(false)]
        public ArrayList SLARulesInfoCollection
        {
            get { return m_SLARulesInfoCollection; }
            set { m_SLARulesInfoCollection = value; }
        }

        [Browsable(false)]
        public TPCLoggerSingleton Logger
        {
            // Resolved through GetLogger on every access rather than cached.
            get
            {
                TPCLoggerSingleton Result = GetLogger();
                return Result;
            }
        } 


        public String GetFilterDescription() 
        {

            String Result = null;
            TLra_FilterData LFilterData = null;

            try 
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.GetFilterDescription has started");

                // Starting from an empty string means both early returns below hand back an empty
                // description.
                Result = SysUtils.EmptyStr;
                // If FirstResultObj returns null, reading SLASupervisor throws, and the catch
                // wraps that in a TSLAException.
                LraResult.TLra_Result LLraResult = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.FirstResultObj();
                
               SLASupervisorInf.TSLaSupervisorAbstract LTSLaSupervisorAbstract = LLraResult.SLASupervisor;
               // Having no supervisor is logged as information rather than an error, and the empty
               // description is returned.
               if (LTSLaSupervisorAbstract == null)
               {   
                    Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.GetFilterDescription: No active SLA Supervisor detected in the first result object. The resulting filter description is empty string.");
                    return Result;
               }
               // The as cast also yields null for a filter of any other type, which then takes the
               // empty-description branch.
               LFilterData = LTSLaSupervisorAbstract.GetActiveFilter() as TLra_FilterData;

                if (LFilterData ==null)
                {
                    Logger.Log(RCW_PCLogger.LogLevel.LogError, "TSLAResultsDocument.GetFilterDescription: The ActiveFilter is set to nil. Returning empty filter description.");
                    Result = SysUtils.EmptyStr;
                    return Result;
                }
                // For a filter with no dimensions MaxCnt is -1, so the loop is skipped.
                int MaxCnt = LFilterData.GetDimensionObjCount()-1;
                for (int i = 0; i <= MaxCnt; i++)
	            {
		            // Dimensions without a metadata module borrow the one from the result's
		            // metadata handle before the filter text is built; dimensions that already
		            // have one are left alone.
		            if(LFilterData.GetDimensionObj(i).MetadataModule == null)
                        LFilterData.GetDimensionObj(i).MetadataModule = LLraResult.GetMetadataHandle().MetadataModule;
	            }

	            // The cast assumes the result's global metadata is a TGalratra_DimensionMetaDataInfo;
	            // any other type throws and is rethrown as TSLAException.
	            Result = LFilterData.GetFilterListAsString(new TStringList(), ((graphmetadatainfo.TGalratra_DimensionMetaDataInfo)LLraResult.GlobalMetadata).DimeFunc);
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.GetFilterDescription has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsDocument.GetFilterDescription(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsDocument.GetFilterDescription terminated abnormally.", e);
            }

            return Result;
        }


        public int GetNumberOfDefinedSLARules() 
        {

            int Result = 0;

            try
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.GetNumberOfDefinedSLARules has started");

                // A collection that was never set counts as zero rules instead of throwing.
                if (m_SLARulesInfoCollection != null)
                    Result = m_SLARulesInfoCollection.Count;
                else
                    Result = 0;

                Logger.Log(RCW_PCLogger.LogLevel.LogInfo, "TSLAResultsDocument.GetNumberOfDefinedSLARules has ended");
            }
            catch (Exception e)
            {
                Logger.Log(RCW_PCLogger.LogLevel.LogError, "Exception encountered within TSLAResultsDocument.GetNumberOfDefinedSLARules(). Throwing TSLAException.", e);
                throw new TSLAException("TSLAResultsDocument.GetNumberOfDefinedSLARules terminated abnormally.", e);
            }

            return Result;
        }
        public override string GetDescription()
        {
            return(SLAConstants.Units.SLAConstants.SLA_RESULTS_DESCRIPTION);
        }

    };//TSLAResultsDocument

}
