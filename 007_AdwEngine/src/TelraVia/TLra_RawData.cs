/*
 * Loads the rows of a raw-data query for a value range into a column-major grid of display
 * strings. Row 0 of each column holds the header and later rows hold the values. SetRawDataMinMax
 * points the shared TLra_Data at this object's own table name, caps the row count, runs the query
 * and then calls GetRawDataFromDataSet. That method turns each cell into text through event names,
 * tree paths, id dimensions or number formatting. Dispose deletes the table stored under this
 * object's name and puts the previous table name back. Assign deep-copies another instance's grid
 * and range but gives the copy a new table name.
 */
namespace TelraVia
{
 /// <summary>
 /// TLra_RawData
 /// </summary>
 [Borland.Delphi.TUnitName("TelraVia")]
 public partial class TLra_RawData : System.MarshalByRefObject, System.IDisposable, Borland.Vcl.IPersistentVirtuals
 {
  /// <summary>
  /// Indexed [column][row], not [row][column]. Slot 0 of each column is the header text, and query
  /// row i is stored in slot i + 1.
  /// </summary>
  internal string[][] m_RawData;
  internal data.TLra_Data m_Lra_Data;
  /// <summary>
  /// Read in the constructor from the settings key General/RawDataLimit, or 100000 when that key is
  /// absent.
  /// </summary>
  internal int m_MaxRecordCount;
  /// <summary>
  /// Built as "T" + unique string + "R". TLra_Data is switched to this name while loading and while
  /// the table is deleted.
  /// </summary>
  internal string m_TableName;
  internal double m_FromVal;
  internal double m_ToVal;
  internal bool m_HideRawData;
  protected internal bool Disposed_;

