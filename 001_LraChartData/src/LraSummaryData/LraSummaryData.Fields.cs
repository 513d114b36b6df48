/*
 * Declares the stored state of the summary data, its lines and its field kinds, and the class
 * references that build summary fields. A caller holding a class reference calls CreateInstance
 * with the owning line, which forwards to the virtual Create. The base reference refuses with an
 * exception; the TLra_MultiGraphField and TLra_MultiGraphSpanField references answer with a new
 * field of their own class. The base field's GetHTMLFormat and GetData also throw until a field
 * class overrides them. CreateTransactionsSection turns a list of transaction SLA records into
 * HTML table rows, taking its row colours from the base field's colour strings.
 */
namespace LraSummaryData
{
    using Borland.Vcl;

    // The fields of the summary classes (their other files read and write them).
    public abstract partial class TLra_SummaryField
    {
        protected internal bool m_ClassHeaderPerTD;
        protected internal int m_ColAsLink;
        protected internal string m_LinkStringHead;
        protected internal string m_LinkStringTail;
        protected internal string m_TableEndingLine;
        /// <summary>
        /// Background colour of rows at even zero-based positions in CreateTransactionsSection, and
        /// of data rows 1, 3, 5 in TLra_TxSLAView.
        /// </summary>
        protected internal string m_sEvenColor;
        /// <summary>
        /// Header row colour, which TLra_TxSLAView gives to grid row 0.
        /// </summary>
        protected internal string m_sHeadrColor;
        /// <summary>
        /// Background colour of the other alternating rows: odd positions in
        /// CreateTransactionsSection, and data rows 2, 4 in TLra_TxSLAView.
        /// </summary>
        protected internal string m_sUnEvenColor;
    }

    public partial class TLra_SummaryData
    {
        protected internal bool Disposed_;
        protected internal LraChartFactory.TLra_ChartFactory m_ChartFactory;
        protected internal LraResult.TLra_Result m_DefaultResult;
        protected internal TStringList m_GroupNames;
        protected internal TList m_Lines;
        protected internal bool m_Refreshed;
        protected internal TLra_SummaryDataSaveOptions m_SaveOptions;
        protected internal filterdata.TLra_FilterData m_SummaryFilter;
        protected internal int m_VersionNumber;
        protected internal int m_iCrStatus;
        protected internal string m_sErrorMsg;
        protected internal string m_sNotesTableHight;
        protected internal string m_sNotesTableLeft;
    }

    public partial class TLra_MetaDataField
    {
        protected internal bool Disposed_;
        protected internal LraResult.TLra_Result m_DataSource;
        protected internal string m_TableName;
        protected internal bool m_bTimeBased;
        protected internal int m_iRequestId;
        protected internal string m_sValue;
    }

    public partial class TLra_HeaderField
    {
        protected internal string m_AdditionalStyle;
        protected internal string m_DynamicName;
        protected internal int m_SpacesAfter;
        protected internal int m_SpacesBefore;
        protected internal int m_iRequestId;
    }

    public partial class TLra_ImageField
    {
        protected internal string m_ImageLocation;
        protected internal string m_sImageHight;
        protected internal string m_sImageWidth;
    }

    public partial class TLra_SummaryLine
    {
        protected internal bool Disposed_;
        protected internal TLra_SummaryFieldList FAllFields;
        protected internal TLra_SummaryFieldListForAllResults FFieldsForResults;
        protected internal TLra_SummaryFieldList FFieldsFromAsc;
        protected internal bool bFatalError;
        protected internal bool m_DependSLA;
        protected internal int m_NumEmptyLines;
        protected internal TLra_SummaryData m_Owner;
        protected internal bool m_ResultDepended;
        protected internal string m_TableID;
        protected internal string m_WidthClass;
        protected internal string m_WidthScrollClass;
        protected internal bool m_bAddScroll;
        protected internal bool m_bCloseHTMLTable;
        protected internal bool m_bIsFirst;
        protected internal bool m_bIsLast;
        protected internal bool m_bIsTable;
        protected internal bool m_bNoHTML;
        protected internal filterdata.TLra_FilterData m_lcSummaryFilter;
        protected internal string m_sAlign;
        protected internal string m_sBGcolor;
        protected internal string m_sBackground;
        protected internal string m_sBorder;
        protected internal string m_sBorderColor;
        protected internal string m_sBorderColorDark;
        protected internal string m_sBorderColorLight;
        protected internal string m_sCellPadding;
        protected internal string m_sCellSpacing;
        protected internal string m_sCols;
        protected internal string m_sDivePixels;
        protected internal string m_sEventType;
        protected internal string m_sFileExtInResult;
        protected internal string m_sHeight;
        protected internal string m_sNameAsTraget;
        protected internal string m_sTableClass;
        protected internal string m_sTableLeft;
        protected internal string m_sTableSummary;
        protected internal string m_sTrHeight;
        protected internal string m_sWidth;
    }

