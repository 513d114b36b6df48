/*
 * Turns the row table of a multi-graph summary field into a pivoted table for charting, and keeps
 * a numeric matrix of its values beside it. GetData fills m_SelectData, either through the base
 * query or by reading the first data object's current table. It then calls GoSpanData or
 * GoDataWithoutSpan, depending on m_SpanSkip. Both pivot methods read column positions from
 * m_SQLSpanIndexes, replace m_SelectData with the new table, and set m_SpanTitles,
 * m_SpanValsMatrix and m_SpanCount to match it. ReadFormFile restores the settings and saved rows
 * from an ini section and rebuilds the matrix from the stored cells, while SaveToFile writes the
 * settings back.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using MyIniFiles;
using graphmetadatainfo;
using Lra_Functions;
using metadata;
using database;
using Analysis.ApiDL;
using dimension;

using LRTypes;
using static LraSummaryData.Units.LraSummaryData;
using static Lra_Functions.Units.Lra_Functions;

namespace LraSummaryData
{
    [TUnitNameAttribute("LraSummaryData")]
    public partial class TLra_MultiGraphSpanField : TLra_MultiGraphField
    {
        /// <summary>
        /// Running the unit's class constructor first sets up the unit-level state this class
        /// depends on before any member of this class is used.
        /// </summary>
        static TLra_MultiGraphSpanField()
        {
            RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
        }

        /// <summary>
        /// Resizes an array while keeping the leading elements that still fit; a null array counts
        /// as empty and a negative length gives an empty array. For example, resizing a 3-element
        /// array to 5 keeps the 3 values and adds 2 default ones.
        /// </summary>
        private void setlength<T>(ref T[] array, int length)
        {
            var resized = new T[global::System.Math.Max(length, 0)];
            if (array != null)
            {
                Array.Copy(array, resized, global::System.Math.Min(array.Length, resized.Length));
            }
            array = resized;
        }

        /// <summary>
        /// Resizes the outer array, then each row, so every row ends up with exactly length2
        /// elements; existing rows keep their leading values, and rows added by the outer resize
        /// start as null and are created here.
        /// </summary>
        private void setlength<T>(ref T[][] array, int length1, int length2)
        {
            setlength(ref array, length1);
            for (var q = 0; q < array.Length; q++)
            {
                setlength(ref array[q], length2);
            }
        }

        /// <summary>
        /// Pivots m_SelectData, whose row 0 is the header. Each distinct key (the cells from the
        /// first to the last key column, joined with ":") becomes one row, each description becomes
        /// one value column, and a total column comes last. Returns the number of value columns, or
        /// 0 when there are no data rows or m_SQLSpanIndexes does not hold exactly four entries,
        /// leaving m_SelectData unchanged then. Example: rows (X,Y,d1,3) and (X,Y,d2,4) with
        /// indexes "0,1,2,3" give the single row "X:Y" with d1 = 3, d2 = 4 and a total of 7.
        /// </summary>
        internal int GoSpanData()
        {
            int Result = default;
            string s = default;
            string[][] new_Data = default;
            double tot = default;
            int i = default;
            int j = default;
            int k = default;
            double v = default;
            Result = 0;
            this.m_SpanCount = 0;
            m_SpanTitles.Clear();
            if ((m_SelectData?.Length ?? 0) > 1)
            {
                int StartIndexOfSpan = default;
                int EndIndexOfSpan = default;
                int RankingDescriptionIndex = default;
                int RankingValueIndex = default;
                using var SpanPos = new TStringList();
                // The four entries are the first key column, the last key column, the description
                // column and the value column, all zero-based positions within each row.
                SpanPos.CommaText = m_SQLSpanIndexes;
                if (SpanPos.Count != 4)
                {
                    Result = 0;
                    return Result;
                }
                StartIndexOfSpan = SysUtils.StrToInt(SpanPos[0]);
                EndIndexOfSpan = SysUtils.StrToInt(SpanPos[1]);
                RankingDescriptionIndex = SysUtils.StrToInt(SpanPos[2]);
                RankingValueIndex = SysUtils.StrToInt(SpanPos[3]);
                using var mNames = new TStringList();
                if (!string.IsNullOrEmpty(m_SQLSpanColIdsDimName))
                {
                    // When the named dimension is a non-tree ids dimension, description cells hold
                    // numeric ids that are replaced by the dimension's short names, so titles and
                    // matching below use names; an id without a short name keeps its id text.
                    if (((TGalratra_DimensionMetaDataInfo)m_DataObjects[0].GetResultObj().GetGlobalMetadataHandle())
                        .GetDimensionObj(m_SQLSpanColIdsDimName) is TLra_IdsDimension oDim
                        && !(oDim.IsTree))
                    {
                        oDim.CheckVals();
                        for (var p = 1; p < m_SelectData.Length; p++)
                        {
                            oDim.GetShortName(
                                SysUtils.StrToInt(m_SelectData[p][RankingDescriptionIndex]), ref s);
                            if (!string.IsNullOrEmpty(s))
                            {
                                m_SelectData[p][RankingDescriptionIndex] = s;
                            }
                        }
                    }
                }
                // Sorting with duplicates ignored makes mNames a list of distinct keys in sorted
                // order, so each key yields exactly one output row however many source rows share
                // it.
                mNames.Sorted = true;
                mNames.Duplicates = TDuplicates.dupIgnore;
                for (var p = 1; p < m_SelectData.Length; p++)
                {
                    s = "";
                    for (var q = StartIndexOfSpan; q <= EndIndexOfSpan; q++)
                    {
                        s = s + m_SelectData[p][q];
                        if (q < EndIndexOfSpan)
                            s = s + ":";
                    }

                    mNames.Add(s);
                    // With the sorted, duplicate-ignoring setup from Initialize, each description
                    // appears once in m_SpanTitles, in sorted order, and becomes one value column.
                    m_SpanTitles.Add(m_SelectData[p][RankingDescriptionIndex]);
                }

                Result = m_SpanTitles.Count;
                // k counts the key columns; for example, start 0 and end 1 give k = 2, so each
                // output row has 2 key slots, one slot per title and a final total.
                k = EndIndexOfSpan - StartIndexOfSpan + 1;
                setlength(ref new_Data, 1 + mNames.Count,
                  k + m_SpanTitles.Count + 1);
                for (var q = 0; q <= k - 1; q++)
                {
                    new_Data[0][q] = m_SelectData[0][StartIndexOfSpan + q];
                }
                for (var q = 0; q <= m_SpanTitles.Count - 1; q++)
                {
                    new_Data[0][k + q] = m_SpanTitles[q];
                }
                // The last header cell reuses the value column's header as the caption of the
                // total column.
                new_Data[0][k + m_SpanTitles.Count] = m_SelectData[0][RankingValueIndex];
                for (var q = 0; q <= mNames.Count - 1; q++)
                {
                    // Only the first key slot gets the joined key; the other k - 1 key slots stay
                    // null.
                    new_Data[1 + q][0] = mNames[q];
                }


                // setlength keeps old values when the matrix already exists from an earlier call,
                // so every cell is reset to zero; key and description combinations without a
                // source row then stay 0.
                this.setlength(ref m_SpanValsMatrix, mNames.Count, m_SpanTitles.Count);
                for (var X = 0; X <= m_SpanValsMatrix.Length - 1; X++)
                {
                    for (var Y = 0; Y <= m_SpanValsMatrix[X].Length - 1; Y++)
                    {
                        m_SpanValsMatrix[X][Y] = 0.0;
                    }
                }

                // j is the position of the row's key in mNames, so row j matches mNames[j]
                // whatever the order of the source rows.
                j = -1;
                // Every key was added to mNames above, so IndexOf always finds the row's key.
                s = "";
                for (var p = 1; p < m_SelectData.Length; p++)
                {
                    var mName = "";
                    for (var q = StartIndexOfSpan; q <= EndIndexOfSpan; q++)
                    {
                        mName = mName + m_SelectData[p][q];
                        if (q < EndIndexOfSpan)
                            mName = mName + ":";
                    }
                    j = mNames.IndexOf(mName);
                    s = mName;

                    // Each source row fills at most one cell, the one for its description. NaN is
                    // given to MyStrToFloat as the default value, and a later row with the same
                    // key and description overwrites an earlier one.
                    for (var q = 0; q <= m_SpanTitles.Count - 1; q++)
                    {
                        if (m_SelectData[p][RankingDescriptionIndex] == m_SpanTitles[q])
                        {
                            m_SpanValsMatrix[j][q] = MyStrToFloat(
                                m_SelectData[p][RankingValueIndex], double.NaN);
                            break;
                        }
                    }
                }
                // Writes each matrix row into the table and sums it into the last column, so 3 and
                // 4 give 7; a NaN cell makes the whole sum NaN.
                for (var p = 0; p <= m_SpanValsMatrix.Length - 1; p++)
                {
                    tot = 0.0;
                    for (var q = 0; q <= m_SpanValsMatrix[p].Length - 1; q++)
                    {
                        new_Data[1 + p][k + q] = SysUtils.FloatToStr(m_SpanValsMatrix[p][q]);
                        tot = tot + m_SpanValsMatrix[p][q];
                    }
                    new_Data[1 + p][new_Data[1 + p].Length - 1] = FormatFloatAsString(tot);
                }

                // The pivoted table replaces the source rows, and m_SpanCount records how many
                // value columns it has.
                m_SelectData = new_Data;
                m_SpanCount = m_SpanTitles.Count;
            }
            return Result;
        }
        /// <summary>
        /// Builds the table when there are no description and value columns. The columns before the
        /// first key column are taken as value columns, with their header names as titles. Each
        /// data row keeps its own output row, with its joined key in column 0 and a total at the
        /// end. Returns the number of those value columns, so a first key column of 0 gives 0 and
        /// GetData then treats the field as empty. Only the first two span indexes are read, yet
        /// the list must still hold exactly four.
        /// </summary>
        internal int GoDataWithoutSpan()
        {
            int Result = default;
            string[][] new_Data = default;
            int[] index = default;
            double tot = default;
            int xi = default;
            int yi = default;
            string newKey = default;
            Result = 0;
            this.m_SpanCount = 0;
            if ((m_SelectData?.Length ?? 0) > 1)
            {
                int StartIndexOfSpan = default;
                int EndIndexOfSpan = default;
                using var SpanPos = new TStringList();
                SpanPos.CommaText = m_SQLSpanIndexes;
                if (SpanPos.Count != 4)
                {
                    Result = 0;
                    return Result;
                }
                StartIndexOfSpan = SysUtils.StrToInt(SpanPos[0]);
                EndIndexOfSpan = SysUtils.StrToInt(SpanPos[1]);

                var mNames = new TStringList();
                this.setlength(ref index, m_SelectData.Length);
                for (var i = 0; i <= index.Length - 1; i++)
                {
                    index[i] = -1;
                }
                try
                {
                    // mNames is unsorted, so Add appends and returns the new position, and
                    // duplicate keys stay as separate rows. index therefore maps output row p to
                    // source data row p, and only its last slot, one past the data rows, stays -1.
                    mNames.Sorted = false;
                    for (var p = 1; p < m_SelectData.Length; p++)
                    {
                        newKey = "";
                        for (var q = StartIndexOfSpan; q <= EndIndexOfSpan; q++)
                        {
                            newKey = newKey + m_SelectData[p][q];
                            if (q < EndIndexOfSpan)
                            {
                                newKey = newKey + ":";
                            }
                        }
                        xi = mNames.Add(newKey);
                        index[xi] = p - 1;
                    }
                    yi = mNames.Count;
                    m_SpanTitles.Clear();
                    // m_SpanTitles is made unsorted so the titles keep their column order; this
                    // method does not restore the sorted setting.
                    m_SpanTitles.Sorted = false;
                    for (var q = 0; q <= StartIndexOfSpan - 1; q++)
                        m_SpanTitles.Add(m_SelectData[0][q]);
                    Result = m_SpanTitles.Count;

                    var k = EndIndexOfSpan - StartIndexOfSpan + 1;
                    this.setlength(ref new_Data, 1 + yi,
                      k + m_SpanTitles.Count + 1);
                    // Entries 1 to k of m_HeadrsNames name the key slots, the value titles follow,
                    // and entry 0 captions the total column.
                    for (var q = 0; q <= k - 1; q++)
                        new_Data[0][q] = m_HeadrsNames[1 + q];
                    for (var q = 0; q <= m_SpanTitles.Count - 1; q++)
                        new_Data[0][k + q] = m_SpanTitles[q];
                    
                    new_Data[0][new_Data[0].Length - 1] = m_HeadrsNames[0];
                    // One matrix row per data row, holding the values from columns 0 to titles - 1
                    // of the matching source row.
                    this.setlength(ref m_SpanValsMatrix, yi, m_SpanTitles.Count);


                    for (var p = 0; p <= yi - 1; p++)
                    {
                        new_Data[1 + p][0] = mNames[p];
                        xi = index[p];
                        // xi equals p here, so the values, their texts and the total land in
                        // output row 1 + p next to its key; for example, source values 2 and 5
                        // give cells "2" and "5" and a total of 7.
                        if (xi != -1)
                        {
                            for (var q = 0; q <= m_SpanValsMatrix[xi].Length - 1; q++)
                            {
                                m_SpanValsMatrix[xi][q] = MyStrToFloat(
                                    m_SelectData[1 + xi][q], double.NaN);
                            }
                            tot = 0.0;
                            for (var q = 0; q <= m_SpanValsMatrix[xi].Length - 1; q++)
                            {
                                new_Data[1 + xi][k + q] = SysUtils.FloatToStr(
                                    m_SpanValsMatrix[xi][q]);
                                tot = tot + m_SpanValsMatrix[p][q];
                            }
                            new_Data[1 + xi][new_Data[1 + xi].Length - 1] = 
                                FormatFloatAsString(tot);
                        }
                    }
                    this.m_SelectData = new_Data;
                    this.m_SpanCount = m_SpanTitles.Count;
                }
                finally
                {
                    // mNames is freed in the finally block, so it is released even if parsing
                    // throws.
                    mNames.Free();
                    index = null;
                }
            }
            return Result;
        }

        /// <summary>
        /// m_SpanTitles starts sorted with duplicates ignored, which GoSpanData uses to collapse
        /// repeated descriptions into one column. The matrix starts empty, and m_SpanSkip starts
        /// false until ReadFormFile sets it.
        /// </summary>
        protected internal override void Initialize(TLra_SummaryLine AOwner)
        {
            base.Initialize(AOwner);
            this.m_SpanTitles = new TStringList();
            this.m_SpanTitles.Sorted = true;
            this.m_SpanTitles.Duplicates = TDuplicates.dupIgnore;
            this.m_SpanValsMatrix = null;
            this.m_SpanCount = 0;
            this.m_SpanSkip = false;

            this.m_FixedFormatInConvertDataToArray = false;
        }

        public TLra_MultiGraphSpanField(TLra_SummaryLine AOwner) : base(AOwner)
        {            
        }

        public override void Dispose()
        {
            // The Disposed_ guard makes a second call do nothing; the titles list is freed before
            // the base class is disposed.
            if (!(Disposed_))
            {
                m_SpanTitles.Free();
                m_SpanValsMatrix = null;
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void ReadFormFile(TCustomIniFile IniFile, string Section)
        {
            int i = default;
            int j = default;
            int k = default;
            TStringList IniStrings = default;

            int mc, r, x, y;
            string s;
            base.ReadFormFile(IniFile, Section);
            s = "";
            // The span settings are read before the rows because the row width r below depends on
            // m_SpanCount.
            this.m_SQLSpanIndexes = IniFile.ReadString(Section, 
                "SQLSpanIndexes", "");
            this.m_SQLSpanColIdsDimName = IniFile.ReadString(Section, 
                "SQLSpanColIdsDimName", "");
            this.m_SpanCount = IniFile.ReadInteger(Section, 
                "SpanCount", 0);
            s = IniFile.ReadString(Section, 
                "SpanTitles", "");
            CommaDelimitedStringtoStringList(s, m_SpanTitles, false);
            this.m_TopMeasurements = IniFile.ReadInteger(Section, 
                "TopMeasurements", 5);
            m_SpanValsMatrix = null;

            string Delimiter, CellContent = default;
            char AlternativeDelimiter = default;
            // The alternative delimiter comes from GeneralSettings.txt in the data directory, with
            // IniCharDelimiter as the default; only its first character is used.
            using (var tmpIniFile =
            new TMyMemIniFile(GetDatDirectoryPath() + "GeneralSettings.txt", false))
            {
                Delimiter = tmpIniFile.ReadString("IniFileSettings", "AlternativeDelimiter", IniCharDelimiter.ToString());
                AlternativeDelimiter = Delimiter[0];
            }
            
            using var span2PosList = new TStringList();
            span2PosList.CommaText = m_SQLSpanIndexes;
            // A fourth span index of -1 means there is no value column, so GetData will use
            // GoDataWithoutSpan. The setting must hold at least four entries for this lookup to
            // succeed.
            m_SpanSkip = SysUtils.StrToInt(span2PosList[3]) == -1;

            k = IniFile.ReadInteger(Section, "RowCount", 0);
            if (k != 0)
            {
                using var RowValuesList = new TStringList();
                this.setlength(ref m_SelectData, k);
                // Each saved row is expected to have r cells: the header count minus one, plus one
                // cell per span.
                r = m_HeadrsNames.Count - 1 + m_SpanCount;
                for (var l = 0; l <= k - 1; l++)
                {
                    this.setlength(ref m_SelectData[l], r);
                }
                for (var l = 0; l <= k - 1; l++)
                {
                    s = IniFile.ReadString(Section,
                      "RowNo" + SysUtils.IntToStr(l), "");
                    // A row containing exactly r - 1 alternative delimiters is split on them;
                    // otherwise it is parsed in the standard ini delimited format.
                    if (CountCharsInString(s, Delimiter[0]) != r - 1)
                    {
                        CharIniDelimitedStringtoStringList(s, RowValuesList, false);
                    }
                    else
                    {
                        DelimitedStringToStringList(s, RowValuesList,
                            AlternativeDelimiter.ToString(), false);
                    }
                    // If the cell count still does not match, the row is split on the alternative
                    // delimiter again, and surplus pieces are taken to belong to the first cell.
                    // The last r pieces fill the cells, and the first mc + 1 pieces are joined
                    // back into cell 0. Example: r = 3 and pieces a, b, c, d give mc = 1 and cells
                    // a+delimiter+b, c, d. With too few pieces, cell 0 gets no text and the other
                    // cells stay null.
                    if (RowValuesList.Count != r)
                    {
                        RowValuesList.Clear();
                        DelimitedStringToStringList(s, RowValuesList,
                            AlternativeDelimiter.ToString(), false);
                        mc = RowValuesList.Count - r;
                        if (mc > 0)
                        {
                            for (var q = mc; q <= RowValuesList.Count - 1; q++)
                            {
                                m_SelectData[l][q - mc] = RowValuesList[q];
                            }
                            for (var q = 0; q <= mc; q++)
                            {
                                if (q != mc)
                                    CellContent = CellContent + RowValuesList[q] + Delimiter;
                                else
                                    CellContent = CellContent + RowValuesList[q];
                            }
                        }
                        m_SelectData[l][0] = CellContent;
                        // CellContent is cleared so the next row's rejoined first cell starts
                        // empty.
                        CellContent = "";
                    }
                    else
                    {
                        for (var q = 0; q <= r - 1; q++)
                        {
                            m_SelectData[l][q] = RowValuesList[q];
                        }
                    }
                    RowValuesList.Clear();
                }
                if (this.m_SelectData.Length > 1)
                {
                    // Rebuilds the matrix from the saved cells. Columns x to y are the value
                    // columns just before the final total; for example, width 6 with 3 titles
                    // gives x = 2 and y = 4.
                    this.setlength(ref m_SpanValsMatrix, m_SelectData.Length - 1, m_SpanTitles.Count);
                    x = m_SelectData[0].Length - m_SpanTitles.Count - 1;
                    y = m_SelectData[0].Length - 2;
                    for (var p = 1; p <= m_SelectData.Length - 1; p++)
                    {

                        for (var q = x; q <= y; q++)
                        {
                            m_SpanValsMatrix[p - 1][q - x] = MyStrToFloat(
                                m_SelectData[p][q], double.NaN);
                        }
                    }
                }
            }
        }

        public override void SaveToFile(TMyMemIniFile IniFile, string Section)
        {
            // Writes the span settings under the same keys that ReadFormFile reads, after the base
            // class's entries.
            base.SaveToFile(IniFile, Section);
            IniFile.WriteString(Section, "SQLSpanIndexes", m_SQLSpanIndexes);
            IniFile.WriteString(Section, "SQLSpanColIdsDimName", m_SQLSpanColIdsDimName);
            IniFile.WriteInteger(Section, "SpanCount", m_SpanCount);
            IniFile.WriteString(Section, "SpanTitles", StringListToCommaDelimitedString(m_SpanTitles));
            IniFile.WriteInteger(Section, "TopMeasurements", m_TopMeasurements);
        }

        /// <summary>
        /// Returns the base result when a select string is set, and otherwise rcOk. A field left
        /// without data is marked through SetNoData, not through the return code.
        /// </summary>
        public override LRTypes.TReturnCodes GetData()
        {
            LRTypes.TReturnCodes Result = default;
            int i = default;
            int j = default;
            int k = default;
            int SelectedGraphs = default;
            string s;

            m_bHasData = true;
            if (!string.IsNullOrEmpty(m_SelectString))
            {
                Result = base.GetData();
            }
            else
            {
                Result = LRTypes.TReturnCodes.rcOk;
                SelectedGraphs = m_TemplateNames.Count;
                // Each data object is refreshed and its current table name recorded. Any failed
                // refresh leaves SelectedGraphs below the template count, and the field is
                // emptied; without a reselect, all templates count as selected.
                if (m_NeedReSelect)
                {
                    SelectedGraphs = 0;
                    for (var q = 0; q <= m_TemplateNames.Count - 1; q++)
                    {
                        if (m_DataObjects[q].Refresh() == LRTypes.TReturnCodes.rcOk)
                        {
                            m_GraphsTableNames[q] = m_DataObjects[q].DataObj.CurrentTable;
                            SelectedGraphs = SelectedGraphs + 1;
                        }
                    }
                    m_NeedReSelect = false;
                }
                if (SelectedGraphs < m_TemplateNames.Count)
                {
                    SetNoData();
                    return Result;
                }
                m_bHasData = true;
                ((TLra_AdoNet_DatabaseDataModule)m_DataObjects[0].GetResultObj().GetDatabaseHandle()).Canceled = true;
                // Canceled is raised on the database module while the table is read and lowered
                // again after the read.
                var lHandle = m_DataObjects[0].DataObj.CurrentTable;
                m_bHasData = ((TLra_AdoNet_MetadataDataModule)m_MetadataDataModule).CheckIfTableExist(lHandle);
                if (m_bHasData)
                {
                    // Closing brackets in the table name are doubled so the whole name stays
                    // inside the bracket-quoted identifier.
                    var lRes = ((TLra_AdoNet_MetadataDataModule)m_MetadataDataModule).ExecuteSqlStatment($"SELECT * FROM [{lHandle?.Replace("]", "]]")}]", lHandle);
                    try
                    {
                        if (lRes != null)
                        {
                            this.ConvertDataToArray(lRes, m_SpanSkip);
                        }
                        else
                        {
                            m_bHasData = false;
                        }
                    }
                    finally
                    {
                        // The query result is freed in the finally block, even if conversion
                        // throws.
                        TObjectHelper.Free(lRes);
                    }
                }
                ((TLra_AdoNet_DatabaseDataModule)m_DataObjects[0].GetResultObj().GetDatabaseHandle()).Canceled = false;
            }
            // The chosen pivot must return at least one value column for the field to count as
            // having data.
            if (m_bHasData)
            {
                if (m_SpanSkip)
                {
                    m_bHasData = this.GoDataWithoutSpan() >= 1;
                }
                else
                {
                    m_bHasData = this.GoSpanData() >= 1;
                }
            }
            if (!(m_bHasData))
            {
                this.SetNoData();
            }
            return Result;
        }

        public override void SetNoData()
        {
            // Besides the base reset, this clears the span titles, matrix and count so none of
            // them outlive the data.
            base.SetNoData();
            m_SpanValsMatrix = null;
            m_SpanCount = 0;
            this.m_SpanTitles.Clear();
        }

        /// <summary>
        /// Four comma-separated, zero-based column positions: first key, last key, description and
        /// value. A value position of -1 selects the layout without span when the form file is
        /// read.
        /// </summary>
        [Browsable(false)]
        public string SQLSpanIndexes
        {
            get
            {
                string Result = default;
                Result = this.m_SQLSpanIndexes;
                return Result;
            }
            set
            {
                this.m_SQLSpanIndexes = value;
            }
        }

        /// <summary>
        /// Name of the dimension whose short names replace the description ids in GoSpanData; an
        /// empty name leaves the ids as they are.
        /// </summary>
        [Browsable(false)]
        public string SQLSpanColIdsDimName
        {
            get
            {
                string Result = default;
                Result = m_SQLSpanColIdsDimName;
                return Result;
            }
            set
            {
                m_SQLSpanColIdsDimName = value;
            }
        }

        public TLra_MultiGraphSpanField(TLra_SummaryLine AOwner, string Name) : base(AOwner, Name)
        {            
        }

        public TLra_MultiGraphSpanField()
        {            
        }
    }
}