  /// <summary>
  /// Builds m_RawData from the graph table that the last query filled. The table is closed in every
  /// case, including the throw on empty or over-limit results.
  /// </summary>
  internal void GetRawDataFromDataSet()
  {
   int i, col, lastCol;
   Analysis.ApiDL.DataTableHelper table;
   int rowCount, colCount, eventCol, eventIndex, treePathCol, pathId, valueId;
   Borland.Vcl.TStringList eventNames = default(Borland.Vcl.TStringList);
   string eventMapName, dbName = default(string), pathStr, valueName = default(string);
   GeneralClasses.TNumbersHashTable pathCache;
   GeneralClasses.TNumbersVal cachedPath;
   dimension.TLra_Dimension dim;
   // Holds one slot per table column, indexed by column, for the per-column lookup below.
   dimension.TLra_IdsDimension[] idsDims;
   // Created before the try block so that the finally clause can always free it. The 256 is passed
   // straight to the hash table's constructor.
   pathCache = new GeneralClasses.TNumbersHashTable(256);
   try
   {
    // Drops the previous grid first, so a throw before the allocation below leaves m_RawData null.
    Clear();
    table = m_Lra_Data.DriverDataModule.GraphTable.Data;
    rowCount = table.Rows.Count;
    if (rowCount == 0)
    {
     throw new ERawDataException(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_RAW_DATA"));
    };
    eventCol = -1;
    treePathCol = -1;
    dimension.TLra_IdsDimension idsDim;
    MsrsTree.TMsrTreeItem treeItem;
    int lastAlloc;
    graphmetadatainfo.TLra_GraphMetaDataInfo metaDataInfo;
    int lastDime, lastSelect, lastSpecial, lastTranslate, lastDim, lastRow;
    object[] fmtArgs;
    // SetRawDataMinMax asks for limit + 1 rows, so with a limit of 100000 a full result has 100001
    // rows and triggers the prompt. Answering Yes keeps the first 100000 rows, and answering No
    // throws with the limit in the message. A result of exactly 100000 rows loads without asking.
    if (rowCount > m_MaxRecordCount)
    {
     string msg = Borland.Delphi.Units.System.LoadResString(typeof(TelraVia.Units.TelraVia), "TelraVia:TLra_RawData.GetRawDataFromDataSet:MSG_RAW_DATA_LOAD_FIRST");
     fmtArgs = new object[3];
     fmtArgs[0] = rowCount;
     fmtArgs[1] = m_MaxRecordCount;
     fmtArgs[2] = m_MaxRecordCount;
     if (Lra_Functions.Units.Lra_Functions.MyMessageDlg(Borland.Vcl.Units.SysUtils.Format(msg, fmtArgs), Borland.Vcl.TMsgDlgType.mtConfirmation, (Borland.Vcl.TMsgDlgButtons)((1 << (int)Borland.Vcl.TMsgDlgBtn.mbYes) | (1 << (int)Borland.Vcl.TMsgDlgBtn.mbNo)), 0) == Borland.Vcl.Units.Controls.mrYes)
     {
      rowCount = m_MaxRecordCount;
     }
     else
     {
      throw new ERawDataException(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:RAW_DATA_TO_LARGE_1") + Borland.Vcl.Units.SysUtils.IntToStr(m_MaxRecordCount) + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:RAW_DATA_TO_LARGE_2"));
     };
    };
    // Every column gets rowCount + 1 slots, the extra one being the header. Columns come from the
    // table, but rows are cut to the possibly reduced rowCount.
    m_RawData = new string[table.Columns.Count][];
    lastAlloc = m_RawData.Length - 1;
    for (i = 0; i <= lastAlloc; i++)
     m_RawData[i] = new string[rowCount + 1];
    // When select columns are excluded, the table's column count has to equal the number of
    // RawDataDimes, because headers are taken from that list by position.
    if (!m_Lra_Data.bIncludeSelectsInRawData)
    {
     if (m_RawData.Length != m_Lra_Data.GraphMetaDataInfoObj.RawDataDimes.Count)
     {
      Borland.Delphi.Units.System._Assert("Assertion failure", "E:\\LT\\LT-LR\\trunk\\8859\\app\\Analysis\\app\\Common\\ClientDoc\\src\\TelraVia.pas", 403);
     };
    };
    metaDataInfo = m_Lra_Data.GraphMetaDataInfoObj;
    lastDime = metaDataInfo.RawDataDimes.Count - 1;
    for (i = 0; i <= lastDime; i++)
     m_RawData[i][0] = metaDataInfo.RawDataDimes[i];
    // The columns past the RawDataDimes entries are select columns, and their headers come from
    // the table's own column names.
    if (m_Lra_Data.bIncludeSelectsInRawData)
    {
     if (m_RawData.Length > m_Lra_Data.GraphMetaDataInfoObj.RawDataDimes.Count)
     {
      lastSelect = m_RawData.Length - 1;
      for (i = m_Lra_Data.GraphMetaDataInfoObj.RawDataDimes.Count; i <= lastSelect; i++)
       m_RawData[i][0] = table.Columns[i].ColumnName;
     };
    };
    lastSpecial = m_RawData.Length - 1;
    // Only the first column whose header is a special discrete numeric dimension becomes the event
    // column. The event name list from "Event_map" is loaded once for it.
    for (i = 0; i <= lastSpecial; i++)
    {
     if (dimension.Units.dimension.IsSpecialDiscNumDim(m_RawData[i][0]))
     {
      eventNames = new Borland.Vcl.TStringList();
      eventMapName = "Event_map";
      m_Lra_Data.GetAllDBEventsNames(eventMapName, ref eventNames, false);
      eventCol = i;
      break;
     };
    }
    lastTranslate = m_RawData.Length - 1;
    // Headers are translated from UI text to DB names, and the first one that maps to "Tree Path
    // ID" marks the path column. If none matches, treePathCol stays -1 and no cell uses the path
    // branch.
    for (i = 0; i <= lastTranslate; i++)
    {
     m_Lra_Data.NamesMapObj.TranslateUIToDBString(m_RawData[i][0], ref dbName);
     if (dbName == "Tree Path ID")
     {
      treePathCol = i;
      break;
     };
    }
    idsDims = new dimension.TLra_IdsDimension[m_RawData.Length];
    lastDim = m_RawData.Length - 1;
    // Only id dimensions that are not trees get a slot, and CheckVals is run on each of them once
    // here before the row loop. Every other column keeps null and falls through to the float or
    // string branch.
    for (i = 0; i <= lastDim; i++)
    {
     dim = m_Lra_Data.GraphMetaDataInfoObj.GetDimensionObj(m_RawData[i][0]);
     if ((dim is dimension.TLra_IdsDimension) && (!(dim as dimension.TLra_IdsDimension).IsTree))
     {
      idsDim = dim as dimension.TLra_IdsDimension;
      if (!idsDim.IsTree)
      {
       idsDim.CheckVals();
      };
      idsDims[i] = idsDim;
     }
     else
     {
      idsDims[i] = null;
     };
    }
    colCount = table.Columns.Count;
    lastRow = rowCount - 1;
    // Each cell picks the first branch that matches: the event column, then the path column, then
    // an id dimension, then a float column, and finally plain text.
    for (i = 0; i <= lastRow; i++)
    {
     lastCol = colCount - 1;
     for (col = 0; col <= lastCol; col++)
     {
      if (col == eventCol)
      {
       eventIndex = table.AsInteger(col, i);
       // An index of -1 means no event and shows the NONE_VALUE_1 resource text. Any other index
       // is read from eventNames, which is set whenever eventCol is set.
       if (eventIndex != -1)
       {
        m_RawData[col][i + 1] = eventNames[eventIndex];
       }
       else
       {
        m_RawData[col][i + 1] = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NONE_VALUE_1");
       };
      }
      else
       if (col == treePathCol)
       {
        pathId = table.AsInteger(col, i);
        // Each distinct path id is resolved once. For ids 7, 7, 9 the tree is looked up twice and
        // the second 7 reuses the cached text. An id with no tree item caches the NOT_AVAILABLE
        // text the same way.
        cachedPath = pathCache.GetElement(pathId);
        if (cachedPath == null)
        {
         treeItem = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(pathId);
         if (treeItem == null)
         {
          pathStr = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NOT_AVAILABLE");
         }
         else
         {
          pathStr = MsrsTree.Units.MsrsTree.GMsrsTree.PathIDToMsrTreeItem.get_MsrTreeItem(pathId).BuildPath(false);
         };
         pathCache.Insert(pathId, pathStr);
        }
        else
        {
         pathStr = cachedPath.sData;
        };
        m_RawData[col][i + 1] = pathStr;
       }
       else
        if (idsDims[col] != null)
        {
         valueId = table.AsInteger(col, i);
         idsDim = idsDims[col];
         // Tree dimensions resolve the value id to a path and the others to a short name. A failed
         // lookup writes "??" in place of the name.
         if (idsDim.IsTree)
         {
          if (idsDim.GetPathStr(valueId, ref valueName))
          {
           m_RawData[col][i + 1] = valueName;
          }
          else
          {
           m_RawData[col][i + 1] = "??";
          };
         }
         else
          if (idsDim.GetShortName(valueId, ref valueName))
          {
           m_RawData[col][i + 1] = valueName;
          }
          else
          {
           m_RawData[col][i + 1] = "??";
          };
        }
        else
         if (table.IsFloatType(col))
         {
          // Float columns are rendered through FormatFloatAsString with the arguments 6 and 3, not
          // with the table's own string form.
          m_RawData[col][i + 1] = Lra_Functions.Units.Lra_Functions.FormatFloatAsString(table.AsDouble(col, i), 6, 3);
         }
         else
         {
          m_RawData[col][i + 1] = table.AsString(col, i);
         };
     }
    }
   }
   finally
   {
    // Runs after both a successful load and any throw above, so the table is never left open and
    // the path cache is always freed.
    m_Lra_Data.DriverDataModule.GraphTable.Close();
    pathCache.Free();
   };
  }
  