    public partial class TLra_SummaryFieldListWithResult
    {
        protected internal LraResult.TLra_Result FResult;
    }

    public partial class TLra_AlertsField
    {
        protected internal bool Disposed_;
        protected internal bool m_AlertsCalculated;
        protected internal DiagAlertsCalculator.TSAPAlertsCalculator m_AlertsCalculator;
        protected internal int m_AlertsCount;
        protected internal DiagAlertsCalculator.TAlertsDetailsList m_AlertsData;
        protected internal TStringList m_AlertsTableHeaders;
        protected internal string m_FilterDims;
        protected internal int m_MinItemsForScroll;
        protected internal string m_OpenGraphString;
        protected internal bool m_doUpdateOnNextRefresh;
        protected internal bool m_updateOnRefresh;
    }

    public partial class TLra_GraphSQLField
    {
        protected internal bool Disposed_;
        protected internal string m_AddFilter;
        protected internal analysis_server_driver.TAggMethod m_AggFunc;
        protected internal LraChartData.TLra_ChartData m_ChartData;
        protected internal string m_FilterDimention;
        protected internal string m_ForceMinGranularity;
        protected internal string m_GraphTableName;
        protected internal bool m_MultipleByGranularity;
        protected internal string m_TemplateName;
        protected internal string m_ValuesToComplete;
        protected internal bool m_bDivByDuration;
        protected internal bool m_bValueIsNumber;
        protected internal double m_dValue;
        protected internal filterdata.TLra_FilterData m_lcSummaryFilter;
    }

    public partial class TLra_GridField
    {
        protected internal bool Disposed_;
        protected internal string m_Border;
        protected internal LraChartData.TLra_ChartData m_ChartData;
        protected internal string m_Heigth;
        protected internal string m_sWidth;
        protected internal string m_TemplateName;
        protected internal int m_iNumRows;
    }

    public partial class TLra_LinkField
    {
        protected internal string m_AdditionalStyle;
        protected internal string m_URL;
        protected internal bool m_bDependsOnGraphExits;
        protected internal string m_sIALFontClass;
    }

    public partial class TLra_SLAField
    {
        protected internal SLARulesInf.TRulesStatusEnum m_Status;
    }

    public partial class TLra_SQLField
    {
        protected internal bool Disposed_;
        protected internal string m_GranDimension;
        protected internal string m_GroupName;
        protected internal data.TLra_Data m_Lra_Data;
        protected internal string[][] m_SelectData;
        protected internal bool m_bValueIsNumber;
        protected internal double m_dValue;
        protected internal string m_sValue;
    }

    public partial class TLra_MultiGraphField
    {
        protected internal bool Disposed_;
        protected internal double[] m_CurrentGroupTotals;
        protected internal LraChartData.TLra_ChartData[] m_DataObjects;
        protected internal bool m_EliminateEmpty;
        protected internal bool m_FixedFormatInConvertDataToArray;
        protected internal string m_FlowLinkClass;
        protected internal string m_FlowLinkImg;
        protected internal string m_FlowLinkText;
        protected internal TStringList m_GraphsTableNames;
        protected internal bool m_GroupByResult;
        protected internal TLra_MultyGraphGroupHeaderFunctions m_GroupByResultHeaderFunctions;
        protected internal int m_GroupByResultRecordCount;
        protected internal TStringList m_HeadrsNames;
        protected internal string m_LinkAddGroupByDim;
        protected internal string m_LinkBarsAddGroupByDim;
        protected internal int m_LinkCondCode;
        protected internal string m_LinkFilterDim;
        protected internal string m_LinkFrameTemplate;
        protected internal LraChartFactory.TLra_ChartFactory m_LocalChartFactory;
        protected internal metadata.TLra_MetadataDataModule m_MetadataDataModule;
        protected internal bool m_NeedReSelect;
        protected internal int m_NumberOfGraphs;
        protected internal string m_OutputTable;
        protected internal string[][] m_SelectData;
        protected internal string m_SelectString;
        protected internal TStringList m_TemplateNames;
        protected internal TStringList m_TemporaraySelects;
        protected internal bool m_UseRepos;
        protected internal string m_ValuesToComplete;
        protected internal bool m_bDivByDuration;
        protected internal bool m_bHasData;
        protected internal filterdata.TLra_FilterData m_lcSummaryFilter;
    }

