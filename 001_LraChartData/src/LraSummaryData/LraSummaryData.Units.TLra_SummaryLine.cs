/*
 * Holds one line of a summary HTML report. It reads the line's layout settings and field list from
 * an ini section and writes them back, binds each field to a result and to chart data, and renders
 * the line as HTML table markup. Fields live in three lists: FAllFields holds every field object,
 * FFieldsFromAsc holds one entry per field read from the file, and FFieldsForResults groups fields
 * by result once any field is result-dependent, at which point that field is copied once per
 * result. GetHTMLFormat walks FFieldsFromAsc through WriteFieldToHTML between GetHTMLFormatHead
 * and GetHTMLFormatTail. ApplyAllSummaryFilter stores the filter that SetFieldDataSource later
 * applies to filtered graph fields. A line marked first opens the table and a line marked to close
 * it ends it, so one table can span several lines.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace LraSummaryData
{
    [TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_SummaryLine : MarshalByRefObject, IDisposable, IPersistentVirtuals
    {
        /// <summary>
        /// True when a CSS table class is configured; GetHTMLFormatHead then writes only that class
        /// and skips every inline table attribute.
        /// </summary>
        internal bool HasTableStyle()
        {
            bool result = !string.IsNullOrEmpty(m_sTableClass);
            return result;
        }

        /// <summary>
        /// Counts only the fields read from the file, not the per-result copies kept in FAllFields.
        /// </summary>
        protected internal int GetFieldsCount()
        {
            int result = FFieldsFromAsc.Count;
            return result;
        }

        /// <summary>
        /// ReadFromFile calls this first. It empties the per-result lists and the file-order list;
        /// FAllFields is left as it is.
        /// </summary>
        protected internal void ClearFields()
        {
            FFieldsForResults.Clear();
            FFieldsFromAsc.Clear();
        }

        /// <summary>
        /// Filters results by the "Result Name" dimension of the owner's summary filter. A missing
        /// dimension, or one with no values, accepts every result. With enEqual the name must be
        /// among the dimension's values; with any other flag it must not be.
        /// </summary>
        protected internal bool AcceptResultName(string aResultName)
        {
            dimension.TLra_DiscreteDimension TempDimension = (dimension.TLra_DiscreteDimension)m_Owner.SummaryFilter.GetDimensionObj("Result Name");
            bool result;
            if ((TempDimension as object) == null || TempDimension.DimensionValuesCount == 0)
            {
                result = true;
            }
            else
            {
                // Only the file-name part is compared, so a result named "C:\runs\res1.lrr" is
                // looked up as "res1.lrr".
                string Temp = SysUtils.ExtractFileName(aResultName);
                if (TempDimension.EqualFlag == dimension.TEqualType.enEqual)
                {
                    result = TempDimension.HasDimensionValue(Temp);
                }
                else
                {
                    result = !TempDimension.HasDimensionValue(Temp);
                }
            }
            return result;
        }

        /// <summary>
        /// Opens a table row indented by six spaces and followed by CRLF. A height attribute is
        /// added when TrHight was configured: a height of "20" gives '      &lt;tr height="20"
        /// &gt;'.
        /// </summary>
        protected internal string HTML_OpenRecord()
        {
            string result = "      <tr";
            if (!string.IsNullOrEmpty(m_sTrHeight))
            {
                result += " height=\"" + m_sTrHeight + "\" ";
            }
            result += ">" + "\r\n";
            return result;
        }

        /// <summary>
        /// Closing counterpart of HTML_OpenRecord. It has no trailing line break, so callers append
        /// CRLF themselves.
        /// </summary>
        protected internal string HTML_CloseRecord()
        {
            string result = "      </tr>";
            return result;
        }

        /// <summary>
        /// Appends name, value and closing text to aHTML only when the value is non-empty, so an
        /// unset setting leaves no empty attribute behind. For example, the name 'id="', the value
        /// "T1" and the closer '"' append 'id="T1"'.
        /// </summary>
        [TMethodAttribute(4u)]
        protected internal static void HTML_AddAttribute(TLra_SummaryLineMeta Self, ref string aHTML, string aAttributeName, string aAttributeValue, string aCloseAttrSymbol)
        {
            if (!string.IsNullOrEmpty(aAttributeValue))
            {
                aHTML += aAttributeName + aAttributeValue + aCloseAttrSymbol;
            }
        }

        /// <summary>
        /// Creates a field of the given type code and records it in FAllFields; the caller decides
        /// whether it also enters FFieldsFromAsc. An unknown type code makes CreateField return
        /// null, which also yields false.
        /// </summary>
        protected internal virtual bool AddField(string aName, int aType, ref TLra_SummaryField aField)
        {
            bool result;
            // A table line accepts only one field read from the file, so a second one is refused
            // and aField is set to null.
            if (m_bIsTable && FFieldsFromAsc.Count >= 1)
            {
                aField = null;
                result = false;
            }
            else
            {
                aField = CreateField(ClassType() as TLra_SummaryLineMeta, this, aName, aType);
                result = aField != null;
                if (result)
                {
                    FAllFields.Add(aField);
                }
            }
            return result;
        }

        /// <summary>
        /// Reads one field section and adds the field. A missing FieldType defaults to -1, which
        /// CreateField rejects; the line is then marked with bFatalError, and the false result
        /// stops ReadFromFile.
        /// </summary>
        protected internal bool AddAndReadField(TCustomIniFile aIniFile, string aFieldSection, string aEventName)
        {
            int aFieldType;
            bool result = true;
            int i;
            string aFieldName;
            // A field tied to an event that has no data in the result manager is skipped but still
            // returns true, so ReadFromFile keeps reading the remaining fields.
            if (string.IsNullOrEmpty(aEventName) || m_Owner.ResultManager.CheckIfDataExistForEventEx("", aEventName))
            {
                aFieldType = aIniFile.ReadInteger(aFieldSection, "FieldType", -1);
                aFieldName = aIniFile.ReadString(aFieldSection, "FieldName", "");
                TLra_SummaryField Field = null;
                if (AddField(aFieldName, aFieldType, ref Field))
                {
                    Field.ReadFormFile(aIniFile, aFieldSection);
                    FFieldsFromAsc.Add(Field);
                    // A result-dependent field is expanded into one object per result. The first
                    // object is bound to result 0 and is the only one placed in FFieldsFromAsc.
                    // With 3 results, results 1 and 2 get extra copies that live only in
                    // FAllFields and in the per-result lists.
                    if (Field.ResultDepended)
                    {
                        // The first result-dependent field switches the line into per-result mode.
                        // Lists are allocated per result, and every field created earlier is added
                        // to all of them.
                        if (!m_ResultDepended)
                        {
                            FFieldsForResults.AllocateListsForResults(m_Owner.ResultManager);
                            // The bound stops one short of the end because the last entry in
                            // FAllFields is the field just added, which is registered for result 0
                            // below instead.
                            int _Finish = FAllFields.Count - 1 - 1;
                            for (int n = 0; n <= _Finish; n++)
                            {
                                FFieldsForResults.AddForAllResults(FAllFields[n]);
                            }
                        }
                        m_ResultDepended = true;
                        Field.SpecificResult = m_Owner.ResultManager.GetResult(0);
                        FFieldsForResults.AddForResult(Field.SpecificResult, Field);
                        int _Finish_1 = m_Owner.ResultManager.GetResultCount() - 1;
                        for (i = 1; i <= _Finish_1; i++)
                        {
                            // Each copy reads the same ini section, so it has identical settings
                            // and differs only in SpecificResult.
                            Field = CreateField(ClassType() as TLra_SummaryLineMeta, this, aFieldName, aFieldType);
                            if (Field != null)
                            {
                                FAllFields.Add(Field);
                                Field.ReadFormFile(aIniFile, aFieldSection);
                                Field.SpecificResult = m_Owner.ResultManager.GetResult(i);
                                FFieldsForResults.AddForResult(Field.SpecificResult, Field);
                            }
                            else
                            {
                                // If a copy cannot be created, the line is marked fatal and the
                                // loop stops; copies already made stay in FAllFields.
                                bFatalError = true;
                                result = false;
                                break;
                            }
                        }
                    }
                    else if (m_ResultDepended)
                    {
                        // Once the line is in per-result mode, a plain field is shared by every
                        // result's list, so it appears with each result.
                        FFieldsForResults.AddForAllResults(Field);
                    }
                }
                else
                {
                    bFatalError = true;
                    result = false;
                }
            }
            return result;
        }

        /// <summary>
        /// Renders one run of fields starting at aStartFieldIndex and advances the index past that
        /// run, so GetHTMLFormat can call it repeatedly until every field is used. A run is either
        /// consecutive result-dependent fields, written as one row per accepted result, or
        /// consecutive plain fields. If a written field reports HideEntireLine, the method returns
        /// an empty string at once and leaves the flag set, so the caller drops the whole line.
        /// </summary>
        protected internal string WriteFieldToHTML(ref int aStartFieldIndex, TStringList aGraphLinks, string aPath, bool aWordReport, ref bool aHideEntireLine)
        {
            string result = null;
            aHideEntireLine = false;
            int n;
            // Tells each plain field's GetHTMLFormat whether a list of graph links was supplied.
            bool TempNotNull = (aGraphLinks as object) != null;
            // For a result-dependent field, each result's list renders from the start index; a
            // result rejected by AcceptResultName produces no row.
            if (FFieldsFromAsc[aStartFieldIndex].ResultDepended)
            {
                int _Finish = FFieldsForResults.Count - 1;
                for (n = 0; n <= _Finish; n++)
                {
                    if (AcceptResultName(FFieldsForResults[n].Result.ResultName))
                    {
                        result += HTML_OpenRecord() + FFieldsForResults[n].GetHTML(aStartFieldIndex, aPath, aWordReport, this, aGraphLinks) + HTML_CloseRecord() + "\r\n";
                        aHideEntireLine = FFieldsForResults[n].HideEntireLine;
                        if (aHideEntireLine)
                        {
                            return "";
                        }
                    }
                }
                // Skips the whole block of result-dependent fields, since they were written
                // through the per-result lists above. With fields [plain, dep, dep, plain] and a
                // start index of 1, the index ends at 3.
                while (aStartFieldIndex < FFieldsFromAsc.Count && FFieldsFromAsc[aStartFieldIndex].ResultDepended)
                {
                    aStartFieldIndex++;
                }
            }
            else
            {
                // Plain fields are written one by one. BeforeFieldWriting may suppress a field,
                // and AfterFieldWriting still runs for a suppressed field so that its link URL is
                // restored.
                while (aStartFieldIndex < FFieldsFromAsc.Count && !FFieldsFromAsc[aStartFieldIndex].ResultDepended)
                {
                    if (BeforeFieldWriting(FFieldsFromAsc[aStartFieldIndex], aGraphLinks))
                    {
                        result += FFieldsFromAsc[aStartFieldIndex].GetHTMLFormat(TempNotNull, aPath, aWordReport) + "\r\n";
                        aHideEntireLine = FFieldsFromAsc[aStartFieldIndex].HideEntireLine;
                        if (aHideEntireLine)
                        {
                            return "";
                        }
                    }
                    AfterFieldWriting(FFieldsFromAsc[aStartFieldIndex], aGraphLinks);
                    aStartFieldIndex++;
                }
                // In per-result mode the plain fields form their own row, because the head opens
                // no row for such a line.
                if (m_ResultDepended)
                {
                    result = HTML_OpenRecord() + result + HTML_CloseRecord() + "\r\n";
                }
            }
            return result;
        }

        /// <summary>
        /// Prepares a link field (type code 5) before it is written, but only when a list of
        /// generated graph pages is given. The current URL is saved first so AfterFieldWriting can
        /// restore it. Returns false, which hides the field, when the link depends on an existing
        /// graph whose URL is not in aGraphLinks.
        /// </summary>
        protected internal bool BeforeFieldWriting(TLra_SummaryField aField, TStringList aGraphLinks)
        {
            bool result = true;
            if (aField.FType == 5 && (aGraphLinks as object) != null)
            {
                aField.SaveURL();
                if (aField.DependsOnGraphExits && aGraphLinks.IndexOf(aField.URL) == -1)
                {
                    result = false;
                }
                if (result)
                {
                    int k;
                    string Temp;
                    Temp = aField.URL;
                    // An in-page anchor starting with '#' is kept as is (k = -2). A URL found in
                    // the list is replaced by its generated page name, so a URL at index 3 becomes
                    // "Report3.html". A URL not in the list becomes "NotCreated".
                    if (Temp[0] != '#')
                    {
                        k = aGraphLinks.IndexOf(Temp);
                    }
                    else
                    {
                        k = -2;
                    }
                    if (k != -1)
                    {
                        if (k != -2)
                        {
                            aField.URL = "Report" + SysUtils.IntToStr(aGraphLinks.IndexOf(Temp)) + ".html";
                        }
                    }
                    else
                    {
                        aField.URL = "NotCreated";
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Undoes the URL change made by BeforeFieldWriting, so the rewrite applies only to the
        /// current rendering.
        /// </summary>
        protected internal void AfterFieldWriting(TLra_SummaryField aField, TStringList aGraphLinks)
        {
            if (aField.FType == 5 && (aGraphLinks as object) != null)
            {
                aField.RestoreURL();
            }
        }

        /// <summary>
        /// Sets defaults that match ReadFromFile's fallbacks, such as one empty line, and creates
        /// the three field lists. Only FAllFields, the list that holds every field object including
        /// per-result copies, is built with true.
        /// </summary>
        public TLra_SummaryLine(TLra_SummaryData AOwner)
            : base()
        {
            TPersistentHelper.Create(this);
            m_Owner = AOwner;
            m_NumEmptyLines = 1;
            m_sEventType = "";
            m_sFileExtInResult = "";
            bFatalError = false;
            FAllFields = new TLra_SummaryFieldList(true);
            FFieldsFromAsc = new TLra_SummaryFieldList(false);
            FFieldsForResults = new TLra_SummaryFieldListForAllResults(false);
        }

        /// <summary>
        /// Builds the line, then loads its settings and fields from the given ini section.
        /// </summary>
        public TLra_SummaryLine(TLra_SummaryData AOwner, TCustomIniFile IniFile, string Section)
            : this(AOwner)
        {
            ReadFromFile(IniFile, Section);
        }

        /// <summary>
        /// Frees the three field lists once; after that, Disposed_ makes later calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FFieldsForResults.Free();
                FFieldsFromAsc.Free();
                FAllFields.Free();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Replaces the line's settings and fields with those in an ini section. Missing keys fall
        /// back to defaults: one empty line, not a table, and a scroll height of "200".
        /// CloseHTMLTable defaults to the LastLine value, so a last line closes its table unless
        /// configured otherwise. Fields are read from the sections Section plus "_Field0",
        /// "_Field1" and so on, up to FieldCount, stopping at the first field that fails.
        /// </summary>
        public void ReadFromFile(TCustomIniFile IniFile, string Section)
        {
            ClearFields();
            int FieldCount, i;
            FieldCount = IniFile.ReadInteger(Section, "FieldCount", 0);
            m_NumEmptyLines = IniFile.ReadInteger(Section, "EmptyLinesCount", 1);
            m_bIsTable = IniFile.ReadBool(Section, "IsTable", false);
            m_bIsFirst = IniFile.ReadBool(Section, "FirstLine", false);
            m_bIsLast = IniFile.ReadBool(Section, "LastLine", false);
            m_bCloseHTMLTable = IniFile.ReadBool(Section, "CloseHTMLTable", m_bIsLast);
            m_sBGcolor = IniFile.ReadString(Section, "bgcolor", "");
            m_sCols = IniFile.ReadString(Section, "cols", "");
            m_sWidth = IniFile.ReadString(Section, "fwidth", "");
            m_WidthClass = IniFile.ReadString(Section, "fwidthClass", "");
            m_WidthScrollClass = IniFile.ReadString(Section, "fwidthClassScroll", "");
            m_sHeight = IniFile.ReadString(Section, "height", "");
            m_sBackground = IniFile.ReadString(Section, "Background", "");
            m_sBorder = IniFile.ReadString(Section, "Border", "");
            m_sBorderColorDark = IniFile.ReadString(Section, "borderColorDark", "");
            m_sCellPadding = IniFile.ReadString(Section, "cellPadding", "");
            m_sCellSpacing = IniFile.ReadString(Section, "cellSpacing", "");
            m_sBorderColor = IniFile.ReadString(Section, "borderColor", "");
            m_sAlign = IniFile.ReadString(Section, "align", "");
            m_sBorderColorLight = IniFile.ReadString(Section, "borderColorLight", "");
            // The key is spelled "TrHight" both here and in SaveToFile, so the two must change
            // together.
            m_sTrHeight = IniFile.ReadString(Section, "TrHight", "");
            m_sTableLeft = IniFile.ReadString(Section, "TableLeft", "");
            m_sNameAsTraget = IniFile.ReadString(Section, "NameAsTarget", "");
            m_sTableSummary = IniFile.ReadString(Section, "TableSummary", "");
            m_sTableClass = IniFile.ReadString(Section, "TableClass", "");
            m_bNoHTML = IniFile.ReadBool(Section, "NoHTML", false);
            m_bAddScroll = IniFile.ReadBool(Section, "AddScroll", false);
            m_sDivePixels = IniFile.ReadString(Section, "ScrollSize", "200");
            m_DependSLA = IniFile.ReadBool(Section, "DependSLA", false);
            m_TableID = IniFile.ReadString(Section, "TableID", "");
            FFieldsForResults.Clear();
            int _Finish = FieldCount - 1;
            for (i = 0; i <= _Finish; i++)
            {
                string FieldSection = Section + "_Field" + SysUtils.IntToStr(i);
                string EventName = IniFile.ReadString(FieldSection, "EventName", "");
                if (!AddAndReadField(IniFile, FieldSection, EventName))
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the settings under the same keys ReadFromFile uses. FieldCount is the size of
        /// FFieldsFromAsc, so one section is written per field read from the file. Per-result
        /// copies are not saved; ReadFromFile rebuilds them from the result count at load time.
        /// </summary>
        public void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            IniFile.WriteInteger(Section, "FieldCount", FFieldsFromAsc.Count);
            IniFile.WriteInteger(Section, "EmptyLinesCount", m_NumEmptyLines);
            IniFile.WriteBool(Section, "IsTable", m_bIsTable);
            IniFile.WriteString(Section, "EventType", m_sEventType);
            IniFile.WriteString(Section, "FileResExt", m_sFileExtInResult);
            IniFile.WriteBool(Section, "FirstLine", m_bIsFirst);
            IniFile.WriteBool(Section, "LastLine", m_bIsLast);
            IniFile.WriteBool(Section, "CloseHTMLTable", m_bCloseHTMLTable);
            IniFile.WriteString(Section, "bgcolor", m_sBGcolor);
            IniFile.WriteString(Section, "cols", m_sCols);
            IniFile.WriteString(Section, "fwidth", m_sWidth);
            IniFile.WriteString(Section, "fwidthClass", m_WidthClass);
            IniFile.WriteString(Section, "fwidthClassScroll", m_WidthScrollClass);
            IniFile.WriteString(Section, "height", m_sHeight);
            IniFile.WriteString(Section, "Background", m_sBackground);
            IniFile.WriteString(Section, "Border", m_sBorder);
            IniFile.WriteString(Section, "borderColorDark", m_sBorderColorDark);
            IniFile.WriteString(Section, "cellPadding", m_sCellPadding);
            IniFile.WriteString(Section, "cellSpacing", m_sCellSpacing);
            IniFile.WriteString(Section, "borderColor", m_sBorderColor);
            IniFile.WriteString(Section, "align", m_sAlign);
            IniFile.WriteString(Section, "borderColorLight", m_sBorderColorLight);
            IniFile.WriteString(Section, "TrHight", m_sTrHeight);
            IniFile.WriteString(Section, "TableLeft", m_sTableLeft);
            IniFile.WriteString(Section, "NameAsTarget", m_sNameAsTraget);
            IniFile.WriteString(Section, "TableSummary", m_sTableSummary);
            IniFile.WriteString(Section, "TableClass", m_sTableClass);
            IniFile.WriteBool(Section, "NoHTML", m_bNoHTML);
            IniFile.WriteBool(Section, "AddScroll", m_bAddScroll);
            IniFile.WriteString(Section, "ScrollSize", m_sDivePixels);
            IniFile.WriteBool(Section, "DependSLA", m_DependSLA);
            IniFile.WriteString(Section, "TableID", m_TableID);
            int i;
            int _Finish = FFieldsFromAsc.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                FFieldsFromAsc[i].SaveToFile(IniFile, Section + "_Field" + SysUtils.IntToStr(i));
            }
        }

        /// <summary>
        /// Binds one field to its data. A field tied to a specific result uses that result; any
        /// other field uses the given one. For a field with a template name, the chart template
        /// file is opened from the data directory, used to build chart data, and freed in the
        /// finally block. SetDataSource is called on every field, with or without a template.
        /// </summary>
        public void SetFieldDataSource(TLra_SummaryField aField, LraResult.TLra_Result Result, LraChartFactory.TLra_ChartFactory ChartFactory)
        {
            LraResult.TLra_Result UsedResult;
            if (aField.SpecificResult == null)
            {
                UsedResult = Result;
            }
            else
            {
                UsedResult = aField.SpecificResult;
            }
            LraResult.TLra_Result[] Results = new LraResult.TLra_Result[] { UsedResult };
            if (!string.IsNullOrEmpty(aField.TemplateName))
            {
                // A template name is taken to mean a TLra_GraphSQLField; the cast throws for any
                // other field type.
                TLra_GraphSQLField GraphSQLField = (TLra_GraphSQLField)aField;
                string TemplateFileName = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + aField.TemplateName + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
                LraChart.TLra_ChartTemplate ChartTemplate = new LraChart.TLra_ChartTemplate(TemplateFileName);
                try
                {
                    // When a table name already exists and the template is an SQL chart, chart
                    // data is built directly on that table and refreshed, and the factory is not
                    // used.
                    if (!string.IsNullOrEmpty(GraphSQLField.m_GraphTableName) && ChartTemplate.GetChartType() == LRTypes.TLra_ChartType.enSQLChart)
                    {
                        GraphSQLField.ChartData = new LraChartData.TLra_SingleChartData(UsedResult, TemplateFileName, true);
                        GraphSQLField.ChartData.SetTableName(GraphSQLField.m_GraphTableName, false);
                        GraphSQLField.ChartData.Refresh();
                    }
                    // An unfiltered field gets factory chart data only when no SQL-chart table was
                    // set up above. The created table name is stored so that later calls take the
                    // SQL-table path.
                    if (!GraphSQLField.IsFilterd(UsedResult))
                    {
                        if (string.IsNullOrEmpty(GraphSQLField.m_GraphTableName) || ChartTemplate.GetChartType() != LRTypes.TLra_ChartType.enSQLChart)
                        {
                            GraphSQLField.ChartData = ChartFactory.CreateChartData(ChartTemplate, Results, true, true);
                            GraphSQLField.m_GraphTableName = GraphSQLField.ChartData.DataObj.CurrentTable;
                        }
                    }
                    else
                    {
                        //
                        // if the table does not already created by BLA or Template with SQL Chart do it and filter it
                        //	
                        if (string.IsNullOrEmpty(GraphSQLField.m_GraphTableName) || ChartTemplate.GetChartType() != LRTypes.TLra_ChartType.enSQLChart)
                        {
                            // The filtered path passes false as the factory's third argument and
                            // then applies the filter stored by ApplyAllSummaryFilter. That method
                            // must therefore run before this one for the filter to take effect.
                            GraphSQLField.ChartData = ChartFactory.CreateChartData(ChartTemplate, Results, false, true);
                            GraphSQLField.m_GraphTableName = GraphSQLField.ChartData.DataObj.CurrentTable;
                        }
                        GraphSQLField.ApplySummaryFilter(m_lcSummaryFilter);
                        // Value is compared with -1 inside a tolerance of 0.00001 instead of
                        // exactly, since it is a floating-point number; only in that case is the
                        // chart data refreshed.
                        if (GraphSQLField.Value > -1.00001 && GraphSQLField.Value < -0.99999)
                        {
                            GraphSQLField.ChartData.Refresh();
                        }
                    }
                }
                finally
                {
                    ChartTemplate.Free();
                }
            }
            aField.SetDataSource(UsedResult, ChartFactory);
        }

        /// <summary>
        /// Calls SetDataBaseName only on fields with type code 7, which CreateField builds as
        /// TLra_MultiGraphField.
        /// </summary>
        public void SetDataBaseName()
        {
            int i;
            int _Finish = FAllFields.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                if (FAllFields[i].FType == 7)
                {
                    FAllFields[i].SetDataBaseName();
                }
            }
        }

        /// <summary>
        /// access to the unduplicated list for HTML report only(used by editor to show available fields list).
        /// </summary>
        public virtual TLra_SummaryField GetField(int index)
        {
            // An index outside 0 to FieldsCount-1 yields null instead of throwing.
            TLra_SummaryField result;
            if (index >= FFieldsFromAsc.Count || index < 0)
            {
                result = null;
            }
            else
            {
                result = FFieldsFromAsc[index];
            }
            return result;
        }

        /// <summary>
        /// Fetches data for every field object, per-result copies included; the result is always
        /// true.
        /// </summary>
        public bool Refresh()
        {
            int i;
            int _Finish = FAllFields.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                FAllFields[i].GetData();
            }
            bool result = true;
            return result;
        }

        /// <summary>
        /// Binds every field object, copies included, through SetFieldDataSource. While a progress
        /// object exists, pending window messages are processed before each field so the user
        /// interface keeps responding during long loads.
        /// </summary>
        public void SetAllDataSource(LraResult.TLra_Result aResult, LraChartFactory.TLra_ChartFactory aChartFactory)
        {
            int i;
            int _Finish = FAllFields.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                if ((UIGeneralClasses.Units.UIGeneralClasses.GetProgressObject() as object) != null)
                {
                    Borland.Vcl.Units.Forms.Application.ProcessMessages();
                }
                SetFieldDataSource(FAllFields[i], aResult, aChartFactory);
            }
        }

        /// <summary>
        /// Releases the data sources of every field object, copies included.
        /// </summary>
        public void FreeAllDataSources()
        {
            int i;
            int _Finish = FAllFields.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                FAllFields[i].FreeDataSources();
            }
        }

        public virtual string GetHTMLFormat(string aPath, TStringList GraphLinks, [DefaultParameterValue(false)] bool aWordReport)
        {
            //
            // in case of SLA Breaches report this line exists only if there are rules in workspace
            // so the below code return empty if SLA exists but there are no rule in workspace
            //
            if (m_DependSLA)
            {
                // The SLA check uses the owner's default result, not the result of any single
                // field.
                LraResult.TLra_Result Result = Owner.DefaultResult;
                var pSLASupervisor = Result.SLASupervisor;
                if (pSLASupervisor == null || pSLASupervisor.GetNumOfDefinedRules() <= 0)
                {
                    return SysUtils.EmptyStr;
                }
            }
            // Builds the HTML for the whole line: the head, the field runs from WriteFieldToHTML,
            // then the tail. If any field asks to hide the entire line, the whole result is an
            // empty string.
            string result = "";
            result = GetHTMLFormatHead("IE");
            int i = 0;
            string st = "";
            bool aHideEntireLine = false;
            // Each call advances i by at least one field unless the line is hidden, and in that
            // case the method returns, so the loop always ends.
            while (i < FFieldsFromAsc.Count)
            {
                st = "";
                st = WriteFieldToHTML(ref i, GraphLinks, aPath, aWordReport, ref aHideEntireLine);
                if (aHideEntireLine)
                {
                    return "";
                }
                result += st + "\r\n";
            }
            result += GetHTMLFormatTail("IE");
            return result;
        }

        /// <summary>
        /// Returns null when NoHTML is set. Otherwise it writes an optional named anchor first. On
        /// a first line only, it then adds the optional scroll div and the opening table tag. For a
        /// line that is neither a table line nor result-dependent, it finally opens a row.
        /// </summary>
        public string GetHTMLFormatHead([DefaultParameterValue("IE")] string DefBrowser)
        {
            string result = null;
            if (!m_bNoHTML)
            {
                string tempHead = "";
                HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "<a name=\"", m_sNameAsTraget, "\"></a>\r\n");
                if (m_bIsFirst)
                {
                    // Scrolling applies only when AddScroll is set and the first field reports
                    // that it needs scrolling. GetHTMLFormatTail tests the same condition to close
                    // the div, so the two must stay in step. A width class is preferred over the
                    // pixel width.
                    bool TempVarNotNull = m_bAddScroll && FFieldsFromAsc.Count > 0 && FFieldsFromAsc[0].NeedsScroll();
                    if (TempVarNotNull)
                    {
                        if (!string.IsNullOrEmpty(m_WidthClass))
                        {
                            tempHead += "<div style=\"overflow:auto;height:" + m_sDivePixels + "px\" class=\"" + m_WidthClass + "\">" + "\r\n";
                        }
                        else if (!string.IsNullOrEmpty(m_sWidth))
                        {
                            tempHead += "<div style=\"overflow:auto;height:" + m_sDivePixels + "px; width:" + m_sWidth + "px\">" + "\r\n";
                        }
                    }
                    tempHead += "<table ";
                    // The id attribute is written only when a TableID is configured.
                    HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "id=\"", TableID, "\"");
                    string tempClassToken = " class=\"";
                    // A configured table class replaces all inline styling; none of the colour,
                    // border, spacing or width settings below are written in that case.
                    if (HasTableStyle())
                    {
                        tempHead += " class=\"" + m_sTableClass + "\" ";
                    }
                    else
                    {
                        // The style attribute is written when any of bgcolor, TableLeft, cols or
                        // cellSpacing is set; cols is added inside this branch as its own
                        // attribute after the style.
                        if (!string.IsNullOrEmpty(m_sBGcolor) || 
                            !string.IsNullOrEmpty(m_sTableLeft) || 
                            !string.IsNullOrEmpty(m_sCols) ||
                            !string.IsNullOrEmpty(m_sCellSpacing))
                        {
                            tempHead += "style = \"";
                            HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "margin-left: ", m_sTableLeft, ";");
                            HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, " background-color: ", m_sBGcolor, ";");
                            // A cellSpacing of "0" is expressed as border-collapse in the style; a
                            // non-zero value is written further down as a cellSpacing attribute
                            // instead.
                            if (!string.IsNullOrEmpty(m_sCellSpacing) && SysUtils.StrToInt(m_sCellSpacing) == 0)
                            {
                                tempHead += " border-collapse: collapse;";
                            }
                            tempHead += "\" ";
                            HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "cols=\"", m_sCols, "\" ");
                        }
                        // Inside a scroll div the table takes the scroll width class, or a reduced
                        // pixel width; outside one it takes the plain width class or the full
                        // width.
                        if (TempVarNotNull)
                        {
                            if (!string.IsNullOrEmpty(m_WidthScrollClass))
                            {
                                tempClassToken = AddClassAttribute(tempClassToken, m_WidthScrollClass);
                            }
                            else if (!string.IsNullOrEmpty(m_sWidth))
                            {
                                // Inside a scroll div the pixel width is reduced by 20 but not
                                // below zero: "500" gives width="480", and "10" gives width="0".
                                int IntVal = global::System.Math.Max((SysUtils.StrToInt(m_sWidth) - 20), 0);
                                tempHead += "width=\"" + SysUtils.IntToStr(IntVal) + "\" ";
                            }
                        }
                        else
                        {
                            if (!string.IsNullOrEmpty(m_WidthClass))
                            {
                                tempClassToken = AddClassAttribute(tempClassToken, m_WidthClass);
                            }
                            else if (!string.IsNullOrEmpty(m_sWidth))
                            {
                                tempHead += "width=\"" + m_sWidth + "\" ";
                            }
                        }
                        HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "height=\"", m_sHeight, "\" ");
                        HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "border=\"", m_sBorder, "\" ");
                        HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "borderColorDark=\"", m_sBorderColorDark, "\" ");
                        HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "cellPadding=\"", m_sCellPadding, "\" ");
                        if (!string.IsNullOrEmpty(m_sCellSpacing) && SysUtils.StrToInt(m_sCellSpacing) != 0)
                        {
                            tempHead += "cellSpacing=\"" + m_sCellSpacing + "\" ";
                        }
                        HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "borderColor=\"", m_sBorderColor, "\" ");
                        HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "align=\"", m_sAlign, "\" ");
                        HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "borderColorLight=\"", m_sBorderColorLight, "\" ");
                    }
                    HTML_AddAttribute(ClassType() as TLra_SummaryLineMeta, ref tempHead, "summary=\"", m_sTableSummary, "\" ");
                    // The class token starts as ' class="' and gains names through
                    // AddClassAttribute. It is written only if a name was added, because an
                    // untouched token closes to ' class=""'.
                    tempClassToken += "\"";
                    if (tempClassToken != " class=\"\"")
                    {
                        tempHead += tempClassToken;
                    }
                    tempHead += " >" + "\r\n";
                }
                // Result-dependent lines open their rows in WriteFieldToHTML, so neither they nor
                // table lines get a row here; the tail uses the same test to close it.
                if (!IsTable && !m_ResultDepended)
                {
                    tempHead += HTML_OpenRecord();
                }
                result = tempHead;
            }
            return result;
        }

        /// <summary>
        /// With NoHTML set, only the trailing line breaks are returned. Otherwise the tail closes
        /// the row under the same condition the head used to open it, closes the table when
        /// CloseHTMLTable is set, and on a last line adds the empty lines and then closes the
        /// scroll div after the table.
        /// </summary>
        public string GetHTMLFormatTail([DefaultParameterValue("IE")] string DefBrowser)
        {
            string result;
            if (m_bNoHTML)
            {
                result = AddEmptyLines();
            }
            else
            {
                string tempTail = "";
                if (!IsTable && !m_ResultDepended)
                {
                    tempTail = "      </tr>\r\n";
                }
                if (m_bCloseHTMLTable)
                {
                    tempTail += "</table> " + "\r\n" + "  <br>" + "\r\n";
                }
                if (m_bIsLast)
                {
                    tempTail += AddEmptyLines();
                    if (m_bAddScroll && FFieldsFromAsc.Count > 0 && FFieldsFromAsc[0].NeedsScroll())
                    {
                        tempTail += "</div><br>";
                    }
                }
                result = tempTail;
            }
            return result;
        }

        /// <summary>
        /// Stores the filter for later use by SetFieldDataSource and passes it to every field
        /// object, copies included.
        /// </summary>
        public void ApplyAllSummaryFilter(filterdata.TLra_FilterData aSummaryFilter)
        {
            m_lcSummaryFilter = aSummaryFilter;
            int i;
            int _Finish = FAllFields.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                FAllFields[i].ApplySummaryFilter(aSummaryFilter);
            }
        }

        /// <summary>
        /// Returns NumEmptyLines copies of "&lt;br&gt;": a count of 2 gives "&lt;br&gt;&lt;br&gt;",
        /// and a count of 0 or less gives an empty string.
        /// </summary>
        public string AddEmptyLines()
        {
            string result;
            int i;
            string sTemp = "";
            int _Finish = m_NumEmptyLines - 1;
            for (i = 0; i <= _Finish; i++)
            {
                sTemp += "<br>";
            }
            result = sTemp;
            return result;
        }

        /// <summary>
        /// Sets the template flag on every field object, copies included.
        /// </summary>
        public void SetFiledsToTemplate(bool aToTemalate)
        {
            int i;
            int _Finish = FAllFields.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                FAllFields[i].bToTemplate = aToTemalate;
            }
        }

        /// <summary>
        /// access to the unduplicated list for HTML report only(used by editor to show available fields list).
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Fields"), Browsable(false)]
        public TLra_SummaryField this[int index]
        {
            get
            {
                // Delegates to GetField, so an out-of-range index returns null.
                TLra_SummaryField result = GetField(index);
                return result;
            }
        }

        [Browsable(false)]
        public int FieldsCount
        {
            get
            {
                // Same count as GetFieldsCount: fields read from the file, excluding per-result
                // copies.
                int result = GetFieldsCount();
                return result;
            }
        }

        [Browsable(false)]
        public int NumEmptyLines
        {
            get
            {
                int result = m_NumEmptyLines;
                return result;
            }
            set
            {
                m_NumEmptyLines = value;
            }
        }

        [Browsable(false)]
        public bool IsTable
        {
            get
            {
                bool result = m_bIsTable;
                return result;
            }
            set
            {
                m_bIsTable = value;
            }
        }

        [Browsable(false)]
        public string EventType
        {
            get
            {
                string result = m_sEventType;
                return result;
            }
            set
            {
                m_sEventType = value;
            }
        }

        [Browsable(false)]
        public bool IsFirst
        {
            // Read-only here; it is set only from the FirstLine key in ReadFromFile.
            get
            {
                bool result = m_bIsFirst;
                return result;
            }
        }

        [Browsable(false)]
        public bool IsLast
        {
            get
            {
                bool result = m_bIsLast;
                return result;
            }
            set
            {
                m_bIsLast = value;
            }
        }

        [Browsable(false)]
        public bool CloseHTMLTable
        {
            get
            {
                bool result = m_bCloseHTMLTable;
                return result;
            }
            set
            {
                m_bCloseHTMLTable = value;
            }
        }

        /// <summary>
        /// Passes the title changes to every field object, copies included.
        /// </summary>
        public void ChangeDynamicTitleFields(TStringList aTitleChanges)
        {
            int i;
            int _Finish = FAllFields.Count - 1;
            for (i = 0; i <= _Finish; i++)
            {
                FAllFields[i].ChangeDynamicTitleFields(aTitleChanges);
            }
        }

        /// <summary>
        /// Gathers image file names from each field in FFieldsFromAsc into a new list that the
        /// caller receives. Per-result copies are not visited.
        /// </summary>
        public virtual TStringList GetAllImageFilesName()
        {
            TStringList result;
            int i;
            TStringList TempList;
            TStringList ret = new TStringList();
            ret.Duplicates = TDuplicates.dupIgnore;
            int _Finish = FieldsCount - 1;
            for (i = 0; i <= _Finish; i++)
            {
                TempList = this[i].GetAllImageFilesName();
                ret.AddStrings(TempList);
            }
            result = ret;
            return result;
        }

        [Browsable(false)]
        public string WidthClass
        {
            get
            {
                string result = m_WidthClass;
                return result;
            }
            set
            {
                m_WidthClass = value;
            }
        }

        [Browsable(false)]
        public string WidthScrollClass
        {
            get
            {
                string result = m_WidthScrollClass;
                return result;
            }
            set
            {
                m_WidthScrollClass = value;
            }
        }

        [Browsable(false)]
        public bool DependSLA
        {
            get
            {
                bool result = m_DependSLA;
                return result;
            }
            set
            {
                m_DependSLA = value;
            }
        }

        [Browsable(false)]
        public bool ResultDepended
        {
            // Becomes true once AddAndReadField reads a result-dependent field, and decides
            // whether rows are written per result.
            get
            {
                bool result = m_ResultDepended;
                return result;
            }
        }

        [Browsable(false)]
        public string TableID
        {
            get
            {
                string result = m_TableID;
                return result;
            }
            set
            {
                m_TableID = value;
            }
        }

        /// <summary>
        /// Appends a class name to an open class clause, adding a space only between names: the
        /// bare ' class="' plus "a" gives ' class="a', and adding "b" then gives ' class="a b'.
        /// </summary>
        public string AddClassAttribute(string currentClassClause, string newClass)
        {
            string result = null;
            if (currentClassClause == " class=\"")
            {
                result = currentClassClause + newClass;
            }
            else
            {
                result = currentClassClause + " " + newClass;
            }
            return result;
        }

        [Browsable(false)]
        public TLra_SummaryData Owner
        {
            get
            {
                TLra_SummaryData result = m_Owner;
                return result;
            }
            set
            {
                m_Owner = value;
            }
        }

        /// <summary>
        /// Maps a field type code from the ini file to a field class. Codes not listed, such as 8
        /// or -1, return null, which AddField and AddAndReadField treat as failure. Codes 5 and 7
        /// are also tested by number elsewhere in this class, so renumbering them breaks link
        /// rewriting and SetDataBaseName.
        /// </summary>
        [TMethodAttribute(4u)]
        public static TLra_SummaryField CreateField(TLra_SummaryLineMeta Self, TLra_SummaryLine aLine, string aName, int aType)
        {
            TLra_SummaryField result;
            switch (aType)
            {
                case 0:
                    result = new TLra_GraphSQLField(aLine, aName);
                    break;
                case 1:
                    result = new TLra_SQLField(aLine, aName);
                    break;
                case 2:
                    result = new TLra_MetaDataField(aLine, aName);
                    break;
                case 3:
                    result = new TLra_HeaderField(aLine, aName);
                    break;
                case 4:
                    result = new TLra_ImageField(aLine, aName);
                    break;
                case 5:
                    result = new TLra_LinkField(aLine, aName);
                    break;
                case 6:
                    result = new TLra_GridField(aLine, aName);
                    break;
                case 7:
                    result = new TLra_MultiGraphField(aLine, aName);
                    break;
                case 12:
                    result = new TLra_SLAMultiGraphField(aLine, aName);
                    break;
                case 9:
                    result = new TLra_MultiGraphSpanBarsField(aLine, aName);
                    break;
                case 10:
                    result = new TLra_AlertsField(aLine, aName);
                    break;
                case 11:
                    result = new TLra_SLAField(aLine, aName);
                    break;
                case 13:
                    result = new TLra_TxSLAView(aLine, aName);
                    break;
                case 14:
                    result = new TLra_WorstTxField(aLine, aName);
                    break;
                case 15:
                    result = new TLra_TeasersGeneratorField(aLine, aName);
                    break;
                case 16:
                    result = new TLra_SlaHeaderField(aLine, aName);
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The persistence members forward to TPersistentHelper. The explicit interface versions
        /// call these virtual ones so that subclass overrides take effect.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentVirtuals.AssignTo(MarshalByRefObject Dest)
        {
            this.AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentVirtuals.DefineProperties(TFiler Filer)
        {
            this.DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentVirtuals.GetOwner()
        {
            return this.GetOwner();
        }

        /// <summary>
        /// Runs only the persistent setup; the owner, the defaults and the field lists are assigned
        /// by the constructor that takes an owner.
        /// </summary>
        public TLra_SummaryLine()
            : base()
        {
            TPersistentHelper.Create(this);
        }

        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// The object members below forward to TObjectHelper, with the static ones taking the
        /// metaclass as Self.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasTypeAttribute(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethodAttribute(4u)]
        public static string ClassName(TLra_SummaryLineMeta Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethodAttribute(4u)]
        public static bool ClassNameIs(TLra_SummaryLineMeta Self, string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethodAttribute(4u)]
        [return: TAliasTypeAttribute(typeof(TClass))]
        public static TClass ClassParent(TLra_SummaryLineMeta Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethodAttribute(4u)]
        public static Type ClassInfo(TLra_SummaryLineMeta Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethodAttribute(4u)]
        public static bool InheritsFrom(TLra_SummaryLineMeta Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethodAttribute(4u)]
        public static MemberInfo MethodAddress(TLra_SummaryLineMeta Self, string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethodAttribute(4u)]
        public static string MethodName(TLra_SummaryLineMeta Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress(string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        static TLra_SummaryLine()
        {
            // Forces the class constructor of the LraSummaryData unit to run before this class is
            // first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        [System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
        public class TLra_SummaryLineMeta : TClass
        {
            /// <summary>
            /// The Create overloads mirror the three constructors, so code holding the metaclass
            /// can build lines without naming the type.
            /// </summary>
            public virtual object Create(TLra_SummaryData AOwner)
            {
                object result = new TLra_SummaryLine(AOwner);
                return result;
            }
            public virtual object Create(TLra_SummaryData AOwner, TCustomIniFile IniFile, string Section)
            {
                object result = new TLra_SummaryLine(AOwner, IniFile, Section);
                return result;
            }
            public virtual object Create()
            {
                object result = new TLra_SummaryLine();
                return result;
            }
            public TLra_SummaryLineMeta()
                : base()
            {
                // Stores the type handle of TLra_SummaryLine as the type this metaclass stands
                // for.
                FInstanceTypeHandle = typeof(TLra_SummaryLine).TypeHandle;
            }
            public static new readonly TLra_SummaryLineMeta Instance;

            static TLra_SummaryLineMeta()
            {
                // Instance is the shared metaclass object; the class constructor of
                // TLra_SummaryLine is forced to run right after it is created.
                Instance = new TLra_SummaryLineMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_SummaryLine).TypeHandle);
            }
        }
    }
}