  internal dimension.TLra_Dimension GetRawDataDimension()
  {dimension.TLra_Dimension result = default(dimension.TLra_Dimension);
   result = m_Lra_Data.RawDataDimension;
   return result;
  }
  
  internal void Clear()
  {int count, idx;
   // A null grid counts as zero columns, so Clear can be called before anything has been loaded.
   count = m_RawData != null ? m_RawData.Length : 0;
   for (idx = 0; idx <= count - 1; idx++)
    m_RawData[idx] = null;
   m_RawData = null;
  }
  
  public TLra_RawData(data.TLra_Data LraData)
  {
   Borland.Vcl.TPersistentHelper.Create(this);
   m_Lra_Data = LraData;
   m_FromVal = 0.0;
   m_ToVal = 0.0;
   // Derived from the main fact table name so that each instance gets its own table name.
   m_TableName = "T" + Lra_Functions.Units.Lra_Functions.GenerateUniqString(LraData.MainFactTableName) + "R";
   // Makes sure the general settings file is ready before the row limit is read from it on the
   // next line.
   Lra_Functions.Units.Lra_Functions.CheckGGeneralSettingsFile(false);
   m_MaxRecordCount = Lra_Functions.Units.Lra_Functions.GGeneralSettingsFile.ReadInteger("General", "RawDataLimit", 100000);
  }
  
