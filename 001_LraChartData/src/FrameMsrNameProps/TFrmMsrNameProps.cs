/*
 * Shows the dimension members of one chart series or point, or the name=value pairs of a string
 * list, as read-only rows in a two-column grid. SetSeries and SetStrs both start from Clear, so
 * each call replaces what the grid showed before. Both skip any key found in the caller's
 * NotShowProp list. Each added key and value goes through SetMaxColWidth, which measures the text
 * on a hidden bitmap and widens a column only when the new text needs more room. The measuring
 * bitmap is created on first use and freed in Destroy.
 */
namespace FrameMsrNameProps
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using Borland.Delphi;
    [Borland.Delphi.TUnitNameAttribute("FrameMsrNameProps")]
    public partial class TFrmMsrNameProps : Borland.Vcl.TFrame
    {
        /// <summary>
        /// Two-column grid: column 0 holds the dimension or field name and column 1 holds its
        /// value.
        /// </summary>
        public Borland.Vcl.TValueListEditor TreeListMsrName;
        internal LraSeries.TLra_Series m_Series;
        internal LraSeries.TLra_SeriesInfo m_SeriesInfo;
        internal int m_ValueIndex;
        /// <summary>
        /// Widest key column width set so far. Clear resets it to 0, so columns only grow between
        /// Clear calls.
        /// </summary>
        internal int m_maxKeyColWidth;
        internal int m_maxValueColWidth;
        /// <summary>
        /// Hidden bitmap whose canvas is used only to measure text. It is created lazily and freed
        /// in Destroy.
        /// </summary>
        internal Borland.Vcl.TBitmap m_TempBitmap;
        /// <summary>
        /// Measures str in the grid's font and widens column colIndex (0 = key, any other value =
        /// value column) only if the text needs more than the widest width seen so far.
        /// </summary>
        internal void SetMaxColWidth(string str, int colIndex)
        {
            if ((m_TempBitmap == null))
            {
                m_TempBitmap = new Borland.Vcl.TBitmap();
            }
            // The canvas must use the grid's font, or the measured width would not match how the
            // grid draws the text.
            m_TempBitmap.Canvas.Font = TreeListMsrName.Font;
            int len = 0;
            // Adds 10% padding and rounds down, e.g. a text width of 95 gives floor(104.5) = 104.
            len = (int) global::System.Math.Floor((double)1.1 * m_TempBitmap.Canvas.TextWidth(str));
            if (colIndex == 0)
            {
                if (len > MaxKeyColWidth)
                {
                    MaxKeyColWidth = len;
                    TreeListMsrName.set_ColWidths(colIndex, len);
                }
            }
            else if (len > MaxValueColWidth)
            {
                MaxValueColWidth = len;
                TreeListMsrName.set_ColWidths(colIndex, len);
            }
        }
        public void Clear()
        {
            m_SeriesInfo = null;
            m_Series = null;
            m_ValueIndex = -1;
            // The column-width counters are reset only when the grid and its strings exist; the
            // series fields above are reset in every case.
            if ((TreeListMsrName != null) && TreeListMsrName.Strings != null)
            {
                TreeListMsrName.Strings.Clear();
                MaxKeyColWidth = 0;
                MaxValueColWidth = 0;
            }
        }
        /// <summary>
        /// Fills the grid with one row per dimension of the series. A negative AValueIndex shows
        /// the series-level dimension values, and a value of 0 or more shows the values of that
        /// point. A dimension whose name appears in NotShowProp is left out.
        /// </summary>
        public void SetSeries(LraSeries.TLra_SeriesInfo ASeriesInfo, LraSeries.TLra_Series ASeries, int AValueIndex, params string[] NotShowProp)
        {
            int i;
            int Stop;
            int j;
            int NotShowStop;
            bool check;
            string tlLibraryName;
            string tlValue = null;
            dimension.TLra_Dimension tlDimension;
            dimension.TLra_IdsDimension tlIDsDimension;
            object[] tlPDimVals = null;
            if (NotShowProp != null)
            {
                // Copies the params array so that the loop below works on its own copy of the
                // names.
                NotShowProp = (string[]) NotShowProp.Clone();
            }
            // Clear also resets the series fields, so they are assigned only after it runs.
            Clear();
            m_Series = ASeries;
            m_SeriesInfo = ASeriesInfo;
            m_ValueIndex = AValueIndex;
            if (Series != null && SeriesInfo != null)
            {
                if (ValueIndex < 0)
                {
                    tlPDimVals = Series.DimVals;
                }
                else
                {
                    tlPDimVals = Series.get_PtDimVals(ValueIndex);
                }
                // Stop becomes the last valid index, or -1 when there are no values, in which case
                // the loop below does not run.
                Stop = (tlPDimVals != null ? tlPDimVals.Length : 0) - 1;
                i = 0;
                if (Stop >= i)
                {
                    checked
                    {
                        // The do/while runs while i != Stop+1, which visits indexes 0..Length-1,
                        // like a for loop.
                        Stop++;
                        do
                        {
                            // Stops early when there are more values than dimensions known to the
                            // series info, so GetDimension is never asked for a missing index.
                            if (i >= SeriesInfo.GetDimensionListCount())
                            {
                                break;
                            }
                            tlLibraryName = SeriesInfo.GetDimension(i);
                            // Ordinal values are member ids. They are turned into readable text
                            // through the dimension object found by name in the global metadata.
                            // Any other value is converted straight to a string.
                            if (Borland.Vcl.Units.Variants.VarIsOrdinal(tlPDimVals[i]))
                            {
                                tlDimension = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetDimensionObj(tlLibraryName);
                                if (tlDimension is dimension.TLra_IdsDimension)
                                {
                                    tlIDsDimension = (dimension.TLra_IdsDimension)tlDimension;
                                    // A flat id dimension gives the member's short name, after
                                    // CheckVals. A tree dimension gives the member's full path
                                    // instead.
                                    if (!tlIDsDimension.IsTree)
                                    {
                                        tlIDsDimension.CheckVals();
                                        tlIDsDimension.GetShortName(Convert.ToInt32(tlPDimVals[i]), ref tlValue);
                                    }
                                    else
                                    {
                                        tlIDsDimension.GetPathStr(Convert.ToInt32(tlPDimVals[i]), ref tlValue);
                                    }
                                }
                            }
                            else
                            {
                                tlValue = Borland.Vcl.Units.Variants.VarToStr(tlPDimVals[i]);
                            }
                            check = true;
                            // The exclusion test compares names exactly, so case matters. A null
                            // NotShowProp gives NotShowStop = -1 and no name is excluded.
                            NotShowStop = (NotShowProp == null ? 0 : NotShowProp.Length) - 1;
                            j = 0;
                            if (NotShowStop >= j)
                            {
                                checked
                                {
                                    NotShowStop++;
                                    do
                                    {
                                        if (NotShowProp[j] == tlLibraryName)
                                        {
                                            check = false;
                                            break;
                                        }
                                        j = j + 1;
                                    }
                                    while (j != NotShowStop);
                                }
                            }
                            if (check)
                            {
                                string Key;
                                Key = tlLibraryName;
                                // With the append flag set, the row goes to the end of the grid.
                                // That is why RowCount - 1 below addresses the row just added.
                                TreeListMsrName.InsertRow(Key, tlValue, true);
                                SetMaxColWidth(Key, 0);
                                SetMaxColWidth(tlValue, 1);
                                TreeListMsrName.get_ItemProps(TreeListMsrName.RowCount - 1).ReadOnly = true;
                            }
                            i = i + 1;
                        } while (i != Stop);
                    }
                }
            }
        }
        /// <summary>
        /// Fills the grid from the name=value entries of Strs. It uses the same exclusion list,
        /// width tracking and read-only rows as SetSeries.
        /// </summary>
        public void SetStrs(Borland.Vcl.TStringList Strs, params string[] NotShowProp)
        {
            int i;
            int Stop;
            if (NotShowProp != null)
            {
                NotShowProp = (string[]) NotShowProp.Clone();
            }
            Clear();
            // Strs must not be null. An empty list leaves the grid cleared.
            Stop = Strs.Count - 1;
            i = 0;
            if (Stop >= i)
            {
                checked
                {
                    Stop++;
                    do
                    {
                        string tlFName = Strs.get_Names(i);
                        // The value is looked up by name, so with duplicate names every row shows
                        // the value of the first entry with that name.
                        string tlValue = Strs.get_Values(tlFName);
                        bool check = true;
                        int NotShowStop = (NotShowProp == null ? 0 : NotShowProp.Length) - 1;
                        int j = 0;
                        if (NotShowStop >= j)
                        {
                            checked
                            {
                                NotShowStop++;
                                do
                                {
                                    if (NotShowProp[j] == tlFName)
                                    {
                                        check = false;
                                        break;
                                    }
                                    j = j + 1;
                                }
                                while (j != NotShowStop);
                            }
                        }
                        if (check)
                        {
                            string Key;
                            Key = tlFName;
                            TreeListMsrName.InsertRow(Key, tlValue, true);
                            SetMaxColWidth(Key, 0);
                            SetMaxColWidth(tlValue, 1);
                            TreeListMsrName.get_ItemProps(TreeListMsrName.RowCount - 1).ReadOnly = true;
                        }
                        i = i + 1;
                    }
                    while (i != Stop);
                }
            }
        }
        [Browsable(false)]
        public LraSeries.TLra_SeriesInfo SeriesInfo
        {
            get
            {
                LraSeries.TLra_SeriesInfo result;
                result = m_SeriesInfo;
                return result;
            }
        }
        [Browsable(false)]
        public LraSeries.TLra_Series Series
        {
            get
            {
                LraSeries.TLra_Series result;
                result = m_Series;
                return result;
            }
        }
        [Browsable(false)]
        public int ValueIndex
        {
            get
            {
                int result;
                result = m_ValueIndex;
                return result;
            }
        }
        [Browsable(false)]
        public int MaxKeyColWidth
        {
            get
            {
                int result;
                result = m_maxKeyColWidth;
                return result;
            }
            set
            {
                m_maxKeyColWidth = value;
            }
        }
        [Browsable(false)]
        public int MaxValueColWidth
        {
            get
            {
                int result;
                result = m_maxValueColWidth;
                return result;
            }
            set
            {
                m_maxValueColWidth = value;
            }
        }
        [Browsable(false)]
        public Borland.Vcl.TBitmap TempBitmap
        {
            get
            {
                Borland.Vcl.TBitmap result;
                result = m_TempBitmap;
                return result;
            }
            set
            {
                m_TempBitmap = value;
            }
        }
        /// <summary>
        /// Frees the measuring bitmap, then the frame itself. The Disposed_ flag makes a second
        /// call do nothing.
        /// </summary>
        public override void Destroy()
        {
            object tmpObj;
            if (!Disposed_)
            {
                // FreeAndNil needs an object variable passed by reference, so the bitmap goes
                // through tmpObj, and the field is then set from the result (nil).
                tmpObj = m_TempBitmap;
                Borland.Vcl.Units.SysUtils.FreeAndNil(ref tmpObj);
                m_TempBitmap = tmpObj as Borland.Vcl.TBitmap;
                base.Destroy();
                Disposed_ = true;
            }
        }
        static TFrmMsrNameProps()
        {
            // Forces the unit's class constructor to run before this type is first used, so
            // unit-level initialization is done first.
            RuntimeHelpers.RunClassConstructor(typeof(FrameMsrNameProps.Units.FrameMsrNameProps).TypeHandle);
        }
        public TFrmMsrNameProps(Component AOwner)
            : base(AOwner)
        {
        }
    }
}
