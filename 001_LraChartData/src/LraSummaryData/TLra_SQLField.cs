/*
 * A summary-table field whose value is the first cell of a query result. ReadFormFile builds a new
 * query object from ini sections named after the field's section (select items, basic filters,
 * group-bys, granularity), and SaveToFile writes the same keys back. SetDataSource gives that
 * query object its database handle and names map, and finishes a granularity given only as a
 * dimension name. GetData runs the query, copies the result table into m_SelectData through
 * ConvertDataToArray, and takes cell [0][0] as the value that GetHTMLFormat and GetXLFormat
 * render. The nested hn metaclass creates instances through the three constructors.
 */
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace LraSummaryData
{
    [TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_SQLField: TLra_SummaryField, System.IDisposable
    {
        /// <summary>
        /// Clears state after base initialization. m_Lra_Data and m_SelectData stay null until
        /// ReadFormFile creates the query object and GetData fills the array, so ReadFormFile has
        /// to run before GetData, SetDataSource, SaveToFile or Dispose.
        /// </summary>
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            base.Initialize(AOwner);
            this.m_Lra_Data = null;
            this.m_Type = 1;
            this.m_GranDimension = "";
            this.m_bValueIsNumber = false;
            this.m_SelectData = null;
        }
        public TLra_SQLField(TLra_SummaryLine AOwner): base(AOwner)
        {
        }
        /// <summary>
        /// All sections read here are derived from Section. For Section "Field3" they are "Field3
        /// SQL Definitions", "Field3 SelectString0", "Field3 SelectString1", ..., "Field3
        /// BasicFilter_0", ... and "Field3 Granularity".
        /// </summary>
        public override void ReadFormFile(TCustomIniFile IniFile, string Section)
        {
            // Compared with the HasGranularity key below, so the granularity block runs only when
            // that key reads true.
            bool GranularityFlag = true;
            base.ReadFormFile(IniFile, Section);
            this.m_Lra_Data = new global::data.TLra_Data();
            // Only one of m_dValue and m_sValue is loaded, chosen by ValueIsNumber. The other
            // keeps whatever it already held.
            this.m_bValueIsNumber = IniFile.ReadBool(Section, "ValueIsNumber", false);
            if (this.m_bValueIsNumber)
            {
                this.m_dValue = IniFile.ReadFloat(Section, "FValue", 0.0);
            }
            else
            {
                this.m_sValue = IniFile.ReadString(Section, "FValue", "");
            }
            string s = Section + " " + "SQL Definitions";
            int a, NumSelectString;
            string temp;
            string FMainDimension;
            analysis_server_driver.TAggMethod FMethod;
            analysis_server_driver.TAggResult FResultSetMethod;
            string FTitle;
            int NumOfFilters;
            int d;
            string BasicGroupBy;
            TStringList AdditionalGBList;
            MyIniFiles.TMyMemIniFile OneFilter;
            TStringList OneFilterStringList;
            TStringList ReadData;
            // The fact table name goes both to the query object and to its graph metadata, and
            // also selects the table through SetTableName.
            FMainDimension = IniFile.ReadString(s, "MainFactTableName", "");
            m_Lra_Data.MainFactTableName = FMainDimension;
            m_Lra_Data.GraphMetaDataInfoObj.MainFactTableName = FMainDimension;
            m_GroupName = IniFile.ReadString(s, "ChartGroup", "");
            m_Lra_Data.SetTableName(FMainDimension, true);
            // The default of 1 means a missing key still reads SelectString0 with its defaults,
            // the "Scenario Name" dimension and the first entry of each aggregate table. A value
            // of 0 or less adds no select items.
            NumSelectString = IniFile.ReadInteger(s, "NumSelectStrings", 1);
            int LastSelect = NumSelectString - 1;
            for (a = 0; a <= LastSelect; a++)
            {
                s = Section + " " + "SelectString" + SysUtils.IntToStr(a);
                FMainDimension = IniFile.ReadString(s, "Dimension", "Scenario Name");
                temp = IniFile.ReadString(s, "AggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggMethodToStr[0]);
                FMethod = analysis_server_driver.Units.analysis_server_driver.AggMethodFromStr(temp);
                temp = IniFile.ReadString(s, "ResultSetAggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggResultToStr[0]);
                FResultSetMethod = analysis_server_driver.Units.analysis_server_driver.AggResultFromStr(temp);
                FTitle = IniFile.ReadString(s, "Title", "");
                bool ActiveState = IniFile.ReadBool(s, "ActiveState", true);
                // Each item is tagged stdInFormat. SaveToFile counts only items with that tag when
                // it writes NumSelectStrings.
                m_Lra_Data.SelectStringObj.BasicSelectString.AddSelectStringItem(FMainDimension, FMethod, "", ActiveState, FResultSetMethod, FTitle, selectstring.TSelectDefinedIn.stdInFormat);
            };
            s = Section + " " + "SQL Definitions";
            NumOfFilters = IniFile.ReadInteger(s, "NumBasicFilters", 0);
            // The basic filter sections are copied into an in-memory ini so that
            // BasicFilter.ReadFromFile can read them as one standalone file, using the
            // "BasicFilter" prefix.
            OneFilter = new MyIniFiles.TMyMemIniFile("", false);
            OneFilterStringList = new TStringList();
            ReadData = new TStringList();
            try
            {
                int LastFilter = NumOfFilters - 1;
                for (d = 0; d <= LastFilter; d++)
                {
                    // ReadSectionValues yields only name=value lines. The section header is
                    // inserted back at index 0 so the merged text still splits into separate "[...
                    // BasicFilter_d]" sections.
                    IniFile.ReadSectionValues(Section + " " + "BasicFilter_" + SysUtils.IntToStr(d), ReadData);
                    ReadData.Insert(0, "[" + Section + " " + "BasicFilter_" + SysUtils.IntToStr(d) + "]");
                    OneFilterStringList.AddStrings(ReadData);
                };
                OneFilter.SetStrings(OneFilterStringList);
                m_Lra_Data.FilterObj.BasicFilter.ReadFromFile(OneFilter, NumOfFilters, Section + " " + "BasicFilter", "");
                // A "Result Name" dimension is added after the saved filters load. It is limited
                // to the file-name part of the result's name, so "dir\case1.res" gives
                // "case1.res".
                m_Lra_Data.FilterObj.BasicFilter.AddDimension(LRTypes.TDimensionType.dtString, "Result Name", "Result Name", "Result", "");
                dimension.TLra_Dimension DimensionObj = m_Lra_Data.FilterObj.BasicFilter.GetDimensionObj("Result Name");
                if (DimensionObj != null)
                {
                    DimensionObj.AddDimensionValue(SysUtils.ExtractFileName(ResultObject.ResultName));
                }
            }
            finally
            {
                // The temporary ini and string lists are freed even when filter parsing throws.
                OneFilter.Free();
                OneFilterStringList.Free();
                ReadData.Free();
            }
            // s is still the "SQL Definitions" section set before the filter loop. The basic
            // group-by is skipped when it is empty or equals the "none" description constant.
            BasicGroupBy = IniFile.ReadString(s, "BasicGroupBy", "");
            if ((BasicGroupBy != "") && (BasicGroupBy != LraConstants.Units.LraConstants.FILTER_DESCRIPTION_NONE))
            {
                AdditionalGBList = new TStringList();
                try
                {
                    // The comma-separated list is split and each entry trimmed, so "Year, Region"
                    // adds "Year" and "Region".
                    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(BasicGroupBy, AdditionalGBList, false);
                    int LastGroupBy = AdditionalGBList.Count - 1;
                    for (a = 0; a <= LastGroupBy; a++)
                    {
                        m_Lra_Data.GroupByObj.BasicGroupBy.AddGroupByItem(SysUtils.Trim(AdditionalGBList.get_Strings(a)));
                    };
                }
                finally
                {
                    AdditionalGBList.Free();
                }
            }
            // Only an empty string skips the additional group-by. The "none" constant is not
            // checked here.
            BasicGroupBy = IniFile.ReadString(s, "AdditionalGroupBy", "");
            if (BasicGroupBy != "")
            {
                AdditionalGBList = new TStringList();
                try
                {
                    Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(BasicGroupBy, AdditionalGBList, false);
                    int LastGroupBy = AdditionalGBList.Count - 1;
                    for (a = 0; a <= LastGroupBy; a++)
                    {
                        m_Lra_Data.GroupByObj.AdditionalGroupBy.AddGroupByItem(SysUtils.Trim(AdditionalGBList.get_Strings(a)));
                    };
                }
                finally
                {
                    AdditionalGBList.Free();
                }
            }
            if (IniFile.ReadBool(s, "HasGranularity", false) == GranularityFlag)
            {
                s = Section + " " + "Granularity";
                // If the section has a "Granularity" key, the full granularity is read. The cast
                // requires the ini object to really be a TMyMemIniFile, or it throws
                // InvalidCastException.
                if (IniFile.ValueExists(s, "Granularity"))
                {
                    m_Lra_Data.GranularityObj.AdditionalGranularity.ReadFromFile((MyIniFiles.TMyMemIniFile)IniFile, s);
                }
                else
                {
                    // Without that key, only a dimension name is kept. SetDataSource later turns
                    // it into a granularity item, and an empty name stops loading with
                    // EIniFileException naming the file.
                    m_GranDimension = IniFile.ReadString(s, "Dimension", "");
                    if (m_GranDimension == "")
                    {
                        throw new LraConstants.EIniFileException("Granularity not defined in " + IniFile.FileName);
                    }
                }
            }
        }
        /// <summary>
        /// Returns NO_DATA when the result table is not open or has no rows. In that case m_sValue,
        /// m_dValue and m_SelectData are left as they were.
        /// </summary>
        public override LRTypes.TReturnCodes GetData()
        {
            LRTypes.TReturnCodes Result;
            m_Lra_Data.GetData(true, null, false);
            if (m_Lra_Data.DriverDataModule.GraphTable.IsOpened() && m_Lra_Data.DriverDataModule.GraphTable.Data.Rows.Count > 0)
            {
                ConvertDataToArray();
                // The string value is refreshed here, and m_dValue is refreshed from it for a
                // field with m_bValueIsNumber set.
                m_sValue = m_SelectData[0][0];
                if (m_bValueIsNumber)
                {
                    // Text that does not parse as a number gives 0.0, so a first cell of "n/a"
                    // stores m_dValue = 0.
                    m_dValue = SysUtils.StrToFloatDef(m_sValue, 0.0);
                }
                Result = LRTypes.TReturnCodes.NO_ERROR;
            }
            else
            {
                Result = LRTypes.TReturnCodes.NO_DATA;
            }
            return Result;
        }
        /// <summary>
        /// Mirrors ReadFormFile, writing the keys it reads into the same derived section names.
        /// </summary>
        public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            base.SaveToFile(IniFile, Section);
            int a, NumSelectString, NumOfFilters;
            string s;
            string Dimension = default(string);
            string FInitVal = default(string);
            analysis_server_driver.TAggMethod FMethod = default(analysis_server_driver.TAggMethod);
            analysis_server_driver.TAggResult FResultSetMethod = default(analysis_server_driver.TAggResult);
            string FTitle = default(string);
            string AdditionalGroupBy;
            selectstring.TSelectDefinedIn DefinedIn = default(selectstring.TSelectDefinedIn);
            bool UseIds;
            // Whether filters are saved by id comes from the owner's owner's save options. When
            // that chain is incomplete it defaults to true.
            if ((m_Owner != null) && (m_Owner.m_Owner != null))
            {
                UseIds = m_Owner.m_Owner.m_SaveOptions.m_FilterUseIds;
            }
            else
            {
                UseIds = true;
            }
            bool ActiveState = default(bool);
            {
                // In template mode the current value is not written, so a template holds only the
                // definition. ValueIsNumber is written in both modes.
                if (!this.m_bToTemplate)
                {
                    if (this.m_bValueIsNumber)
                    {
                        IniFile.WriteFloat(Section, "FValue", this.m_dValue);
                    }
                    else
                    {
                        IniFile.WriteString(Section, "FValue", this.m_sValue);
                    }
                }
                IniFile.WriteBool(Section, "ValueIsNumber", this.m_bValueIsNumber);
                s = Section + " " + "SQL Definitions";
                IniFile.WriteString(s, "MainFactTableName", m_Lra_Data.MainFactTableName);
                IniFile.WriteString(s, "ChartGroup", m_GroupName);
                // Items 0 to N-1 are written, where N counts only stdInFormat items, matching the
                // tag ReadFormFile applies.
                NumSelectString = m_Lra_Data.SelectStringObj.BasicSelectString.CountDefined(selectstring.TSelectDefinedIn.stdInFormat);
                IniFile.WriteInteger(s, "NumSelectStrings", NumSelectString);
                int LastSelect = NumSelectString - 1;
                for (a = 0; a <= LastSelect; a++)
                {
                    m_Lra_Data.SelectStringObj.BasicSelectString.GetSelectStringItem(a, ref Dimension, ref FMethod, ref FInitVal, ref ActiveState, ref FResultSetMethod, ref FTitle, ref DefinedIn);
                    s = Section + " " + "SelectString" + SysUtils.IntToStr(a);
                    IniFile.WriteString(s, "Dimension", Dimension);
                    // Enum values are cast to int to index the same string tables that
                    // AggMethodFromStr and AggResultFromStr parse on load.
                    IniFile.WriteString(s, "AggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggMethodToStr[(int)FMethod]);
                    IniFile.WriteString(s, "CountField", FInitVal);
                    IniFile.WriteString(s, "ResultSetAggregateFunction", analysis_server_driver.Units.analysis_server_driver.AggResultToStr[(int)FResultSetMethod]);
                    IniFile.WriteString(s, "Title", FTitle);
                    IniFile.WriteBool(s, "ActiveState", ActiveState);
                };
                // The number of non-empty filter dimensions is written as NumBasicFilters, the
                // count ReadFormFile loops over.
                NumOfFilters = m_Lra_Data.FilterObj.BasicFilter.NotEmptyDimensionCount;
                s = Section + " " + "SQL Definitions";
                IniFile.WriteInteger(s, "NumBasicFilters", NumOfFilters);
                m_Lra_Data.FilterObj.BasicFilter.SaveToFile(IniFile, Section + " " + "BasicFilter", "", UseIds);
                IniFile.WriteString(s, "BasicGroupBy", m_Lra_Data.GroupByObj.BasicGroupBy.GetGroupByAsString());
                groupbydata.TLra_GroupByData AdditionalGroupByObj = m_Lra_Data.GroupByObj.AdditionalGroupBy;
                // An empty string is written when there are no additional group-by items.
                if (AdditionalGroupByObj.GroupByItemsCount > 0)
                {
                    AdditionalGroupBy = AdditionalGroupByObj.GetGroupByAsString();
                }
                else
                {
                    AdditionalGroupBy = "";
                }
                IniFile.WriteString(s, "AdditionalGroupBy", AdditionalGroupBy);
                // HasGranularity is true only when granularity items exist, and the Granularity
                // section is written only in that case.
                if (m_Lra_Data.GranularityObj.AdditionalGranularity.GranularityItemsCount == 0)
                {
                    IniFile.WriteBool(s, "HasGranularity", false);
                }
                else
                {
                    IniFile.WriteBool(s, "HasGranularity", true);
                    m_Lra_Data.GranularityObj.AdditionalGranularity.SaveToFile(IniFile, Section + " " + "Granularity");
                }
            };
        }
        /// <summary>
        /// Connects the query object to the result's database and names map.
        /// </summary>
        public override void SetDataSource(LraResult.TLra_Result Result, [System.Runtime.InteropServices.DefaultParameterValue(null)] LraChartFactory.TLra_ChartFactory ChartFactory)
        {
            int i = 0;
            groupbydata.TTimeScaleType t = default(groupbydata.TTimeScaleType);
            // Runs only when ReadFormFile kept a bare granularity dimension. The result's default
            // time granularity fills i and t, and i is passed as text, so 1 becomes "1".
            if (m_GranDimension != "")
            {
                Result.GetDefaultTimeGranularity(ref i, ref t, -1);
                m_Lra_Data.GranularityObj.AdditionalGranularity.AddGranularityItem(m_GranDimension, SysUtils.FloatToStr(i), t);
            }
            m_Lra_Data.DatabaseDataModule = Result.GetDatabaseHandle();
            // The names map is looked up by the ChartGroup name read from the ini.
            m_Lra_Data.NamesMapObj.Assign(Result.GlobalMetadata.GetNamesMap(m_GroupName));
        }
        /// <summary>
        /// ValueIsNumber goes through this virtual method, so an override changes both.
        /// </summary>
        public override bool CheckValueType()
        {
            bool Result = m_bValueIsNumber;
            return Result;
        }
        /// <summary>
        /// Builds one table cell. With a td style, only m_sTdClass becomes the class, and width,
        /// bordercolor and align are skipped. Otherwise a width class takes the place of the width
        /// attribute.
        /// </summary>
        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool bWordReport)
        {
            string Result;
            string Extras = " class=\"";
            Result = "        <td";
            if (m_sHeaders != "")
            {
                Result += " headers=\"" + m_sHeaders + "\"";
            }
            if (HasTdStyle())
            {
                Extras = AddClassAttribute(Extras, m_sTdClass);
            }
            else
            {
                if (m_WidthClass != "")
                {
                    Extras = AddClassAttribute(Extras, m_WidthClass);
                }
                else
                {
                    if (m_sWidth != "")
                    {
                        Result += " width=\"" + m_sWidth + "\"";
                    }
                }
                if (m_sBorderColor != "")
                {
                    Result += " bordercolor=\"" + m_sBorderColor + "\"";
                }
                if (m_sAlign != "")
                {
                    Result += " align=\"" + m_sAlign + "\"";
                }
            }
            // Extras starts as ' class="'. When no class name was appended, closing it gives the
            // empty ' class=""', which is then dropped instead of being emitted.
            Extras = Extras + "\"";
            if (Extras != " class=\"\"")
            {
                Result += Extras;
            }
            Result += ">";
            // The value is wrapped in a span carrying the font class only when there is no td
            // style. The closing span is added under the same test.
            if (NoTdStyle())
            {
                Result = Result + "<span class=\"" + m_sFontClass + "\">";
            }
            if (this.m_bValueIsNumber)
            {
                // Numeric values are formatted with FormatFloatAsString. Text values are inserted
                // as they are.
                Result += FormatFloatAsString(m_dValue);
            }
            else
            {
                Result += m_sValue;
            }
            if (NoTdStyle())
            {
                Result += "</span>";
            }
            Result += "</td>";
            return Result;
        }
        /// <summary>
        /// The array always ends with length 1, keeping at most the first old entry before it is
        /// overwritten. The name stored at index 0 is replaced by the value in both branches, and
        /// the method always returns true.
        /// </summary>
        public override bool GetXLFormat(ref string[] OneFiled)
        {
            bool Result;
            string[] OldValues = OneFiled;
            OneFiled = new string[1];
            if (OldValues != null)
            {
                int CopyCount;
                if ((CopyCount = OldValues.Length) > 1)
                {
                    CopyCount = 1;
                }
                if (CopyCount > 0)
                {
                    System.Array.Copy(OldValues, OneFiled, CopyCount);
                }
            }
            OneFiled[0] = m_sName;
            if (this.m_bValueIsNumber)
            {
                OneFiled[0] = FormatFloatAsString(this.m_dValue);
            }
            else
            {
                OneFiled[0] = this.m_sValue;
            }
            Result = true;
            return Result;
        }
        [System.ComponentModel.Browsable(false)]
        public bool ValueIsNumber
        {
            get
            {
                bool Result = CheckValueType();
                return Result;
            }
        }
        /// <summary>
        /// Turns the query's result table into a jagged string array [row][column]. Because
        /// m_SelectData is set to null first, the copy steps keep nothing, and every row is rebuilt
        /// from the table. AsString takes the column index first, then the row index.
        /// </summary>
        public void ConvertDataToArray()
        {
            int a, b, LastRow;
            Analysis.ApiDL.DataTableHelper TempQuery = m_Lra_Data.DriverDataModule.GraphTable.Data;
            this.m_SelectData = null;
            {
                string[][] OldRows = this.m_SelectData;
                this.m_SelectData = new string[TempQuery.Rows.Count][];
                if (OldRows != null)
                {
                    int RowCopyCount;
                    if ((RowCopyCount = OldRows.Length) > TempQuery.Rows.Count)
                    {
                        RowCopyCount = TempQuery.Rows.Count;
                    }
                    if (RowCopyCount > 0)
                    {
                        System.Array.Copy(OldRows, this.m_SelectData, RowCopyCount);
                    }
                }
            }
            LastRow = TempQuery.Rows.Count - 1;
            for (b = 0; b <= LastRow; b++)
            {
                {
                    string[] OldColumns = this.m_SelectData[b];
                    this.m_SelectData[b] = new string[TempQuery.Columns.Count];
                    if (OldColumns != null)
                    {
                        int ColumnCopyCount;
                        if ((ColumnCopyCount = OldColumns.Length) > TempQuery.Columns.Count)
                        {
                            ColumnCopyCount = TempQuery.Columns.Count;
                        }
                        if (ColumnCopyCount > 0)
                        {
                            System.Array.Copy(OldColumns, this.m_SelectData[b], ColumnCopyCount);
                        }
                    }
                }
                int LastColumn = TempQuery.Columns.Count - 1;
                for (a = 0; a <= LastColumn; a++)
                {
                    m_SelectData[b][a] = TempQuery.AsString(a, b);
                }
            };
        }
        /// <summary>
        /// The Disposed_ flag makes repeated calls do nothing after the first one frees the query
        /// object.
        /// </summary>
        public virtual void Dispose()
        {
            if (!this.Disposed_)
            {
                this.m_Lra_Data.Free();
                this.m_Lra_Data = null;
                this.Disposed_ = true;
            }
        }
        /// <summary>
        /// Metaclass that records TLra_SQLField's type handle and links to the parent field
        /// metaclass. Its Create overloads map one-to-one onto the three constructors.
        /// </summary>
        public class hn : TLra_SummaryField.TFieldMetaClass
        {
            public hn()
            {
                FInstanceTypeHandle = typeof(TLra_SQLField).TypeHandle;
                FClassParent = TLra_SummaryField.TFieldMetaClass.Instance;
            }
            public static new readonly hn Instance;

            /// <summary>
            /// Builds the shared Instance and forces TLra_SQLField's static constructor to run.
            /// </summary>
            static hn()
            {
                Instance = new TLra_SQLField.hn();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_SQLField).TypeHandle);
            }
            public override object Create(TLra_SummaryLine AOwner)
            {
                object Result;
                Result = new TLra_SQLField(AOwner);
                return Result;
            }
            public virtual object Create(TLra_SummaryLine AOwner, string Name)
            {
                object Result;
                Result = new TLra_SQLField(AOwner, Name);
                return Result;
            }
            public virtual object Create()
            {
                object Result;
                Result = new TLra_SQLField();
                return Result;
            }
        }
        /// <summary>
        /// Forces the LraSummaryData unit class's static constructor to run before this type is
        /// first used.
        /// </summary>
        static TLra_SQLField()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraSummaryData.Units.LraSummaryData).TypeHandle);
        }
        public TLra_SQLField(TLra_SummaryLine AOwner, string Name): base(AOwner, Name)
        {
        }
        public TLra_SQLField()
        {
        }
    }
}
