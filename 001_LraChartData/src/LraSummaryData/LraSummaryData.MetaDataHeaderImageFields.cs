/*
 * Builds three kinds of summary-report cells: meta data values drawn from a test result, header
 * captions, and images. Each field is loaded from and saved to an INI section through ReadFormFile
 * and SaveToFile. For meta data fields, SetDataSource must come before GetData, which fills
 * m_sValue. GetHTMLFormat then renders the cell as an HTML td (or th for table headers), and
 * GetXLFormat returns it as spreadsheet cells. Each field type has a nested metaclass whose shared
 * Instance creates that type with the matching constructor, so callers can build fields by type.
 */
using System;
using System.ComponentModel;
using System.Linq;
using Borland.Vcl;
using LRTypes;
using System.Runtime.InteropServices;

namespace LraSummaryData
{
    [Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_MetaDataField : LraSummaryData.TLra_SummaryField, IDisposable
    {
        // request ids of the meta data values
        private const int RequestStartDate = 0;
        private const int RequestEndDate = 1;
        private const int RequestResultName = 2;
        private const int RequestDuration = 3;
        private const int RequestPeriod = 4;
        /// <summary>
        /// Id 5 has no case in GetData, so a meta data field with that id, or with any other
        /// unlisted id, falls to the default branch and keeps an empty value; TLra_HeaderField uses
        /// 5 for its own caption handling.
        /// </summary>
        private const int RequestTestName = 6;

        /// <summary>
        /// Resets the value and data source so a field read from a file holds no result until
        /// SetDataSource is called.
        /// </summary>
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            base.Initialize(AOwner);
            m_sValue = "";
            m_DataSource = null;
            m_Type = 2; // meta data field
        }
        public TLra_MetaDataField(TLra_SummaryLine AOwner)
            : base(AOwner)
        {
        }
        // read data view from file with old format
        public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, string Section)
        {
            // RequestId falls back to -1 when the key is absent, and -1 matches none of the
            // request constants, so GetData leaves such a field empty. FValue is read back so that
            // a stored value is still available when no data source is set.
            base.ReadFormFile(IniFile, Section);
            m_TableName = IniFile.ReadString(Section, "TableName", "");
            m_bTimeBased = IniFile.ReadBool(Section, "TimeBased", false);
            m_iRequestId = IniFile.ReadInteger(Section, "RequestId", -1);
            m_sValue = IniFile.ReadString(Section, "FValue", ""); // We need those values for the CSV files displayed in html because there is nowhere to get these data
        }
        /// <summary>
        /// Recomputes m_sValue from m_DataSource according to m_iRequestId and always returns a
        /// fresh TReturnCodes. m_DataSource is read before the request switch for every id, so
        /// SetDataSource must already have been called. The result-name and test-name requests also
        /// reach the result manager through Owner.Owner.
        /// </summary>
        public override TReturnCodes GetData()
        {
            TReturnCodes Result;
            int i;
            int Now;
            int RelativeTime;
            int DeltaTime;
            string Temp;
            string tmpColName;
            string EdgeEndText;
            string DateFormat;
            string TimeFormat = "hh:nn:ss";
            TStringList Names;
            TimeRecord TmpTime;

            // Cleared first so that ids without a case, and list joins over zero results, yield an
            // empty string rather than a stale one.
            m_sValue = "";
            // Picks the date and time patterns used for the start, end and period strings. Codes
            // 0, 1 and any unknown code keep the 24-hour "hh:nn:ss" time; only 2 and 3 replace it.
            switch (m_DataSource.TimeFormatCode)
            {
                case 0: // day first
                    DateFormat = "dd/mm/yyyy";
                    break;
                case 1: // month first
                    DateFormat = "mm/dd/yyyy";
                    break;
                case 2: // 12-hour clock, short month name
                    TimeFormat = "hh:nn:ss AM/PM";
                    DateFormat = "dd-mmm-yyyy";
                    break;
                case 3: // system short formats
                    TimeFormat = Borland.Vcl.Units.SysUtils.ShortTimeFormat;
                    DateFormat = Borland.Vcl.Units.SysUtils.ShortDateFormat;
                    break;
                default:
                    DateFormat = Borland.Vcl.Units.SysUtils.ShortDateFormat;
                    break;
            }
            // The end is shown one unit before EndTime, and the duration is likewise one less than
            // the relative end. For example, an EndTime with RelativeTime 3601 gives a duration
            // string built from 3600.
            TmpTime = m_DataSource.EndTime;
            Now = TmpTime.AbsoluteTime - 1;
            TmpTime = m_DataSource.EndTime;
            RelativeTime = TmpTime.RelativeTime - 1;
            switch (m_iRequestId)
            {
                case RequestStartDate:
                    // Date and time are separated by five spaces here and in the end date, but by
                    // three spaces in the period string below.
                    m_sValue = Workarounds.Units.Workarounds.FormatDateTimeInterop(DateFormat + "     " + TimeFormat, LraTime.Units.LraTime.GetTimeStructure(0, m_DataSource.StartTime.AbsoluteTime, false));
                    break;
                case RequestEndDate:
                    m_sValue = Workarounds.Units.Workarounds.FormatDateTimeInterop(DateFormat + "     " + TimeFormat, LraTime.Units.LraTime.GetTimeStructure(0, Now, false));
                    break;
                case RequestPeriod:
                    // The period reuses Temp and tmpColName as scratch strings for the formatted
                    // start and end. They are joined as resource prefix + start + " - " + end.
                    Temp = Workarounds.Units.Workarounds.FormatDateTimeInterop(DateFormat + "   " + TimeFormat, LraTime.Units.LraTime.GetTimeStructure(0, m_DataSource.StartTime.AbsoluteTime, false));
                    tmpColName = Workarounds.Units.Workarounds.FormatDateTimeInterop(DateFormat + "   " + TimeFormat, LraTime.Units.LraTime.GetTimeStructure(0, Now, false));
                    m_sValue = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:PERIOD_CONST") + Temp + " - " + tmpColName;
                    break;
                case RequestResultName:
                    // With ResultDepended the value comes from this field's own data source;
                    // otherwise every result known to the result manager is listed.
                    if (ResultDepended)
                    {
                        // When IsFromQualityCenter reports true, ResultTDName is shown instead of
                        // ResultName.
                        if (m_DataSource.IsFromQualityCenter())
                            m_sValue = m_DataSource.ResultTDName;
                        else
                            m_sValue = m_DataSource.ResultName;
                    }
                    else
                    {
                        // The list is freed in the finally block even if GetResultsUINames throws.
                        Names = new TStringList();
                        try
                        {
                            Owner.Owner.ResultManager.GetResultsUINames(ref Names);
                            // Joins the names with commas and no spaces. For example, names A and
                            // B give "A,B", a single name gives just that name, and an empty list
                            // leaves the value empty.
                            for (i = 0; i <= Names.Count - 1; i++)
                            {
                                Temp = Names.get_Strings(i);
                                if (i == 0)
                                    m_sValue = Temp;
                                else
                                    m_sValue = m_sValue + "," + Temp;
                            }
                        }
                        finally
                        {
                            Names.Free();
                        }
                    }
                    break;
                case RequestTestName:
                    if (ResultDepended)
                        m_sValue = m_DataSource.TestName;
                    else
                    {
                        // Same comma join as the result names, but over each result's TestName
                        // taken from GetResult(i).
                        for (i = 0; i <= Owner.Owner.ResultManager.GetResultCount() - 1; i++)
                        {
                            if (i > 0)
                                m_sValue += ",";
                            m_sValue += Owner.Owner.ResultManager.GetResult(i).TestName;
                        }
                    }
                    break;
                case RequestDuration:
                    // The duration starts as the human-readable form of RelativeTime. It is only
                    // rewritten when edge filtering is on for the data collection.
                    m_sValue = Lra_Functions.Units.Lra_Functions.GetHumanTimeString(RelativeTime);
                    if (m_DataSource.DataCollectionInfo.bFilterEdges)
                    {
                        // DeltaTime is how far the run extends past the filtered end edge. For
                        // example, RelativeTime 3600 and iEdgeEndTime 3000 give 600; zero or a
                        // negative result means no end-edge text.
                        DeltaTime = RelativeTime - m_DataSource.DataCollectionInfo.iEdgeEndTime;
                        // Temp is the duration string without its last character; every piece
                        // assembled below also has its last character cut in the same way.
                        Temp = SummaryFieldText.Copy(m_sValue, 1, m_sValue.Length - 1);
                        // tmpColName is used here as the edge-description text. It starts as the
                        // TIMEEDJFILTER0 resource and gets a start-edge part only when
                        // iEdgeStartTime is positive.
                        tmpColName = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIMEEDJFILTER0");
                        if (m_DataSource.DataCollectionInfo.iEdgeStartTime > 0)
                        {
                            tmpColName = tmpColName + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIMEEDJFILTER1") + Lra_Functions.Units.Lra_Functions.GetHumanTimeString(m_DataSource.DataCollectionInfo.iEdgeStartTime);
                            tmpColName = SummaryFieldText.Copy(tmpColName, 1, tmpColName.Length - 1);
                        }
                        // The end-edge text uses TIMEEDJFILTER21 when a start-edge part was
                        // already added and TIMEEDJFILTER22 when it was not.
                        if (DeltaTime > 0)
                        {
                            if (m_DataSource.DataCollectionInfo.iEdgeStartTime > 0)
                                EdgeEndText = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIMEEDJFILTER21") + Lra_Functions.Units.Lra_Functions.GetHumanTimeString(DeltaTime);
                            else
                                EdgeEndText = Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIMEEDJFILTER22") + Lra_Functions.Units.Lra_Functions.GetHumanTimeString(DeltaTime);
                            EdgeEndText = SummaryFieldText.Copy(EdgeEndText, 1, EdgeEndText.Length - 1);
                        }
                        else
                            EdgeEndText = "";
                        // The edge text is used only when at least one edge part was added, which
                        // is seen from a non-empty EdgeEndText or a tmpColName that differs from
                        // the bare TIMEEDJFILTER0 text. Otherwise only the trimmed duration is
                        // kept.
                        if (EdgeEndText != "" || tmpColName != Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIMEEDJFILTER0"))
                            m_sValue = Temp + tmpColName + EdgeEndText + Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:TIMEEDJFILTER3");
                        else
                            m_sValue = Temp;
                        // A single trailing period is removed from the final value.
                        if (m_sValue[m_sValue.Length - 1] == '.')
                            m_sValue = SummaryFieldText.Copy(m_sValue, 1, m_sValue.Length - 1);
                    }
                    break;
                default:
                    break;
            }
            Result = new TReturnCodes();
            return Result;
        }
        // save data view to file with old format
        public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            base.SaveToFile(IniFile, Section);
            IniFile.WriteString(Section, "TableName", m_TableName);
            IniFile.WriteBool(Section, "TimeBased", m_bTimeBased);
            IniFile.WriteInteger(Section, "RequestId", m_iRequestId);
            // When saving to a template the computed value is left out, so the template does not
            // carry one result's data.
            if (!m_bToTemplate)
                IniFile.WriteString(Section, "FValue", m_sValue); // We need those values for the CSV files displayed in html because there is nowhere to get these data
        }
        public override void SetDataSource(LraResult.TLra_Result Result, LraChartFactory.TLra_ChartFactory ChartFactory = null)
        {
            // Only the result is kept; ChartFactory is accepted for the override's signature and
            // ignored.
            m_DataSource = Result;
        }
        // get the HTML representation of the field
        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, bool bWordReport = false)
        {
            // Builds a single td cell. With td styling only the td class and colspan are used;
            // without it, a width class is preferred over a width attribute, and border colour and
            // alignment are added as attributes.
            string Result;
            string Style = " class=\"";
            Result = "        <td";
            // The headers attribute ties the cell to table-header ids, such as the id written by
            // TLra_HeaderField for th cells.
            if (m_sHeaders != "")
                Result = Result + " headers=\"" + m_sHeaders + "\"";
            if (HasTdStyle())
            {
                Style = AddClassAttribute(Style, m_sTdClass);
                if (m_sColSpan != "")
                    Result = Result + " colspan=\"" + m_sColSpan + "\"";
            }
            else
            {
                if (m_WidthClass != "")
                    Style = AddClassAttribute(Style, m_WidthClass);
                else
                    if (m_sWidth != "")
                        Result = Result + " width=\"" + m_sWidth + "\"";
                if (m_sBorderColor != "")
                    Result = Result + " bordercolor=\"" + m_sBorderColor + "\"";
                if (m_sAlign != "")
                    Result = Result + " align=\"" + m_sAlign + "\"";
            }
            // Style starts as ` class="` and is closed here. If no class was added it reads `
            // class=""` and is dropped, so no empty class attribute is written.
            Style = Style + "\"";
            if (Style != " class=\"\"")
                Result = Result + Style;
            Result = Result + ">";

            // Without td styling, the value is wrapped in a span carrying the font class. The name
            // (the label) goes before the value, as in the field's spreadsheet cells.
            if (NoTdStyle())
                Result = Result + "<span class=\"" + m_sFontClass + "\">";
            // A non-empty name is followed by one space before the value, for example "Duration"
            // and "1h" give "Duration 1h".
            if (m_sName != "")
                Result = Result + m_sName + " ";
            Result = Result + m_sValue;
            if (NoTdStyle())
                Result = Result + "</span>";
            Result = Result + "</td>";
            return Result;
        }
        // get the XL representation of the field
        public override bool GetXLFormat(ref string[] OneFiled)
        {
            bool Result;
            // Always produces exactly two cells, name then value. Any incoming array is replaced
            // by a new one, and the caller's reference receives it through ref.
            string[] Fields = new string[2];
            if (OneFiled != null)
                Array.Copy(OneFiled, Fields, Math.Min(OneFiled.Length, 2));
            OneFiled = Fields;
            OneFiled[(1 - 1)] = m_sName;
            OneFiled[(2 - 1)] = m_sValue;
            Result = true;
            return Result;
        }
        // set the table name
        public override void SetTableName(string InputP)
        {
            m_TableName = InputP;
        }
        // set time based
        public override void SetTimeBased(bool InputP)
        {
            m_bTimeBased = InputP;
        }
        // set request id
        public override void SetRequestId(int InputP)
        {
            m_iRequestId = InputP;
        }
        // get request id
        public override int GetRequestId()
        {
            int Result;
            Result = m_iRequestId;
            return Result;
        }
        // destructor
        public virtual void Dispose()
        {
            // The Disposed_ flag makes repeated calls do nothing. Only the data source reference
            // is dropped.
            if (!Disposed_)
            {
                // do clean up
                m_DataSource = null;
                Disposed_ = true;
            }
        }
        /// <summary>
        /// Gives direct read and write access to m_sValue, bypassing GetData; Browsable(false)
        /// hides it from designer property lists.
        /// </summary>
        [Browsable(false)]
        public string Value
        {
            get
            {
                string Result;
                Result = m_sValue;
                return Result;
            }
            set
            {
                m_sValue = value;
            }
        }
        /// <summary>
        /// Running the LraSummaryData unit's class constructor makes its static set-up happen
        /// before this type is first used.
        /// </summary>
        static TLra_MetaDataField()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        public TLra_MetaDataField(TLra_SummaryLine AOwner, string Name)
            : base(AOwner, Name)
        {
        }
        public TLra_MetaDataField()
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class TMetaDataFieldMetaClass : LraSummaryData.TLra_SummaryField.TFieldMetaClass
        {
            /// <summary>
            /// Records which type this metaclass creates and links it to the base field metaclass
            /// as its parent.
            /// </summary>
            public TMetaDataFieldMetaClass()
                : base()
            {
                FInstanceTypeHandle = typeof(LraSummaryData.TLra_MetaDataField).TypeHandle;
                FClassParent = LraSummaryData.TLra_SummaryField.TFieldMetaClass.Instance;
            }
            public static new readonly TMetaDataFieldMetaClass Instance;

            /// <summary>
            /// Instance is created first; the field type's own static constructor is then forced to
            /// run, so the unit set-up above has also happened.
            /// </summary>
            static TMetaDataFieldMetaClass()
            {
                Instance = new LraSummaryData.TLra_MetaDataField.TMetaDataFieldMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.TLra_MetaDataField).TypeHandle);
            }
            // create an instance of the class
            public override object CreateInstance(TLra_SummaryLine AOwner)
            {
                object Result;
                // Each CreateInstance overload maps to the field constructor with the same
                // parameters.
                Result = new LraSummaryData.TLra_MetaDataField(AOwner);
                return Result;
            }
            // create an instance of the class
            public virtual object CreateInstance(TLra_SummaryLine AOwner, string Name)
            {
                object Result;
                Result = new LraSummaryData.TLra_MetaDataField(AOwner, Name);
                return Result;
            }
            // create an instance of the class
            public virtual object CreateInstance()
            {
                object Result;
                Result = new LraSummaryData.TLra_MetaDataField();
                return Result;
            }
        }


    }

    [Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_HeaderField : LraSummaryData.TLra_SummaryField
    {
        // request id of a caption holding a number of minutes
        private const int RequestDialogTimeoutTime = 5;

        /// <summary>
        /// Only the field kind is set here; caption, spacing and style come from the base set-up or
        /// from ReadFormFile.
        /// </summary>
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            base.Initialize(AOwner);
            m_Type = 3; // header field
        }
        public TLra_HeaderField(TLra_SummaryLine AOwner)
            : base(AOwner)
        {
        }
        // get the displayed data from the data source file
        public override TReturnCodes GetData()
        {
            TReturnCodes Result;
            Result = new TReturnCodes();
            return Result;
        }
        // get the HTML representation of the field
        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, bool bWordReport = false)
        {
            string Result;
            string Style = " class=\"";
            string TmpName;
            // A table header becomes a th with an id, and any other header field becomes a td with
            // a headers attribute. The id attribute is followed by a space.
            if (m_bIsTableHeader)
            {
                Result = "        <th";
                if (m_sId != "")
                    Result = Result + " id=\"" + m_sId + "\" ";
            }
            else
            {
                Result = "        <td";
                if (m_sHeaders != "")
                    Result = Result + " headers=\"" + m_sHeaders + "\"";
            }
            if (HasTdStyle())
            {
                Style = AddClassAttribute(Style, m_sTdClass);
                if (m_sColSpan != "")
                    Result = Result + " colspan=\"" + m_sColSpan + "\"";
            }
            else
            {
                // An empty alignment is stored back into m_sAlign as "left", so the field keeps
                // that value after rendering and in later saves.
                if (m_sAlign == "")
                    m_sAlign = "left";
                Result = Result + " align=\"" + m_sAlign + "\" ";
                if (m_WidthClass != "")
                    Style = AddClassAttribute(Style, m_WidthClass);
                else
                    if (m_sWidth != "")
                        Result = Result + " width=\"" + m_sWidth + "\"";
                if (m_sBorderColor != "")
                    Result = Result + " bordercolor=\"" + m_sBorderColor + "\" ";
            }
            Style = Style + "\"";
            if (Style != " class=\"\"")
                Result = Result + Style;
            // AdditionalStyle is inserted as written, after the class attribute, so it must
            // already be a complete attribute string.
            if (m_AdditionalStyle != "")
                Result = Result + " " + m_AdditionalStyle;
            Result = Result + ">";
            // Without td styling the caption is wrapped in a span with the font class, and in b
            // tags when BoldenName is set. The closing tags below mirror the same conditions in
            // reverse order.
            if (NoTdStyle())
            {
                Result = Result + "<span class=\"" + m_sFontClass + "\">";
                if (BoldenName)
                    Result = Result + "<b>";
            }
            // In th cells spaces become non-breaking, so a caption such as "Start Time" cannot
            // wrap.
            if (m_bIsTableHeader)
                TmpName = Borland.Vcl.Units.SysUtils.StringReplace(m_sName, " ", "&nbsp;", TReplaceFlags.rfReplaceAll);
            else
                TmpName = m_sName;
            // SpacesBefore and SpacesAfter pad the caption through AddSpaces on both sides.
            Result = Result + AddSpaces(m_SpacesBefore) + TmpName + AddSpaces(m_SpacesAfter);
            if (NoTdStyle() && BoldenName)
                Result = Result + "</b>";
            if (NoTdStyle())
                Result = Result + "</span>";
            if (m_bIsTableHeader)
                Result = Result + "</th>";
            else
                Result = Result + "</td>";
            return Result;
        }
        // get the XL representation of the field
        public override bool GetXLFormat(ref string[] OneFiled)
        {
            bool Result;
            // A header fills one cell, its caption; as with meta data fields, the caller's array
            // is replaced.
            string[] Fields = new string[1];
            if (OneFiled != null)
                Array.Copy(OneFiled, Fields, Math.Min(OneFiled.Length, 1));
            OneFiled = Fields;
            OneFiled[(1 - 1)] = m_sName;
            Result = true;
            return Result;
        }
        // read data view from file with old format
        public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, string Section)
        {
            base.ReadFormFile(IniFile, Section);
            // product 2 calls the scenario a step
            if (Lra_Functions.Units.Lra_Functions.g_ProductCode == 2 && m_sId == "LraScenarioName")
                m_sName = Borland.Vcl.Units.SysUtils.StringReplace(m_sName, Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:SCENARIO_STR"), Borland.Delphi.Units.System.LoadResString(typeof(LraConstants.Units.LraConstants), "LraConstants:STEP_STR"), TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
            // Both spacing counts default to 0 and the request id to -1 when their keys are
            // missing.
            m_SpacesAfter = IniFile.ReadInteger(Section, "SpacesAfter", 0);
            m_SpacesBefore = IniFile.ReadInteger(Section, "SpacesBefore", 0);
            m_DynamicName = IniFile.ReadString(Section, "DynamicName", "");
            // RequestId only matters in ChangeDynamicTitleFields, where 5 turns a minutes value
            // into a readable duration.
            m_iRequestId = IniFile.ReadInteger(Section, "RequestId", -1);
            m_AdditionalStyle = IniFile.ReadString(Section, "AdditionalStyle", "");
        }
        // save data view to file with old format
        public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            // Spacing counts and AdditionalStyle are always written; DynamicName and RequestId are
            // written only when they hold a set value.
            base.SaveToFile(IniFile, Section);
            IniFile.WriteInteger(Section, "SpacesAfter", m_SpacesAfter);
            IniFile.WriteInteger(Section, "SpacesBefore", m_SpacesBefore);
            if (m_DynamicName != "")
                IniFile.WriteString(Section, "DynamicName", m_DynamicName);
            // In template saves FieldName is rewritten with the stored placeholder. It is written
            // after the base call, so the placeholder replaces any FieldName the base wrote and
            // the template keeps the "<%...%>" form instead of the substituted caption.
            if (m_bToTemplate)
                if (m_DynamicName != "")
                    IniFile.WriteString(Section, "FieldName", m_DynamicName);
            if (m_iRequestId != -1)
                IniFile.WriteInteger(Section, "RequestId", m_iRequestId);
            IniFile.WriteString(Section, "AdditionalStyle", m_AdditionalStyle);
        }
        // change the dynamic title
        public override void ChangeDynamicTitleFields(Borland.Vcl.TStringList inTitleChanges)
        {
            int TmpValue;
            string Temp;
            // Names lacking either "<%" or "%>" are left untouched, as is an empty name. Only the
            // presence of the markers is tested, not their position.
            if ((string.IsNullOrEmpty(m_sName) || string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(m_sName, "<%")) || string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(m_sName, "%>"))))
                return;
            // Strips the first two and last two characters, taking them to be the markers. For
            // example, "<%Timeout%>" has length 11, so Copy(3, 7) gives "Timeout".
            Temp = SummaryFieldText.Copy(m_sName, 3, m_sName.Length - 4);
            m_DynamicName = m_sName;
            // The key is looked up among the name=value pairs in inTitleChanges. The placeholder
            // was saved to m_DynamicName first, so the caption can be substituted again or written
            // back to a template.
            if (inTitleChanges.IndexOfName(Temp) != -1)
            {
                // A key missing from inTitleChanges leaves an empty caption rather than the
                // placeholder.
                m_sName = inTitleChanges.get_Values(Temp);
                // Humanize the caption if necessary
                switch (m_iRequestId)
                {
                    // The substituted caption is read as whole minutes and multiplied by 60 before
                    // formatting. For example, "5" is formatted from 300, and text that StrToInt
                    // cannot parse is kept unchanged.
                    case RequestDialogTimeoutTime:
                        try
                        {
                            TmpValue = Borland.Vcl.Units.SysUtils.StrToInt(m_sName);
                            m_sName = Lra_Functions.Units.Lra_Functions.GetHumanTimeString(TmpValue * 60);
                        }
                        catch (System.Exception)
                        {
                            // not a number: the caption stays as it is
                        }
                        break;
                    default:
                        break;
                }
            }
            else
                m_sName = "";
        }

        static TLra_HeaderField()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        public TLra_HeaderField(TLra_SummaryLine AOwner, string Name)
            : base(AOwner, Name)
        {
        }
        public TLra_HeaderField()
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class THeaderFieldMetaClass : LraSummaryData.TLra_SummaryField.TFieldMetaClass
        {
            public THeaderFieldMetaClass()
                : base()
            {
                FInstanceTypeHandle = typeof(LraSummaryData.TLra_HeaderField).TypeHandle;
                FClassParent = LraSummaryData.TLra_SummaryField.TFieldMetaClass.Instance;
            }
            public static new readonly THeaderFieldMetaClass Instance;

            static THeaderFieldMetaClass()
            {
                Instance = new LraSummaryData.TLra_HeaderField.THeaderFieldMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.TLra_HeaderField).TypeHandle);
            }
            // create an instance of the class
            public override object CreateInstance(TLra_SummaryLine AOwner)
            {
                object Result;
                Result = new LraSummaryData.TLra_HeaderField(AOwner);
                return Result;
            }
            // create an instance of the class
            public virtual object CreateInstance(TLra_SummaryLine AOwner, string Name)
            {
                object Result;
                Result = new LraSummaryData.TLra_HeaderField(AOwner, Name);
                return Result;
            }
            // create an instance of the class
            public virtual object CreateInstance()
            {
                object Result;
                Result = new LraSummaryData.TLra_HeaderField();
                return Result;
            }
        }


    }

    [Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_ImageField : LraSummaryData.TLra_SummaryField
    {
        /// <summary>
        /// The image location starts empty; width, height and location are filled by ReadFormFile
        /// or SetImageLocation.
        /// </summary>
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            base.Initialize(AOwner);
            m_ImageLocation = "";
            m_Type = 4; // image field
        }
        public TLra_ImageField(TLra_SummaryLine AOwner)
            : base(AOwner)
        {
        }
        // read data view from file with old format
        public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, string Section)
        {
            base.ReadFormFile(IniFile, Section);
            // Height and width are kept as strings and written as attributes only when non-empty.
            m_ImageLocation = IniFile.ReadString(Section, "ImageLocation", "");
            m_sImageHight = IniFile.ReadString(Section, "ImageHight", "");
            m_sImageWidth = IniFile.ReadString(Section, "ImageWidth", "");
        }
        // get the displayed data from the data source file
        public override TReturnCodes GetData()
        {
            TReturnCodes Result;
            Result = new TReturnCodes();
            return Result;
        }
        // save data view to file with old format
        public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            base.SaveToFile(IniFile, Section);
            IniFile.WriteString(Section, "ImageLocation", m_ImageLocation);
            IniFile.WriteString(Section, "ImageHight", m_sImageHight);
            IniFile.WriteString(Section, "ImageWidth", m_sImageWidth);
        }
        // get the HTML representation of the field
        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, bool bWordReport = false)
        {
            string Result;
            string Style = " class=\"";

            Result = "        <td";

            if (HasTdStyle())
            {
                // The class name "NA" suppresses the class attribute on the td here and on the img
                // below.
                if (m_sTdClass != "NA")
                    Style = AddClassAttribute(Style, m_sTdClass);
            }
            else
            {
                if (m_WidthClass != "")
                    Style = AddClassAttribute(Style, m_WidthClass);
                else
                    if (m_sWidth != "")
                        Result = Result + " width=\"" + m_sWidth + "\"";
                if (m_sAlign != "")
                    Result = Result + " align=\"" + m_sAlign + "\"";
            }
            Style = Style + "\"";
            if (Style != " class=\"\"")
                Result = Result + Style;
            Result = Result + ">";
            // Location and alt text are inserted without escaping.
            Result = Result + "<img src=\"" + m_ImageLocation + "\"";
            Result = Result + " alt=\"" + m_sAlt + "\"";
            // With image styling only the image class is used; otherwise explicit WIDTH and HEIGHT
            // attributes are written.
            if (HasImgStyle())
            {
                if (m_sImgClass != "NA")
                    Result = Result + " class=\"" + m_sImgClass + "\"";
            }
            else
            {
                if (m_sImageWidth != "")
                    Result = Result + " WIDTH=\"" + m_sImageWidth + "\"";
                if (m_sImageHight != "")
                    Result = Result + " HEIGHT=\"" + m_sImageHight + "\"";
            }
            Result = Result + "></td>";
            return Result;
        }
        // get the XL representation of the field
        public override bool GetXLFormat(ref string[] OneFiled)
        {
            // Images produce no spreadsheet cells; the result is false and OneFiled is left as
            // passed in.
            bool Result;
            Result = false;
            return Result;
        }
        // Set the image location
        public override void SetImageLocation(string InputP)
        {
            // Stored as given and emitted directly as the img src.
            m_ImageLocation = InputP;
        }
        // Get the image location
        public override string GetImageLocation()
        {
            string Result;
            Result = m_ImageLocation;
            return Result;
        }
        static TLra_ImageField()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        public TLra_ImageField(TLra_SummaryLine AOwner, string Name)
            : base(AOwner, Name)
        {
        }
        public TLra_ImageField()
        {
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TImageFieldMetaClass : LraSummaryData.TLra_SummaryField.TFieldMetaClass
        {
            public TImageFieldMetaClass()
                : base()
            {
                FInstanceTypeHandle = typeof(LraSummaryData.TLra_ImageField).TypeHandle;
                FClassParent = LraSummaryData.TLra_SummaryField.TFieldMetaClass.Instance;
            }
            public static new readonly TImageFieldMetaClass Instance;

            static TImageFieldMetaClass()
            {
                Instance = new LraSummaryData.TLra_ImageField.TImageFieldMetaClass();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.TLra_ImageField).TypeHandle);
            }
            // create an instance of the class
            public override object CreateInstance(TLra_SummaryLine AOwner)
            {
                object Result;
                Result = new LraSummaryData.TLra_ImageField(AOwner);
                return Result;
            }
            // create an instance of the class
            public virtual object CreateInstance(TLra_SummaryLine AOwner, string Name)
            {
                object Result;
                Result = new LraSummaryData.TLra_ImageField(AOwner, Name);
                return Result;
            }
            // create an instance of the class
            public virtual object CreateInstance()
            {
                object Result;
                Result = new LraSummaryData.TLra_ImageField();
                return Result;
            }
        }


    }

    /// <summary>
    /// Gives 1-based substring semantics for the copies above, which mostly call Copy(s, 1,
    /// s.Length - 1) to drop the last character.
    /// </summary>
    internal static class SummaryFieldText
    {
        // 1-based substring; parts outside the string are cut off
        public static string Copy(string S, int Index, int Count)
        {
            // Null or empty input, or a zero or negative count, gives "" instead of an exception.
            if (string.IsNullOrEmpty(S) || Count <= 0)
                return "";
            // A start before 1 is moved to 1, and a start past the end gives "".
            if (Index < 1)
                Index = 1;
            if (Index > S.Length)
                return "";
            // The count is clipped to the characters left. For example, Copy("abc", 2, 5) becomes
            // Copy("abc", 2, 2), which is "bc".
            if (Count > S.Length - Index + 1)
                Count = S.Length - Index + 1;
            // The 1-based start becomes the 0-based index that Substring expects.
            return S.Substring(Index - 1, Count);
        }
    }

}
