/*
 * Holds a table of strings for a summary line, loads it from an ini section and saves it back row
 * by row, and renders it as an HTML table. Initialize creates the grid. ReadFormFile fills it,
 * SaveToFile writes it, GetHTMLFormat reads it and Dispose frees it. Each grid row is stored under
 * a RowNo key as one string, with its cells joined by the ini delimiter character. A chart data
 * object can be attached through ChartData or SetChartData, and FreeDataSources or Dispose free
 * it.
 */
using System;
using System.Runtime.InteropServices;

namespace LraSummaryData
{
    [Borland.Delphi.TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_GridField : TLra_SummaryField, System.IDisposable
    {
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            // Runs the base setup first, then marks the field as type 6 and creates the empty grid
            // that the read, save and render methods below dereference.
            base.Initialize(AOwner);
            m_ChartData = null;
            m_Type = 6;
            GridData = new Borland.Vcl.TStringGrid(null);
        }

        public TLra_GridField(TLra_SummaryLine AOwner) : base(AOwner)
        { }

        public override void ReadFormFile(Borland.Vcl.TCustomIniFile IniFile, string Section)
        {
            int i;
            int j;
            Borland.Vcl.TStringList Ai;
            string s;
            int iCol;

            // Base keys are read first, then the template name, the row count and the height,
            // where a missing height key gives "20".
            base.ReadFormFile(IniFile, Section);
            m_TemplateName = IniFile.ReadString(Section, "TemplateName", "");
            iCol = IniFile.ReadInteger(Section,"RowCount", 0);
            // + Height
            m_Heigth = IniFile.ReadString(Section,"height", "20");
            // A row count of 0, which SaveToFile writes for templates, skips the rows and leaves
            // the grid at its current size.
            if (iCol != 0)
            {
                Ai = new Borland.Vcl.TStringList();
                GridData.RowCount = iCol;
                // The column count is read only inside this branch, so it is applied only when
                // rows are stored.
                GridData.ColCount = IniFile.ReadInteger(Section, "ColCount", 0);
                int lastRow = GridData.RowCount - 1;
                for (i = 0; i <= lastRow; i++)
                {
                    // Row i comes from key RowNo followed by i, so a three-row grid reads RowNo0,
                    // RowNo1 and RowNo2.
                    s = IniFile.ReadString(Section,"RowNo" + Borland.Vcl.Units.SysUtils.IntToStr(i), "");
                    // Ai receives one row's cells split on the ini delimiter; it is cleared after
                    // each row so cells never carry over, and it is freed once after the last row.
                    Lra_Functions.Units.Lra_Functions.CharIniDelimitedStringtoStringList(s, Ai, false);
                    int lastCol = GridData.ColCount - 1;
                    for (j = 0; j <= lastCol; j++)
                    {
                        // Cells are addressed column first, then row, the same order get_Cells
                        // uses in SaveToFile.
                        GridData.set_Cells(j, i, Ai.get_Strings(j));
                    }
                    Ai.Clear();
                }
                Ai.Free();
            }
        }

        public override LRTypes.TReturnCodes GetData()
        {
            LRTypes.TReturnCodes result = default(LRTypes.TReturnCodes);
            return result;
        }

        public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, string Section)
        {
            int i, j, k;
            string s;

            // Mirrors ReadFormFile key by key, so a saved section reads back into the same grid.
            base.SaveToFile(IniFile,Section);
            IniFile.WriteString(Section,"TemplateName", m_TemplateName);
            // A template stores no rows, so it stores none to read back either (as the multi-graph field).
            IniFile.WriteInteger(Section,"RowCount", m_bToTemplate ? 0 : GridData.RowCount);
            // ColCount is written even for a template, but ReadFormFile reads it only when
            // RowCount is nonzero.
            IniFile.WriteInteger(Section,"ColCount", GridData.ColCount);
            if (!(m_bToTemplate))
            {
                int lastRow = GridData.RowCount - 1;
                for (k = 0; k <= lastRow; k++)
                {
                    s = "";
                    int lastCol = GridData.ColCount - 1;
                    for (i = 0; i <= lastCol; i++)
                    {
                        s += GridData.get_Cells(i, k);
                        // The delimiter goes only between cells, so a row holding a, b and c
                        // becomes a, delimiter, b, delimiter, c, with no delimiter at the end.
                        if (i < GridData.ColCount - 1)
                        {
                            s += Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(Lra_Functions.Units.Lra_Functions.GetIniDelimeterChar());
                        }
                    }
                    IniFile.WriteString(Section, "RowNo" + Borland.Vcl.Units.SysUtils.IntToStr(k), s);
                    s = "";
                }
            }
        }

