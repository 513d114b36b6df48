/*
 * Keeps per-table metadata objects for the main fact tables of one workspace and answers questions
 * about their dimensions. A constructor fills a fixed array either from a metadata INI file named
 * after the workspace file or, when that file is missing or fails to load, by asking the metadata
 * data module for every main fact table name and keeping those that exist in the database. Every
 * later method loops over only the first m_MainFactTableInfoCount slots. SaveToFile writes the
 * same General/TableCount and Table_N sections the file constructor reads back, and clears the
 * save flag that building from the database sets. Dispose frees the table objects and the metadata
 * module.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LogUtils;
using MyIniFiles;
using Lra_Functions.Units;
using database;
using metadata;
using dimension;
using LRTypes;
namespace metadata_info
{
    [TUnitName("metadata_info")]
    public partial class TGalratra_MetadataInfo
    :
        IDisposable
    {
        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public partial class p : TClass
        {
            /// <summary>
            /// Shared metaclass instance; the static class-level methods below take a p as Self and
            /// pass it to TObjectHelper as the class reference.
            /// </summary>
            public static p Instance = new p();
            public p()
            {
                // Binds this metaclass to TGalratra_MetadataInfo, so class-level queries made
                // through it report that type.
                FInstanceTypeHandle = typeof(TGalratra_MetadataInfo).TypeHandle;
            }
        }

        /// <summary>
        /// Fixed storage of 31 slots; only indexes 0 to m_MainFactTableInfoCount - 1 hold live
        /// entries, packed from slot 0.
        /// </summary>
        internal TLra_MainFactTableInfo[] m_MainFactTableInfo = new TLra_MainFactTableInfo[31];
        
        /// <summary>
        /// Only referenced here: Dispose frees the metadata module and table objects but never this
        /// database module, which the caller owns.
        /// </summary>
        internal database.TLra_DatabaseDataModule m_DatabaseDataModule;
        
        internal metadata.TLra_MetadataDataModule m_MetadataModule;
        
        /// <summary>
        /// Number of live entries in m_MainFactTableInfo; every loop in the class uses it as its
        /// bound.
        /// </summary>
        internal int m_MainFactTableInfoCount;
        
        /// <summary>
        /// Stays 0 until SetStartEndTime stores a range.
        /// </summary>
        internal int m_StartTime;
        
        internal int m_EndTime;
        
        /// <summary>
        /// True when the entries came from the database rather than the metadata file, cleared
        /// after SaveToFile succeeds.
        /// </summary>
        internal bool m_bNeedToBeSaved;
        
        /// <summary>
        /// Fallback table name that GetMainFactTableInfoObj uses when a name is not found; both
        /// constructors set it to "Event_Meter".
        /// </summary>
        internal string m_DefFactTableName;
        
        protected internal bool Disposed_;
        /// <summary>
        /// Builds the table list straight from the database, both as the plain constructor and as
        /// the fallback when the metadata file is missing or fails to load.
        /// </summary>
        internal void CreatePrivate(database.TLra_DatabaseDataModule DatabaseDataModule)
        {
            int Index;
            int InnerRealTableCount;
            TLra_MainFactTableInfo CurInnerRealTableInfo;
            
            // Holds the raw names copied out of the temporary string list before it is freed; like
            // the main array it has 31 slots.
            string[] strArr1 = new string[31];
            
            
            m_DatabaseDataModule = DatabaseDataModule;
            // The metadata module is created here and owned by this object; the casts to the
            // AdoNet types assume both modules are those concrete classes.
            m_MetadataModule = new metadata.TLra_MetadataDataModule();
            ((metadata.TLra_AdoNet_MetadataDataModule) (m_MetadataModule)).SetDatabase( (database.TLra_AdoNet_DatabaseDataModule) (DatabaseDataModule));
            
            m_DefFactTableName = "Event_Meter";
            // Lets the VCL application handle pending messages before the metadata query runs.
            Borland.Vcl.Units.Forms.Application.ProcessMessages();
            {
                Borland.Vcl.TStringList MainFactTableNames = new Borland.Vcl.TStringList();try
                {
                    ((metadata.TLra_AdoNet_MetadataDataModule) (m_MetadataModule)).GetAllMainFactTablesNames((Borland.Vcl.TStrings) (MainFactTableNames));
                    // This first count includes tables that may not exist; it is replaced below by
                    // the number actually kept.
                    m_MainFactTableInfoCount = MainFactTableNames.Count;
                    for (int loopVar0 = 0; loopVar0 < MainFactTableNames.Count; loopVar0++)
                    {
                        Index = loopVar0;
                        strArr1[Index] = MainFactTableNames.get_Strings(Index);
                    }
                }
                finally
                {
                    ((Borland.Vcl.TStrings) (MainFactTableNames)).Free();
                }
            }
            // Counts tables that pass the existence check, so kept entries are packed without
            // gaps: names [A, B, C] with B missing give slots [A, C] and a count of 2.
            InnerRealTableCount=0;
            for (int loopVar1 = 0; loopVar1 < (int) (m_MainFactTableInfoCount); loopVar1++)
            {
                Index = loopVar1;
                if (((metadata.TLra_AdoNet_MetadataDataModule) (m_MetadataModule)).CheckIfTableExist(strArr1[Index]))
                {
                    // The third argument false is the same flag AppendEventsParamValues passes for
                    // any table other than MONITOR_METER.
                    CurInnerRealTableInfo = new TLra_MainFactTableInfo(m_MetadataModule, strArr1[Index], false);
                    m_MainFactTableInfo[InnerRealTableCount] = CurInnerRealTableInfo;
                    InnerRealTableCount++;
                }
            }
            
            m_MainFactTableInfoCount = InnerRealTableCount;
            // A list built from the database is not yet in the metadata file, so it is marked for
            // saving.
            m_bNeedToBeSaved = true;
        }
        
        
        /// <summary>
        /// Number of usable entries; valid indexes for GetMainFactTableInfoObj(int) are 0 to this
        /// value minus 1.
        /// </summary>
        [Browsable(false)]
        public int MainFactTableInfoCount
        {
            get
            {
                int Result;
                
                Result = m_MainFactTableInfoCount;
                
                return Result;
            }
        }
        
        [Browsable(false)]
        public metadata.TLra_MetadataDataModule MetadataModule
        {
            get
            {
                metadata.TLra_MetadataDataModule Result;
                
                Result = m_MetadataModule;
                
                return Result;
            }
        }
        
        [Browsable(false)]
        public int StartTime
        {
            get
            {
                int Result;
                
                Result = m_StartTime;
                
                return Result;
            }
        }
        
        [Browsable(false)]
        public int EndTime
        {
            get
            {
                int Result;
                
                Result = m_EndTime;
                
                return Result;
            }
        }
        
        /// <summary>
        /// Callers can set this to force or skip a later SaveToFile.
        /// </summary>
        [Browsable(false)]
        public bool NeedToBeSaved
        {
            get
            {
                bool Result;
                
                Result = m_bNeedToBeSaved;
                
                return Result;
            }
            set
            {
                m_bNeedToBeSaved = value;
            }
        }
        
        [Browsable(false)]
        public string DefFactTableName
        {
            get
            {
                string Result;
                
                Result = m_DefFactTableName;
                
                return Result;
            }
        }
        
        
        public TGalratra_MetadataInfo(database.TLra_DatabaseDataModule DatabaseDataModule)
        {
            CreatePrivate(DatabaseDataModule);
        }
        
        /// <summary>
        /// Loads the table list from the metadata file derived from the workspace name, falling
        /// back to CreatePrivate when the file does not exist or a table section fails to load.
        /// </summary>
        public TGalratra_MetadataInfo(string WSName, database.TLra_DatabaseDataModule DatabaseDataModule)
        {
            m_MainFactTableInfo = new TLra_MainFactTableInfo[31];
            int Index;
            TMyMemIniFile MetadataIni;
            Int64 FileSizeHelper;
            int Index_;
            
            // Index_ records the last slot the load loop reached, so the catch block knows which
            // entries may need freeing; it stays -1 if the loop never runs.
            Index_=-1;
            string MTDFileName = metadata_info.Units.metadata_info.GetMTDFileNameFromWSFileName(WSName);
            m_DefFactTableName = "Event_Meter";
            if (SysUtils.FileExists(MTDFileName))
            {
                TLog.Log(TLog.TLogLevel.Debug, "  reading metadata file...");
                MetadataIni = new TMyMemIniFile(MTDFileName, false);try
                {
                    TLog.Log(TLog.TLogLevel.Debug, "  reading metadata file - end");
                    m_DatabaseDataModule = DatabaseDataModule;
                    m_MetadataModule = new metadata.TLra_MetadataDataModule();
                    ((metadata.TLra_AdoNet_MetadataDataModule) (m_MetadataModule)).SetDatabase( (database.TLra_AdoNet_DatabaseDataModule) (DatabaseDataModule));
                    // A missing TableCount key gives 2, so the loop then tries to read sections
                    // Table_0 and Table_1.
                    m_MainFactTableInfoCount = MetadataIni.ReadInteger("General", "TableCount", 2);
                    try
                    {
                        for (int loopVar2 = 0; loopVar2 < (int) (m_MainFactTableInfoCount); loopVar2++)
                        {
                            Index = loopVar2;
                            Index_=Index;
                            // Section names follow the Table_N pattern that SaveToFile writes,
                            // with N the slot index.
                            m_MainFactTableInfo[Index] = new TLra_MainFactTableInfo(MetadataIni, "Table_" + SysUtils.IntToStr(Index), m_MetadataModule);
                        }
                    }
                    catch (Exception)
                    {
                        // Frees every slot up to and including the one that threw, skipping nulls,
                        // before CreatePrivate refills the array from slot 0.
                        for (int loopVar3 = 0; loopVar3 <= (int) (Index_); loopVar3++)
                        {
                            Index = loopVar3;
                            if (m_MainFactTableInfo[Index] != null)
                            {
                                m_MainFactTableInfo[Index].Free();
                            }
                        }
                        this.CreatePrivate(DatabaseDataModule);
                        TLog.Log(TLog.TLogLevel.Debug, " Create MetadataInfo - 4.1");
                    }
                    // Runs after the try and after the catch: loading TableCount 3 ends with
                    // Index_ at 2 and gives false, while a TableCount of 0 leaves Index_ at -1 and
                    // gives true.
                    m_bNeedToBeSaved = (Index_) <= (-1);
                }
                finally
                {
                    
                    // The INI object is freed whether loading succeeded or not, and before the
                    // file size is read.
                    MetadataIni.Free();MetadataIni = null;
                    FileInfo fileInfo = new FileInfo(MTDFileName);
                    FileSizeHelper = fileInfo.Length;
                    // For files over 10,000,000 bytes a full garbage collection is forced, so the
                    // memory that held the large in-memory copy of the file can be reclaimed at
                    // once.
                    if (FileSizeHelper>10000000)
                    {
                        GC.Collect();
                        TLog.Log(TLog.TLogLevel.Debug, "   after GC");
                    }
                }
            }
            else
            {
                TLog.Log(TLog.TLogLevel.Debug, " Create MetadataInfo - a");
                CreatePrivate(DatabaseDataModule);
                TLog.Log(TLog.TLogLevel.Debug, " Create MetadataInfo - a.1");
            }
        }

        /// <summary>
        /// Frees the first m_MainFactTableInfoCount entries and the metadata module; the Disposed_
        /// flag makes any repeat call do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            int Index;
            if (!Disposed_)
            {
                for (int loopVar4 = 0; loopVar4 < (int) (m_MainFactTableInfoCount); loopVar4++)
                {
                    Index = loopVar4;
                    m_MainFactTableInfo[Index].Free();
                }
                ((metadata.TLra_AdoNet_MetadataDataModule) (m_MetadataModule)).Free();
                Disposed_=true;
            }
        }

        
        /// <summary>
        /// Matches names without regard to case; when no entry matches, it retries once with the
        /// default table name, and that retry cannot recurse again because its name equals the
        /// default. It returns null only when the default table is also absent.
        /// </summary>
        public TLra_MainFactTableInfo GetMainFactTableInfoObj(string MainFactTableName)
        {
            TLra_MainFactTableInfo Result;
            int Index;
            
            Result = null;
            for (int loopVar6 = 0; loopVar6 < (int) (m_MainFactTableInfoCount); loopVar6++)
            {
                Index = loopVar6;
                if (SysUtils.UpperCase(m_MainFactTableInfo[Index].MainFactTableName) == SysUtils.UpperCase(MainFactTableName))
                {
                    Result = m_MainFactTableInfo[Index];
                    return Result;
                }
            }
            // Example: "foo" is not found, so "Event_Meter" is looked up; if that fails too, the
            // name equals the default and null is returned.
            if ((Result == null) && (SysUtils.UpperCase(MainFactTableName) != SysUtils.UpperCase(m_DefFactTableName)))
            {
                Result = GetMainFactTableInfoObj(m_DefFactTableName);
            }
            
            return Result;
        }
        
        /// <summary>
        /// Reads the array directly with no check against MainFactTableInfoCount; slots past the
        /// live count hold null or stale references.
        /// </summary>
        public TLra_MainFactTableInfo GetMainFactTableInfoObj(int index)
        {
            TLra_MainFactTableInfo Result;
            
            Result = m_MainFactTableInfo[index];
            
            return Result;
        }
        
        /// <summary>
        /// Stores the requested range, then asks each table to apply it; if any table returns
        /// false, the stored range is replaced by the range of the elapsed-time dimension. The ref
        /// parameters themselves are not written back.
        /// </summary>
        public void SetStartEndTime(ref int StartTime, ref int EndTime)
        {
            int ValuesChanged;
            int Index;
            TLra_MainFactTableInfo MyMainFactTableInfoObj;
            TLra_ContinuousDimension ElapsedTimeDimension;
            string ElapsedTimeDimName = null;
            string MainFactTableName = null;
            LRTypes.TRangePair ElapsedTimePair = default(LRTypes.TRangePair);
            
            ValuesChanged=1;
            m_StartTime = StartTime;
            m_EndTime = EndTime;
            for (int loopVar7 = 0; loopVar7 < (int) (m_MainFactTableInfoCount); loopVar7++)
            {
                Index = loopVar7;
                // Once one table returns false, ValuesChanged becomes 0 and the short-circuit
                // stops the calls: with tables A, B and C, if B returns false then C is never
                // asked.
                if (((((ValuesChanged)!=0 && (m_MainFactTableInfo[Index].SetStartEndTime(StartTime, EndTime)))) ? 1 : 0) != 0)
                {
                    ValuesChanged=1;
                }
                else
                {
                    ValuesChanged=0;
                }
            }
            // With no tables, or when every table accepted the range, the caller's values stay
            // stored.
            if (ValuesChanged==0)
            {
                ((metadata.TLra_AdoNet_MetadataDataModule) (m_MetadataModule)).GetElapsedTimeDimension( ref MainFactTableName,  ref ElapsedTimeDimName);
                MyMainFactTableInfoObj = this.GetMainFactTableInfoObj(MainFactTableName);
                ElapsedTimeDimension = ((TLra_ContinuousDimension) (MyMainFactTableInfoObj.GetDimensionObj(ElapsedTimeDimName)));
                // Value 0 of the continuous dimension holds the overall min and max, which become
                // the stored start and end times.
                ElapsedTimeDimension.GetDimensionValue(0,  ref ElapsedTimePair);
                m_StartTime = (int) (ElapsedTimePair.min);
                m_EndTime = (int) (ElapsedTimePair.max);
            }
        }
        
        /// <summary>
        /// Passes the event data to every table that has a "Value" dimension, then fills the
        /// "Father ID" dimension of the Event_meter table either from the event data IDs or, when
        /// EventData is null, from the database.
        /// </summary>
        public void SetEventParamValues(dimension.TLra_RCDimensionData EventData)
        {
            int Index;
            TLra_MainFactTableInfo MyMainFactTableInfoObj;
            TLra_Dimension myDimension;
            
            for (int loopVar9 = 0; loopVar9 < (int) (m_MainFactTableInfoCount); loopVar9++)
            {
                Index = loopVar9;
                myDimension = m_MainFactTableInfo[Index].GetDimensionObj("Value");
                if ((myDimension != null))
                {
                    m_MainFactTableInfo[Index].SetEventParamValues(EventData);
                }
            }
            // The lookup ignores case, so "Event_meter" matches the default "Event_Meter" entry.
            MyMainFactTableInfoObj = this.GetMainFactTableInfoObj("Event_meter");
            myDimension = MyMainFactTableInfoObj.GetDimensionObj("Father ID");
            if ((myDimension != null))
            {
                if ((EventData != null))
                {
                    EventData.FillDiscValuesWithIDs( ref myDimension);
                }
                else
                {
                    // With no event data, the dimension reloads its values from its own dimension
                    // table.
                    myDimension.FillDataFromDatabase(myDimension.DimensionTableName, "", true);
                }
            }
        }
        
        /// <summary>
        /// Rebuilds from the database each table whose AppendEventsParamValues returns false, then
        /// reapplies the time range and a fresh value load to the rebuilt entry.
        /// </summary>
        public void AppendEventsParamValues(dimension.TLra_RCDimensionData EventData, int StartTime, int EndTime)
        {
            int Index;
            bool myDimensionAdded;
            TLra_Dimension myDimension;
            
            for (int loopVar10 = 0; loopVar10 < (int) (m_MainFactTableInfoCount); loopVar10++)
            {
                Index = loopVar10;
                if (((((!m_MainFactTableInfo[Index].AppendEventsParamValues(EventData))) ? 1 : 0)) != 0)
                {
                    string FactTableName = m_MainFactTableInfo[Index].MainFactTableName;
                    // MONITOR_METER is rebuilt with the third constructor argument set to true and
                    // is the only table that skips the time range below.
                    if ((Lra_Functions.Units.Lra_Functions.StrEqualUC(FactTableName, "MONITOR_METER")==true))
                    {
                        myDimensionAdded=true;
                    }
                    else
                    {
                        myDimensionAdded=false;
                    }
                    // The old entry is freed before its slot is overwritten, so the array keeps
                    // exactly one object per slot.
                    m_MainFactTableInfo[Index].Free();
                    m_MainFactTableInfo[Index] = new TLra_MainFactTableInfo(m_MetadataModule, FactTableName, myDimensionAdded);
                    if (((((!myDimensionAdded)) ? 1 : 0)) != 0)
                    {
                        m_MainFactTableInfo[Index].SetStartEndTime(StartTime, EndTime);
                    }
                    myDimension = m_MainFactTableInfo[Index].GetDimensionObj("Value");
                    if ((myDimension != null))
                    {
                        // Passing null makes the rebuilt table load its event parameter values
                        // without external event data.
                        m_MainFactTableInfo[Index].SetEventParamValues(null);
                    }
                }
            }
        }
        
        /// <summary>
        /// Writes TableCount and one Table_N section per live entry to the metadata file derived
        /// from the workspace name, the same layout the file constructor reads.
        /// </summary>
        public void SaveToFile(string WSName)
        {
            int Index;
            TMyMemIniFile WSIni;
            
            string MTDFileName = metadata_info.Units.metadata_info.GetMTDFileNameFromWSFileName(WSName);
            WSIni = new TMyMemIniFile(MTDFileName, false);
            try
            {
                WSIni.WriteInteger("General", "TableCount", m_MainFactTableInfoCount);
                for (int loopVar11 = 0; loopVar11 < (int) (m_MainFactTableInfoCount); loopVar11++)
                {
                    Index = loopVar11;
                    m_MainFactTableInfo[Index].SaveToFile(WSIni, "Table_" + SysUtils.IntToStr(Index));
                }
            }
            finally
            {
                // UpdateFile runs in the finally block, so whatever was written reaches disk even
                // if a table's SaveToFile throws; the save flag is cleared only when no exception
                // occurred.
                WSIni.UpdateFile();
                WSIni.Free();
            }
            m_bNeedToBeSaved = false;
        }
        
        /// <summary>
        /// Looks for an exact, case-sensitive match of EventType among the values of a discrete
        /// dimension in each table, returning true on the first hit.
        /// </summary>
        public bool CheckIfDataExistForEvent(string EventType, [DefaultParameterValue("")] string EventTypeDim)
        {
            bool Result;
            string CurEventType=string.Empty;
            int Index;
            int Index_;
            TLra_DiscreteDimension myDimension;
            
            
            // Checked once before the loop because EventTypeDim is overwritten inside it; this way
            // each table gets its own default name instead of keeping the first table's.
            bool Col1=string.IsNullOrEmpty(EventTypeDim);
            Result = false;
            for (int loopVar12 = 0; loopVar12 < (int) (m_MainFactTableInfoCount); loopVar12++)
            {
                Index = loopVar12;
                if (Col1)
                {
                    EventTypeDim = GetDefaultEventTypeDimName(m_MainFactTableInfo[Index]);
                }
                // The cast assumes the named dimension is discrete; tables without it are skipped.
                myDimension = (TLra_DiscreteDimension) (m_MainFactTableInfo[Index].GetDimensionObj(EventTypeDim));
                if ((myDimension != null))
                {
                    for (int loopVar13 = 0; loopVar13 < (int) (myDimension.DimensionValuesCount); loopVar13++)
                    {
                        Index_ = loopVar13;
                        myDimension.GetDimensionValue(Index_,  ref CurEventType);
                        if (CurEventType == EventType)
                        {
                            return true;
                        }
                    }
                }
            }
            Result = false;
            
            return Result;
        }
        
        /// <summary>
        /// Splits EventName on commas and returns true as soon as one name passes
        /// CheckIfDataExistForEventOne; an empty list gives false.
        /// </summary>
        public bool CheckIfDataExistForEventEx(string EventType, string EventName)
        {
            bool Result;
            bool TempResult;
            Borland.Vcl.TStringList EventNameList;
            int i;
            
            EventNameList = new Borland.Vcl.TStringList();
            TempResult = false;
            Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(EventName, EventNameList, false);
            for (int loopVar14 = 0; loopVar14 < (int) (EventNameList.Count); loopVar14++)
            {
                i = loopVar14;
                TempResult = this.CheckIfDataExistForEventOne(EventType, EventNameList.get_Strings(i));
                if ((TempResult==true))
                {
                    break;
                }
            }
            EventNameList.Free();
            Result = TempResult;
            
            return Result;
        }
        
        /// <summary>
        /// Decides whether workspace data exists for one event, using three different tests: a
        /// score for breakdown events, a dimension range for "*DimName=" names, and a name match in
        /// Event_meter otherwise.
        /// </summary>
        public bool CheckIfDataExistForEventOne(string EventType, string EventName)
        {
            bool Result;
            
            string CurEventName=string.Empty;
            LRTypes.TRangePair Pair = default(LRTypes.TRangePair);
            TLra_Dimension BreakDownDim;
            TLra_MainFactTableInfo MainFactTableInfo;
            TLra_Dimension myDimension;
            
            Result = false;
            // Breakdown data counts as present when at least two of three tests pass: Event Name
            // has values, First Buffer max > 0, Size max > 0. Example: names present and Size max
            // 5 but First Buffer max 0 gives 2, so true.
            if (EventType == "BreakDown")
            {
                MainFactTableInfo = this.GetMainFactTableInfoObj("BREAKDOWN_METER");
                int SubResult = 0;
                myDimension = MainFactTableInfo.GetDimensionObj("Event Name");
                if (myDimension != null && myDimension.DimensionValuesCount>0)
                {
                    SubResult += 1;
                }
                BreakDownDim = MainFactTableInfo.GetDimensionObj("First Buffer");
                if ((BreakDownDim != null))
                {
                    BreakDownDim.GetDimensionValue(0,  ref Pair);
                    if (Pair.max>0)
                    {
                        SubResult += 1;
                    }
                }
                BreakDownDim = MainFactTableInfo.GetDimensionObj("Size");
                if ((BreakDownDim != null))
                {
                    BreakDownDim.GetDimensionValue(0,  ref Pair);
                    if (Pair.max>0)
                    {
                        SubResult += 1;
                    }
                }
                if (SubResult > 1)
                {
                    Result = true;
                }
            }
            else
            {
                // A non-empty event type must first be found in the default event type dimension,
                // otherwise the result is false at once.
                if (!string.IsNullOrEmpty(EventType))
                {
                    if ((CheckIfDataExistForEvent(EventType, "")==false))
                    {
                        return Result;
                    }
                }
                
                // An empty EventName, with the type check passed, counts as data existing.
                if (!string.IsNullOrEmpty(EventName))
                {
                    if (StrUtils.AnsiStartsStr("*DimName=", EventName))
                    {
                        string DimName;
                        string FactTableName;
                        Borland.Vcl.TStringList PairSL = new Borland.Vcl.TStringList();
                        try
                        {
                            PairSL.Delimiter = ';';
                            // "*DimName=" is 9 characters, so the rest must be "Table;Dim", which
                            // the split below needs to give exactly 2 parts.
                            PairSL.DelimitedText = StrUtils.RightStr(EventName, (EventName == null ? 0 : EventName.Length) - 9);
                            if ((PairSL.Count!=2))
                            {
                                return Result;
                            }
                            FactTableName = PairSL.get_Strings(0);
                            DimName = PairSL.get_Strings(1);
                            // Unknown table names fall back to the default table, so null comes
                            // back only when that table is also absent.
                            MainFactTableInfo = this.GetMainFactTableInfoObj(FactTableName);
                            if ((MainFactTableInfo == null))
                            {
                                return Result;
                            }
                            myDimension = MainFactTableInfo.GetDimensionObj(DimName);
                            if (((myDimension == null)) || !((myDimension is TLra_ContinuousDimension)))
                            {
                                return Result;
                            }
                            if ((myDimension.DimensionValuesCount == 0))
                            {
                                return Result;
                            }
                            // A single value is read as a range and counts when its max is at
                            // least 0; more than one value counts at once.
                            if ((myDimension.DimensionValuesCount == 1))
                            {
                                (myDimension as TLra_ContinuousDimension).GetDimensionValue(0,  ref Pair);
                                Result = Pair.max>=0;
                            }
                            else
                            {
                                Result=true;
                            }
                        }
                        finally
                        {
                            PairSL.Free();
                        }
                    }
                    else
                    {
                        MainFactTableInfo = this.GetMainFactTableInfoObj("Event_meter");
                        myDimension = MainFactTableInfo.GetDimensionObj("Event Name");
                        if ((myDimension != null))
                        {
                            // A trailing '*' makes this a prefix search: "Login*" becomes "Login"
                            // and is checked against each Event Name value with StrHead.
                            if ((EventName[((EventName == null ? 0 : EventName.Length))-1]=='*'))
                            {
                                EventName=EventName.Substring(0, EventName.Length - 1);
                                for (int loopVar15 = 0; loopVar15 < (int) (myDimension.DimensionValuesCount); loopVar15++)
                                {
                                    int Index_ = loopVar15;
                                    myDimension.GetDimensionValue(Index_,  ref CurEventName);
                                    
                                    if ((Lra_Functions.Units.Lra_Functions.StrHead(CurEventName, EventName)==true))
                                    {
                                        Result=true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Without a star the name must match a value exactly, with case.
                                for (int loopVar16 = 0; loopVar16 < (int) (myDimension.DimensionValuesCount); loopVar16++)
                                {
                                    int Index_= loopVar16;
                                    myDimension.GetDimensionValue(Index_,  ref CurEventName);
                                    
                                    if (CurEventName == EventName)
                                    {
                                        Result=true;
                                        break;
                                    }
                                }
                            }
                            
                        }
                    }
                    
                }
                else
                {
                    Result = true;
                    
                }
                
            }
            
            return Result;
        }
        
        /// <summary>
        /// Reports cross mode when the "Result Name" dimension of the default table holds more than
        /// one value once reloaded from the database.
        /// </summary>
        public bool CheckIfInCrossMode()
        {
            bool Result;
            
            TLra_MainFactTableInfo MainFactTableInfo;
            TLra_Dimension myDimension;
            
            Result = false;
            MainFactTableInfo = this.GetMainFactTableInfoObj(m_DefFactTableName);
            if ((MainFactTableInfo != null))
            {
                myDimension = MainFactTableInfo.GetDimensionObj("Result Name");
                if ((myDimension != null))
                {
                    // Works on a temporary discrete copy, filled from the default table and freed
                    // afterwards, so the stored dimension is left unchanged.
                    TLra_DiscreteDimension myDim = new TLra_DiscreteDimension(myDimension, false);
                    myDim.FillDataFromDatabase(m_DefFactTableName, "", false);
                    Result = myDim.DimensionValuesCount>1;
                    myDim.Free();
                }
            }
            
            return Result;
        }
        
        /// <summary>
        /// Exact, case-sensitive test: only "URL_meter" gives "URL Type"; every other table name,
        /// including "URL_METER", gives "Event Type".
        /// </summary>
        public string GetDefaultEventTypeDimName(TLra_MainFactTableInfo MainFactTableInfo)
        {
            string Result;
            
            if (MainFactTableInfo.MainFactTableName == "URL_meter")
            {
                Result = "URL Type";
            }
            else
            {
                Result = "Event Type";
            }
            
            
            return Result;
        }
        
        /// <summary>
        /// Delegates to TObjectHelper, and the class-level methods below do the same, passing the p
        /// metaclass as the class reference.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return:TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        [TMethod(4u)]
        public static string ClassName(TGalratra_MetadataInfo.p Self)
        {
            return TObjectHelper.ClassName((TClass) Self);
        }
        
        [TMethod(4u)]
        public static bool ClassNameIs(TGalratra_MetadataInfo.p Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs((TClass) Self, Name);
        }
        
        [TMethod(4u)]
        [return:TAliasType(typeof(TClass))]
        public static TClass ClassParent(TGalratra_MetadataInfo.p Self)
        {
            return TObjectHelper.ClassParent((TClass) Self);
        }
        
        [TMethod(4u)]
        public static Type ClassInfo(TGalratra_MetadataInfo.p Self)
        {
            return TObjectHelper.ClassInfo((TClass) Self);
        }
        
        [TMethod(4u)]
        public static bool InheritsFrom(TGalratra_MetadataInfo.p Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom((TClass) Self, AClass);
        }
        
        [TMethod(4u)]
        public static MemberInfo MethodAddress(TGalratra_MetadataInfo.p Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress((TClass) Self, AName);
        }
        
        [TMethod(4u)]
        public static string MethodName(TGalratra_MetadataInfo.p Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName((TClass) Self, ACode);
        }
        
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