  /// <summary>
  /// Free is another name for Dispose. Calling it again after the first time does nothing because
  /// of the Disposed_ flag.
  /// </summary>
  public void Free()
  {
    Dispose();
  }

  /// <summary>
  /// Runs its body only once. It switches the current table to this object's name just long enough
  /// to delete that graph table, then switches back.
  /// </summary>
  public virtual void Dispose()
  {
   if (!Disposed_)
   {
    Clear();
    string oldTable = m_Lra_Data.CurrentTable;
    m_Lra_Data.SetTableName(m_TableName, false);
    m_Lra_Data.DriverDataModule.DeleteGraphTable();
    m_Lra_Data.SetTableName(oldTable, false);
    Disposed_ = true;
   };
  }
  
  /// <summary>
  /// Only a TLra_RawData source is copied, and any other source is ignored without an error.
  /// m_Lra_Data is not copied, so the copy keeps its own data object.
  /// </summary>
  public virtual void Assign(System.MarshalByRefObject Source)
  {
   int i, j, last;
   TLra_RawData src = default(TLra_RawData);
   if (Source is TLra_RawData)
   {
    src = Source as TLra_RawData;
    m_FromVal = src.m_FromVal;
    m_ToVal = src.m_ToVal;
    // A new name is generated instead of copying the source's, so the copy's Dispose deletes a
    // table of its own and not the source's.
    m_TableName = "T" + Lra_Functions.Units.Lra_Functions.GenerateUniqString("NOSTRING") + "R";
    m_HideRawData = src.m_HideRawData;
    Clear();
    if (src.m_RawData != null)
    {
     m_RawData = new string[src.m_RawData.Length][];
     last = m_RawData.Length - 1;
     for (i = 0; i <= last; i++)
     {
      // Each string column is copied element by element. A null source column becomes an empty
      // array.
      m_RawData[i] = new string[src.m_RawData[i] != null ? src.m_RawData[i].Length : 0];
      for (j = 0; j <= m_RawData[i].Length - 1; j++)
       m_RawData[i][j] = src.m_RawData[i][j];
     }
    };
   };
  }
  