    public partial class TLra_MultiGraphSpanField
    {
        protected internal string m_SQLSpanColIdsDimName;
        protected internal string m_SQLSpanIndexes;
        protected internal int m_SpanCount;
        protected internal bool m_SpanSkip;
        protected internal TStringList m_SpanTitles;
        protected internal double[][] m_SpanValsMatrix;
        protected internal int m_TopMeasurements;
    }

    public partial class TLra_SLAMultiGraphField
    {
        protected internal int m_SLAColumn;
        protected internal int FnumOfCellsInRow;
    }

    public partial class TLra_WorstTxField
    {
        /// <summary>
        /// When true, CreateTransactionsSection writes no problematic time frames table after each
        /// transaction row.
        /// </summary>
        protected internal bool m_IsPercentileRuleMode;
        protected internal int m_NumProblematicTx;
    }
}

namespace LraSummaryData
{
    public abstract partial class TLra_SummaryField
    {
        /// <summary>The class reference of the summary fields (TLra_SummaryField itself is abstract).</summary>
        [System.CLSCompliant(false)]
        public class TFieldMetaClass : Borland.Delphi.TClass
        {
            /// <summary>
            /// The shared base class reference. ht and hv each hide it with their own Instance, so
            /// ht.Instance builds multi-graph fields while TFieldMetaClass.Instance builds none.
            /// </summary>
            public static readonly TFieldMetaClass Instance = new TFieldMetaClass();
            /// <summary>
            /// Names TLra_SummaryField as the described class. Derived references overwrite this in
            /// their own constructors, because this constructor also runs first for them.
            /// </summary>
            public TFieldMetaClass() { FInstanceTypeHandle = typeof(TLra_SummaryField).TypeHandle; }
            /// <summary>
            /// The base reference cannot build a field, so it throws InvalidOperationException;
            /// each concrete class reference overrides Create.
            /// </summary>
            public virtual object Create(TLra_SummaryLine AOwner) { throw new System.InvalidOperationException("TLra_SummaryField is abstract"); }
            /// <summary>
            /// Goes through the virtual Create, so the object built depends on the reference it is
            /// called on. For example, hv.Instance.CreateInstance(line) returns a
            /// TLra_MultiGraphSpanField owned by line.
            /// </summary>
            public virtual object CreateInstance(TLra_SummaryLine AOwner) { return Create(AOwner); }
        }
    }

    public partial class TLra_MultiGraphField
    {
        [System.CLSCompliant(false)]
        public class ht : TLra_SummaryField.TFieldMetaClass
        {
            /// <summary>
            /// Hides the base Instance with a reference of this class, built once for the type.
            /// </summary>
            public static new readonly ht Instance = new ht();
            public ht()
            {
                // The base constructor has already set the handle to TLra_SummaryField; this
                // overwrites it with TLra_MultiGraphField.
                FInstanceTypeHandle = typeof(TLra_MultiGraphField).TypeHandle;
                // Links this reference to the base one, so the chain of references follows the
                // class inheritance from TLra_MultiGraphField to TLra_SummaryField.
                FClassParent = TLra_SummaryField.TFieldMetaClass.Instance;
            }
            /// <summary>
            /// Builds a multi-graph field owned by AOwner.
            /// </summary>
            public override object Create(TLra_SummaryLine AOwner) { return new TLra_MultiGraphField(AOwner); }
        }
    }

    public partial class TLra_MultiGraphSpanField
    {
        [System.CLSCompliant(false)]
        public class hv : TLra_MultiGraphField.ht
        {
            /// <summary>
            /// Hides ht's Instance in turn, so each level of the chain has its own shared
            /// reference.
            /// </summary>
            public static new readonly hv Instance = new hv();
            public hv()
            {
                // Overwrites the handle and parent that ht's constructor set just before, so hv
                // describes TLra_MultiGraphSpanField with ht.Instance as its parent.
                FInstanceTypeHandle = typeof(TLra_MultiGraphSpanField).TypeHandle;
                FClassParent = TLra_MultiGraphField.ht.Instance;
            }
            /// <summary>
            /// Builds the span variant, returned as object like the other Create overrides.
            /// </summary>
            public override object Create(TLra_SummaryLine AOwner) { return new TLra_MultiGraphSpanField(AOwner); }
        }
    }
}