        public override void SetDataBaseName()
        {
            // Forwards the call only when chart data is attached.
            if (this.m_ChartData != null)
            {
                this.m_ChartData.SetDataBaseName();
            }
        }

        public override void SetDataSource(
                LraResult.TLra_Result Result, 
                [DefaultParameterValue(null)] LraChartFactory.TLra_ChartFactory ChartFactory)
        {

        }

        public override void FreeDataSources()
        {
            if (this.m_ChartData != null)
            {
                // Nulling the field after Free keeps Dispose from freeing the same object a second
                // time.
                this.m_ChartData.Free();
                this.m_ChartData = null;
            }
        }

        public override string GetHTMLFormat(bool bForHTMLReport, string inPath, 
                [DefaultParameterValue(false)] bool bWordReport)
        {
            string result;

            // The table takes its border, width and height from the field, and every cell then
            // repeats that same width and height.
            string res = "<table border=\"%s\" width=\"%s\" height=\"%s\">";
            res = Borland.Vcl.Units.SysUtils.Format(res, new object[]{m_Border, m_sWidth, m_Heigth });
            int i;
            int j;
            int lastRow = GridData.RowCount - 1;
            // Emits one row element per grid row and one cell per column, so a 2 by 3 grid gives
            // two rows of three cells each, with a newline after every cell.
            for (j = 0; j <= lastRow; j++)
            {
                res += "<tr>";
                int lastCol = GridData.ColCount - 1;
                for (i = 0; i <= lastCol; i++)
                {
                    res += Borland.Vcl.Units.SysUtils.Format("<td width=\"%s\" height=\"%s\" valign=\"top\">",
                        new object[]{m_sWidth, m_Heigth });
                    // Only the first row's cells are in a span.
                    if (j == 0)
                    {
                        res += "<span size=\"4\" >";
                    }
                    res += GridData.get_Cells(i, j) + (j == 0 ? "</span>" : "");
                    res = res + "</td>" + "\n";
                }
                res += "</tr>";
            }
            res += "</table>";
            // AddSpaces(-1) is appended after the closing table tag.
            result = res + AddSpaces(-1);
            return result;
        }

        public override void SetTemplateName(string InputP)
        {
            m_TemplateName = InputP;
        }

        public override string GetTemplateName()
        {
            string result = m_TemplateName;
            return result;
        }

        public override LraChartData.TLra_ChartData GetChartData()
        {
            LraChartData.TLra_ChartData result = m_ChartData;
            return result;
        }

        public override void SetChartData(LraChartData.TLra_ChartData InputP)
        {
            m_ChartData = InputP;
        }

        public override int GetNumRows() 
        { 
            // This is the stored m_iNumRows, not GridData.RowCount.
            int result = m_iNumRows;
            return result;
        }

        public virtual void Dispose()
        {
            // Disposed_ makes a second call do nothing. GridData is null afterwards, so methods
            // that read the grid cannot run after Dispose.
            if (!(Disposed_))
            {
                GridData.Free();
                GridData = null;
                if (this.m_ChartData != null)
                {
                    this.m_ChartData.Free();
                    this.m_ChartData = null;
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Reads and writes the same field as GetChartData and SetChartData.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public LraChartData.TLra_ChartData ChartData
        {
            get
            {
                LraChartData.TLra_ChartData result = this.m_ChartData;
                return result;
            }
            set
            {
                this.m_ChartData = value;
            }
        }

        static TLra_GridField()
        {
            // Forces the unit class's static constructor to run before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        public TLra_GridField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
        { }

        public TLra_GridField() : base()
        {
        }

        [ComVisible(false)]
        [System.CLSCompliant(false)]
        public class TLra_GridFieldMeta : TLra_SummaryField.TFieldMetaClass
        {
            public TLra_GridFieldMeta() : base()
            {
                FInstanceTypeHandle = typeof(LraSummaryData.TLra_GridField).TypeHandle;
                FClassParent = TLra_SummaryField.TFieldMetaClass.Instance;
            }

            public static new readonly TLra_GridFieldMeta Instance;

            static TLra_GridFieldMeta()
            {
                // The single Instance is built here, and the field class's static constructor is
                // then run.
                Instance = new TLra_GridField.TLra_GridFieldMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.TLra_GridField).TypeHandle);
            }

            public override object Create(TLra_SummaryLine AOwner)
            {
                object result = new TLra_GridField(AOwner);
                return result;
            }

            public virtual object Create(TLra_SummaryLine AOwner, string Name)
            {
                object result = new TLra_GridField(AOwner,  Name);
                return result;
            }

            public virtual object Create()
            {
                object result = new TLra_GridField();
                return result;
            }
        }
    }
}