  /// <summary>
  /// Requests m_MaxRecordCount + 1 rows so that GetRawDataFromDataSet can tell an over-limit result
  /// from one that exactly fits. The row cap and the current table name are restored after the
  /// load, also when the load throws.
  /// </summary>
  public void SetRawDataMinMax(double FromValue, double ToValue)
  {
   // Throws before any state changes, so the range and the current table stay as they were.
   if (m_Lra_Data.RawDataDimension == null)
   {
    throw new ERawDataException(Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:NO_RAW_DATA"));
   };
   string oldTable = m_Lra_Data.CurrentTable;
   try
   {
    m_Lra_Data.SetTableName(m_TableName, false);
    m_Lra_Data.TopRecords = m_MaxRecordCount + 1;
    // Removes any table left under this name by an earlier load before the new query fills it.
    m_Lra_Data.DriverDataModule.DeleteGraphTable();
    m_FromVal = FromValue;
    m_ToVal = ToValue;
    m_Lra_Data.GetRawData(FromValue, ToValue, true, null);
    GetRawDataFromDataSet();
   }
   finally
   {
    // Restores the row cap and the previous table name whether the query or the load succeeded or
    // threw.
    m_Lra_Data.TopRecords = -1;
    m_Lra_Data.SetTableName(oldTable, false);
   };
  }
  
  /// <summary>
  /// Returns the internal array itself, so callers see later reloads through their own reference
  /// only if they fetch it again. The value is null before the first load and after Clear.
  /// </summary>
  public string[][] GetRawData()
  {string[][] result = default(string[][]);
   result = m_RawData;
   return result;
  }
  
  public bool IsRawDataAvailable()
  {bool result = default(bool);
   // Both conditions are needed: HideRawData must be false, and the data object must have a
   // raw-data dimension.
   result = (!m_HideRawData) && (m_Lra_Data.RawDataDimension != null);
   return result;
  }
  
  [System.ComponentModel.Browsable(false)]
  public dimension.TLra_Dimension RawDataDimension
  {
   get
   {
    return GetRawDataDimension();
   }
  }
  
  [System.ComponentModel.Browsable(false)]
  public string TableName
  {
   get
   {
    return m_TableName;
   }
  }
  
  [System.ComponentModel.Browsable(false)]
  public bool HideRawData
  {
   // Write-only property. Its value is read by IsRawDataAvailable and copied by Assign.
   set
   {
    m_HideRawData = value;
   }
  }
  
  /// <summary>
  /// The virtual methods from here on hand their work to TPersistentHelper. The explicit interface
  /// members forward to them, so an override in a subclass is also reached through
  /// IPersistentVirtuals.
  /// </summary>
  protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
  {
   Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
  }
  
  void Borland.Vcl.IPersistentVirtuals.AssignTo(System.MarshalByRefObject Dest)
  {
   this.AssignTo(Dest);
  }
  
  protected internal virtual void DefineProperties(Borland.Vcl.TFiler Filer)
  {
   Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
  }
  
  void Borland.Vcl.IPersistentVirtuals.DefineProperties(Borland.Vcl.TFiler Filer)
  {
   this.DefineProperties(Filer);
  }
  
  protected internal virtual System.MarshalByRefObject GetOwner()
  {System.MarshalByRefObject result = default(System.MarshalByRefObject);
   result = Borland.Vcl.TPersistentHelper.GetOwner(this);
   return result;
  }
  
  System.MarshalByRefObject Borland.Vcl.IPersistentVirtuals.GetOwner()
  {
   return this.GetOwner();
  }
  
  public virtual string GetNamePath()
  {string result = default(string);result = Borland.Vcl.TPersistentHelper.GetNamePath(this);return result;}
  public virtual Borland.Vcl.IDesignerNotify GetRootDesigner()
  {Borland.Vcl.IDesignerNotify result = default(Borland.Vcl.IDesignerNotify);result = Borland.Vcl.TPersistentHelper.GetRootDesigner(this);return result;}
  /// <summary>
  /// static constructor
  /// </summary>
  static TLra_RawData()
  {
   // Forces the TelraVia unit's class constructor to run before this type is first used.
   System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TelraVia.Units.TelraVia).TypeHandle);
  }
  
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.CLSCompliant(false)]
  public partial class TLra_RawDataClass : Borland.Delphi.TClass
  {
   public static TLra_RawDataClass Instance;
   public TLra_RawDataClass()
   {
    // Sets no FClassParent, so this class reference sits directly under Borland.Delphi.TClass.
    FInstanceTypeHandle = typeof(TLra_RawData).TypeHandle;
   }
   static TLra_RawDataClass()
   {
    Instance = new TLra_RawData.TLra_RawDataClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_RawData).TypeHandle);
   }
   /// <summary>
   /// Virtual, and creates the raw-data object for the given data object through the constructor
   /// above.
   /// </summary>
   public virtual object CreateInstance(data.TLra_Data LraData)
   {
    object result = new TLra_RawData(LraData);
    return result;
   }
  }
 }
}