namespace LraSummaryData
{
    public abstract partial class TLra_SummaryField
    {
        // Abstract in Delphi: each field class overrides them.
        public virtual string GetHTMLFormat(bool bForHTMLReport, string inPath, bool bWordReport = false)
        {
            // A field class without an override fails here at run time, not at compile time.
            // bWordReport defaults to false for two-argument calls.
            throw new System.InvalidOperationException("abstract call");
        }

        public virtual LRTypes.TReturnCodes GetData()
        {
            // The same run-time failure applies to a field class that does not override GetData.
            throw new System.InvalidOperationException("abstract call");
        }

    }
}

namespace LraSummaryData
{
    /// <summary>The FieldType codes of the summary fields (TLra_SummaryLine.CreateField).</summary>
    public enum TLra_SummaryFieldType
    {
        /// <summary>
        /// The numbers are set explicitly rather than by position. Casting any other code to this
        /// type still gives a value, just one with no named member.
        /// </summary>
        Lra_MultiGraph = 7,
        eSummaryFieldType_SLAHeader = 16
    }

    public partial class TLra_GridField
    {
        /// <summary>The grid's cells.</summary>
        protected internal Borland.Vcl.TStringGrid GridData;
    }
}

namespace LraSummaryData
{
    public partial class TLra_WorstTxField
    {
        /// <summary>
        /// The table rows of the worst transactions: per transaction a row (its number, name and
        /// values, on alternating row colours), followed by its problematic time frames table when
        /// the rules are not percentile rules. HasTransactions tells whether any row was written.
        /// </summary>
        internal string CreateTransactionsSection(System.Collections.ArrayList TxDataCollection, bool bWordReport, ref bool HasTransactions)
        {
            // Collects the HTML pieces; the final text is read from it before it is freed.
            GeneralClasses.TStrAppender StrApp = new GeneralClasses.TStrAppender(false);
            // Starts false, so an empty collection, or one with no usable record, reports no
            // transactions.
            HasTransactions = false;
            for (int i = 0; i < TxDataCollection.Count; i++)
            {
                // Items that are not transaction SLA records are skipped, but i still advances, so
                // numbering and colours follow the position in the collection. For [Tx, null, Tx]
                // the rows are numbered 1 and 3, and both take m_sEvenColor.
                SLAPerformanceSummaryInf.ITxSLADataRecord Tx = TxDataCollection[i] as SLAPerformanceSummaryInf.ITxSLADataRecord;
                if (Tx == null)
                {
                    continue;
                }
                int NumLines = 0;
                // Only Lines[0] becomes cells below, one td per string, so the call must return at
                // least one line.
                string[][] Lines = GetTransactionStringsLine(Tx, ref NumLines);
                // Position parity picks the colour: i 0, 2, 4 take m_sEvenColor and i 1, 3 take
                // m_sUnEvenColor.
                StrApp.Add2Str("  <tr bgcolor=\"", (i % 2 == 0 ? this.m_sEvenColor : this.m_sUnEvenColor) + "\">\r\n");
                // A fixed-width first cell holds the one-based row number i + 1.
                StrApp.Add2Str("    <td width=\"30\" vAlign=\"top\"><span class=\"Verdana2\">", (i + 1).ToString() + "</span></td>\r\n");
                for (int Col = 0; Col < Lines[0].Length; Col++)
                {
                    StrApp.Add2Str("    <td vAlign=\"top\"><span class=\"Verdana2\">", Lines[0][Col] + "</span></td>\r\n");
                }
                StrApp.Add2Str("  </tr>", "\r\n");
                if (!this.m_IsPercentileRuleMode)
                {
                    // Written right after the transaction's row, with the same position i passed
                    // on to the time frames table.
                    StrApp.AddStr(CreateProblematicTimeFramesTable(Tx.GetTxName(), Tx.GetProblematicTimeFrames(), i, bWordReport));
                }
                // Set only after a row has been appended, so it is true exactly when at least one
                // record was written.
                HasTransactions = true;
            }
            string Result = StrApp.GetString();
            StrApp.Free();
            return Result;
        }
    }
}
