/*
 * Reads the settings for one version conversion from an INI file and converts text dimension
 * columns of fact tables into integer ids. TConvertsionTemplate fills three SQL lists from
 * sections keyed by database type, and reads version numbers and conversion flags from the General
 * section. On TLra_ConvertDimToIds, ConvertDimToIdsDim is called once per column. Each call builds
 * a lookup table that gives every distinct text value a sequential id, and queues the column's
 * record in m_DimToIds. ApplyConvertDimToIdsDim then rebuilds each queued source table once,
 * replacing the text columns with ids joined from the lookup tables, and clears the queue.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.ComponentModel;
using System.Data.Common;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Delphi;
using LraUpdateVer.Units;
using Analysis.ApiDL;
using database;
using metadata;
using TextFileTable;


namespace LraUpdateVer
{
    #region TConvertsionTemplate

    [TUnitName("LraUpdateVer")]
    public class TConvertsionTemplate : MarshalByRefObject, IDisposable
    {
        /// <summary>
        /// Makes Dispose free the three SQL lists only on its first call.
        /// </summary>
        private bool Disposed_;
        internal bool m_bUpdateMetaDataTable;
        internal bool m_bDeleteSQLsCache;
        internal int m_UpdateSummaryFileMode;
        internal bool m_bDeleteMTDFile;
        /// <summary>
        /// Both versions default to 10, in the constructor and in ReadFromFile when the key is
        /// absent.
        /// </summary>
        internal int m_FVersion;
        internal int m_TVersion;
        /// <summary>
        /// The three lists are filled by ReadFromFile from sections whose names end in the database
        /// type number.
        /// </summary>
        public TStrings m_AlterSQLs;
        public TStrings m_CreateSQLs;
        public TStrings m_UpdateSQLs;

        internal int m_ConvertFrom;
        internal bool m_bUpdateGraphsDef;
        internal bool m_bForTemplate;
        internal bool m_bConvertJapaneseSession;
        /// <summary>
        /// Its two flags are read only when m_bUpdateGraphsDef is true; otherwise they are left as
        /// they were.
        /// </summary>
        internal TUpdateGraphsDef_RemoveGraphTable m_GraphDefFileConvInfo;
        /// <summary>
        /// The constructor sets asClone, but ReadFromFile falls back to asNone when the ConvPolicy
        /// key is missing, so a loaded file without that key changes the policy.
        /// </summary>
        internal LRTypes.TConvertPolicy m_ConvertPolicy;
        #region Getters & Setters

        /// <summary>
        /// True once the list holds at least one line; exposed through HasAlterSQLs.
        /// </summary>
        internal bool GetHasAlterSQLs()
        {
            bool result;
            result = (m_AlterSQLs.Count > 0);
            return result;
        }


        internal bool GetHasCreateSQLs()
        {
            bool result;
            result = (m_CreateSQLs.Count > 0);
            return result;
        }


        internal bool GetHasUpdateSQLs()
        {
            bool result;
            result = (m_UpdateSQLs.Count > 0);
            return result;
        }


        #endregion


        public TConvertsionTemplate()
        {
            m_AlterSQLs = new TStringList();
            m_CreateSQLs = new TStringList();
            m_UpdateSQLs = new TStringList();
            m_bUpdateMetaDataTable = false;
            m_bDeleteSQLsCache = true;
            m_UpdateSummaryFileMode = 0;
            m_bDeleteMTDFile = false;
            m_ConvertPolicy = LRTypes.TConvertPolicy.asClone;
            m_FVersion = 10;
            m_TVersion = 10;
        }


        public virtual void Dispose()
        {
            if(!Disposed_)
            {
                m_AlterSQLs.Free();
                m_CreateSQLs.Free();
                m_UpdateSQLs.Free();
                Disposed_ = true;
            }
        }


        /// <summary>
        /// Section names are the list name followed by the type number, so iDBType 2 reads
        /// AlterSQLs2, CreateSQLs2 and UpdateSQLs2. Keys missing from General take the defaults
        /// shown, and most of those match the constructor's defaults.
        /// </summary>
        public void ReadFromFile(string sFileName, int iDBType)
        {
            MyIniFiles.TMyMemIniFile pIni;

            int policy_int;
            string sDBType = SysUtils.IntToStr(iDBType);
            // Assigned before the try so that the finally block refers to a definitely assigned
            // variable.
            pIni = null;
            try
            {
                pIni = new MyIniFiles.TMyMemIniFile(sFileName, false);
                pIni.ReadSectionValues("AlterSQLs" + sDBType, m_AlterSQLs);
                pIni.ReadSectionValues("CreateSQLs" + sDBType, m_CreateSQLs);
                pIni.ReadSectionValues("UpdateSQLs" + sDBType, m_UpdateSQLs);

                m_FVersion = pIni.ReadInteger("General", "FVersion", 10);
                m_TVersion = pIni.ReadInteger("General", "TVersion", 10);
                policy_int = pIni.ReadInteger("General", "ConvPolicy", (Int32)LRTypes.TConvertPolicy.asNone);
                // Casting through Byte keeps only the low eight bits of the stored integer, so 257
                // would become enum value 1.
                m_ConvertPolicy = (LRTypes.TConvertPolicy)(Byte)policy_int;
                m_bUpdateMetaDataTable = pIni.ReadBool("General", "UpdateMTDTable", false);
                m_bDeleteSQLsCache = pIni.ReadBool("General", "DeleteSQLsCache", true);
                m_UpdateSummaryFileMode = pIni.ReadInteger("General", "UpdateSummaryFile", 0);
                m_bDeleteMTDFile = pIni.ReadBool("General", "DeleteMTDFile", false);
                m_bUpdateGraphsDef = pIni.ReadBool("General", "UpdateGraphsDef", false);
                m_bForTemplate = pIni.ReadBool("General", "RelevantToTemplate", false);
                m_bConvertJapaneseSession = pIni.ReadBool("General", "ConvertJapaneseHalfWidthSession", false);

                // GraphDefs keys are ignored unless UpdateGraphsDef is true in General.
                if(m_bUpdateGraphsDef)
                {
                    m_GraphDefFileConvInfo.bUpdateDimentions = pIni.ReadBool("GraphDefs", "UpdateDimentions", false);
                    m_GraphDefFileConvInfo.bRemoveGraphTable = pIni.ReadBool("GraphDefs", "RemoveGraphTable", false);
                }
            }
            finally
            {
                pIni.Free();
            }
        }


        #region	PROPERTIES

        /// <summary>
        /// Hidden from the designer's property grid; the value is computed from the list, never
        /// stored.
        /// </summary>
        [Browsable(false)]
        public bool HasAlterSQLs
        {
            get
            {
                bool result;
                result = GetHasAlterSQLs();
                return result;
            }
        }

        [Browsable(false)]
        public bool HasCreateSQLs
        {
            get
            {
                bool result;
                result = GetHasCreateSQLs();
                return result;
            }
        }


        [Browsable(false)]
        public bool HasUpdateSQLs
        {
            get
            {
                bool result;
                result = GetHasUpdateSQLs();
                return result;
            }
        }

        #endregion

    }

    #endregion





    #region TLra_ConvertDimToIds

    [TUnitName("LraUpdateVer")]
    public class TLra_ConvertDimToIds : TLra_ConvertHelper
    {
        /// <summary>
        /// Wraps a name in brackets and doubles any closing bracket, so a]b becomes [a]]b]; null
        /// becomes an empty [] name.
        /// </summary>
        private static string QuoteName(string sName)
        {
            return "[" + (sName ?? "").Replace("]", "]]") + "]";
        }


        /// <summary>
        /// Does nothing when the target lookup table already exists. In that case the record is not
        /// queued either, so ApplyConvertDimToIdsDim will not rewrite that column.
        /// </summary>
        public void ConvertDimToIdsDim(TConvertDimToIdsRec ConvertDimToIds)
        {
            DbReaderHelper Query;
            TLra_TextFileTable Dest;
            GeneralClasses.TMapStrToInd DimMap;
            int iNewDimId;

            TLra_ConvertVersion Converter = m_Converter;

            if(!((metadata.TLra_AdoNet_MetadataDataModule)Converter.m_MetadataDataModule).CheckIfTableExist(ConvertDimToIds.ToTableName))
            {
                // Appends the record to m_DimToIds by copying into an array one element longer;
                // ApplyConvertDimToIdsDim later walks this queue in order.
                TConvertDimToIdsRec[] arrayTmp1 = m_DimToIds;
                TConvertDimToIdsRec[] arrayTmp2 = new TConvertDimToIdsRec[1 + (arrayTmp1 != null ? arrayTmp1.Length : 0)];
                if (arrayTmp1 != null)
                {
                    System.Array.Copy(arrayTmp1, arrayTmp2, arrayTmp1.Length);
                }
                m_DimToIds = arrayTmp2;
                arrayTmp2[arrayTmp2.Length - 1] = ConvertDimToIds;


                DimMap = new GeneralClasses.TMapStrToInd();
                Dest = new TLra_TextFileTable((database.TLra_AdoNet_DatabaseDataModule)Converter.m_WSDBHandle, ConvertDimToIds.ToTableName);
                try
                {
                    // The lookup table has two columns: an integer id, and the original text
                    // capped at 150 characters.
                    Dest.AddField(ConvertDimToIds.ColIdName, TFieldType.ftInteger, 0);
                    Dest.AddField(ConvertDimToIds.ToColName, TFieldType.ftString, 150);
                    Dest.CreateTable();

                    Query = ((database.TLra_AdoNet_DatabaseDataModule)Converter.m_WSDBHandle).ExecuteReaderHelper("SELECT " + QuoteName(ConvertDimToIds.FromColName) + " FROM " + QuoteName(ConvertDimToIds.FromTableName) + ";");
                    try
                    {
                        while(Query.Read())
                        {
                            // A negative index means the value has not been seen yet. Ids follow
                            // first appearance, so rows a, b, a give a=0 and b=1, and only two
                            // lookup rows are written.
                            if(DimMap.get_Inds(Query.AsString(0)) < 0)
                            {
                                iNewDimId = DimMap.Count;
                                DimMap.set_Inds(Query.AsString(0), (Int32)iNewDimId);

                                Dest.Append();
                                Dest.set_FieldsValues(0, iNewDimId);
                                // The map is keyed by the string form, but the stored text is the
                                // reader's raw column value.
                                Dest.set_FieldsValues(1, Query.Owner.GetValue(0));
                                Dest.Post();

                            }
                        }
                    }
                    finally
                    {
                        Borland.Delphi.TObjectHelper.Free(Query);
                        Query = null;
                    }
                    // Runs after the reader is freed, writing the rows gathered above into the
                    // lookup table.
                    Dest.ExportToTable();
                }
                finally
                {
                    Dest.Free();
                    DimMap.Free();
                }
            }
        }





        /// <summary>
        /// For each distinct source table in the queue, copies the rows into a temporary table
        /// whose converted columns hold ids, then replaces the original table with that copy. Only
        /// records queued by ConvertDimToIdsDim are handled.
        /// </summary>
        public void ApplyConvertDimToIdsDim()
        {
            TConvertDimToIdsRec ConvertDimToIds;
            int i;
            TLra_TextFileTable Dest;
            GeneralClasses.TMapStrToPtr PFields;
            TStringList UpdatedTableNames;
            string TableName, TempFactRecTableName;
            string sSource;
            string sDestFields;
            string sFieldName;
            string sInsertCommand;
            string sFrom, sWhere;
            System.Collections.Generic.List<database.TAdoNet_ColumnInfo> Columns;
            database.TLra_AdoNet_DatabaseDataModule WSDBHandle;

            UpdatedTableNames = new TStringList();
            try
            {

                for(i = 0; i <= (((m_DimToIds != null) ? m_DimToIds.Length : 0) - 1); i++)
                {
                    // Several records can name the same source table. The first record for a table
                    // handles all of them, and this check skips the table when later records come
                    // round.
                    if(UpdatedTableNames.IndexOf(m_DimToIds[i].FromTableName) < 0)
                    {
                        TableName = m_DimToIds[i].FromTableName;
                        // The rebuilt rows go to a table named after the source with _tmp
                        // appended, which is dropped at the end.
                        TempFactRecTableName = TableName + "_tmp";
                        WSDBHandle = (database.TLra_AdoNet_DatabaseDataModule)m_Converter.m_WSDBHandle;

                        Dest = new TLra_TextFileTable(WSDBHandle, TempFactRecTableName);
                        PFields = new GeneralClasses.TMapStrToPtr();
                        try
                        {

                            // Starts the temporary table with the same column definitions as the
                            // source table.
                            Columns = new System.Collections.Generic.List<TAdoNet_ColumnInfo>();
                            WSDBHandle.GetTableColumns(TableName, Columns);
                            Dest.AddFields(Columns);
                            Borland.Delphi.TObjectHelper.Free(Columns);
                            
                            // Starts at i because any earlier record for this table would already
                            // have processed it.
                            for(int fidx = i; fidx <= (((m_DimToIds != null) ? m_DimToIds.Length : 0) - 1); fidx++)
                            {
                                ConvertDimToIds = m_DimToIds[fidx];
                                if(string.CompareOrdinal(ConvertDimToIds.FromTableName, TableName) == 0)
                                {
                                    // Replaces the text column with the id column as a 4-byte
                                    // integer, for example Region becoming RegionId. PFields
                                    // remembers which record produced each id column name.
                                    Dest.ChangeField(ConvertDimToIds.FromColName, ConvertDimToIds.ColIdName, TFieldType.ftInteger, 4);
                                    PFields.set_Ptrs(ConvertDimToIds.ColIdName, ConvertDimToIds);
                                }
                            }
                            Dest.CreateTable();
                    
                            sDestFields = "";
                            sSource = "";
                            sWhere = "";
                            sFrom = "";

                            // Builds the target column list and the matching SELECT list in the
                            // same order. Plain columns come from the source table and id columns
                            // come from their lookup table.
                            for(int fieldIdx = 0; fieldIdx <= Dest.NumFields() - 1; fieldIdx++)
                            {
                                if(fieldIdx > 0)
                                {
                                    sSource = sSource + ", ";
                                    sDestFields = sDestFields + ", ";
                                }

                                sFieldName = Dest.get_FieldName(fieldIdx);

                                sDestFields = sDestFields + QuoteName(sFieldName);

                                // Null means this field is an ordinary column copied unchanged.
                                ConvertDimToIds = PFields.get_Ptrs(sFieldName) as TConvertDimToIdsRec;
                                if(ConvertDimToIds == null)
                                {
                                    sSource = sSource + QuoteName(TableName) + "." + QuoteName(sFieldName);
                                }
                                else
                                {
                                    sSource = sSource + QuoteName(ConvertDimToIds.ToTableName) + "." + QuoteName(ConvertDimToIds.ColIdName);

                                    if(sFrom != "")
                                    {
                                        sFrom = sFrom + ", ";
                                    }

                                    // Each lookup table joins the source through a comma in FROM,
                                    // with its condition added to WHERE.
                                    sFrom = sFrom + QuoteName(ConvertDimToIds.ToTableName);

                                    if(sWhere != "")
                                    {
                                        sWhere = sWhere + " and ";
                                    }

                                    // The join is an inner equality on the original text, where a
                                    // NULL text matches the lookup row holding NULL. A fact row with
                                    // no match in the lookup table is not copied and is lost when
                                    // the original table is dropped.
                                    sWhere = sWhere + "(" + QuoteName(ConvertDimToIds.FromTableName) + "." + QuoteName(ConvertDimToIds.FromColName) + "=" + QuoteName(ConvertDimToIds.ToTableName) + "." + QuoteName(ConvertDimToIds.ToColName)
                                        + " or (" + QuoteName(ConvertDimToIds.FromTableName) + "." + QuoteName(ConvertDimToIds.FromColName) + " IS NULL and " + QuoteName(ConvertDimToIds.ToTableName) + "." + QuoteName(ConvertDimToIds.ToColName) + " IS NULL))";
                                }
                            }

                            // For one converted column this yields, for example, INSERT INTO
                            // [Fact_tmp] ([Sales], [RegionId]) SELECT [Fact].[Sales],
                            // [Region_ids].[RegionId] FROM [Fact], [Region_ids] WHERE (...).
                            sInsertCommand = "INSERT INTO " + QuoteName(TempFactRecTableName) + " (" + sDestFields + ") SELECT " + sSource + " FROM " + QuoteName(TableName);
                            if(sFrom != "")
                            {
                                sInsertCommand = sInsertCommand + ", " + sFrom;
                            }

                            if(sWhere != "")
                            {
                                sInsertCommand = sInsertCommand + " WHERE " + sWhere;
                            }

                            WSDBHandle.ExecuteNonQuery(sInsertCommand);
                        }
                        finally
                        {
                            Dest.Free();
                            PFields.Free();
                        }
                      
                        // The original is dropped before SELECT INTO recreates it under the same
                        // name from the temporary table's columns and rows. The temporary table is
                        // dropped afterwards.
                        WSDBHandle.ExecuteNonQuery("DROP TABLE " + QuoteName(TableName));
                        WSDBHandle.ExecuteNonQuery("SELECT * INTO " + QuoteName(TableName) + " FROM " + QuoteName(TempFactRecTableName));
                        WSDBHandle.ExecuteNonQuery("DROP TABLE " + QuoteName(TempFactRecTableName));
                        
                        UpdatedTableNames.Add(TableName);
                    }

                }


                // Empties the queue so that a second call does not try to convert the already
                // rebuilt tables again.
                m_DimToIds = null;
            }
            finally
            {
                UpdatedTableNames.Free();
            }
        }


        /// <summary>
        /// Both constructors only pass through to TLra_ConvertHelper; m_Converter must be set
        /// before either conversion method runs.
        /// </summary>
        public TLra_ConvertDimToIds(Component AOwner) : base(AOwner)
        {
        }
        public TLra_ConvertDimToIds() : base()
        {
        }

    }

    #endregion
}
