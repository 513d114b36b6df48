/*
 * Describes a simple single-chart graph and turns its query result table into chart series. The
 * table's leading columns hold the select-string items and the remaining columns hold the group-by
 * dimensions, in group-by order. ConvertDataTo1DSeries first scans the group-by list and records
 * the tree path and SQL/Extend id columns, the id dimensions and any dimensions filtered to a
 * single value. It then builds series in one of three layouts: one series for a single dimension
 * and Y or a table display, one series per Y column, or a pivot where each combination of the
 * later group-by values becomes a series. The details methods produce the text lines that describe
 * the results, filters and group-bys.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Analysis.ApiDL;
using LraConstants.Units;
using LRTypes;
using LraSeries;
using dimension;
using filterdata;
using groupbydata;
using graphmetadatainfo;
using selectstring;


namespace LraChartData
{
    [TUnitNameAttribute("LraChartData")]
    public partial class TLra_SingleChartData : TLra_ChartData
    {
        protected internal override string GetChartTypeStr()
        {
            string GetChartTypeStr = default;
            // A constant label; nothing in the result or data affects it.
            GetChartTypeStr = "Simple Graph";
            return GetChartTypeStr;
        }

        protected internal override void GetTypeSpecificInfo(ref TStringList StringList)
        {
            // The base lines come first; the result lines below are appended after them.
            base.GetTypeSpecificInfo(ref StringList);

            int
                I = default;
            TStringList OnlyYDims = new TStringList();
            // Fills OnlyYDims with the user-facing names of every result; the first name goes on
            // the labelled line.
            this.GetResultObj().GetAllResultsUINames(ref OnlyYDims);

            StringList.Add(
                LraConstants.Units.LraConstants.D_CUR_RES +
                ":" + "\t" +
                OnlyYDims.Strings[0]);

            // Each remaining result name gets its own line, indented with two tabs so it lines up
            // under the first name.
            int
                _ = (OnlyYDims.Count - 1);
            for (I = 1; I <= _; I++)
            {
                StringList.Add("\t\t" + OnlyYDims.Strings[I]);
            }

            OnlyYDims.Free();
        }

        protected internal override TStringList GetFilterAndGroupByInfo()
        {
            TStringList GetFilterAndGroupByInfo = default;
            int
                I = default;
            TLra_FilterData FilterObj = default;
            TStringList StringList = new TStringList();
            // The breakdown line is written only when the first series info has dimensions fixed
            // to a single value and its display options ask for it.
            if ((this[0] != null) && (this[0].SameValDims.Count > 0))
            {
                TDimensionList DimList = default;
                TStringList DimAsStringList = default;
                if (this[0].DisplayOptions.BDMsrShow)
                {
                    DimList = new TDimensionList();
                    DimAsStringList = new TStringList();
                    try
                    {
                        (this.m_Lra_Data.GraphMetaDataInfoObj as TGalratra_DimensionMetaDataInfo).GetListOfAllDims(DimList);
                        // Turns the names in SameValDims into display strings, using the full
                        // dimension list from the metadata for the lookup.
                        this.m_Lra_Data.FilterObj.AdditionalFilter.GetDimsAsString(this[0].SameValDims, DimList, DimAsStringList, true);
                        if (DimAsStringList.Count > 0)
                        {
                            // Joins the names with commas, e.g. "Region" and "Product" give
                            // "<label>:\t\tRegion, Product", followed by a blank separator line.
                            string Str = LraConstants.Units.LraConstants.GRAPH_DETAILS_BREAKED_MSR +
                                    ":" + "\t\t" + DimAsStringList.Strings[0];
                            int
                                _ = (DimAsStringList.Count - 1);
                            for (I = 1; I <= _; I++)
                            {
                                Str = Str + ", " + DimAsStringList.Strings[I];
                            }

                            StringList.Add(Str);
                            StringList.Add("");
                        }

                    }
                    finally
                    {
                        // Both lists are freed even if the metadata lookup or the formatting
                        // throws.
                        DimList.Free();
                        DimAsStringList.Free();
                    }
                }
            }
            FilterObj = this.m_Lra_Data.FilterObj.AdditionalFilter;
            int
                _2 = FilterObj.GetDimensionObjCount() - 1;
            // Any filter dimension without a MetadataModule gets the one from the result's
            // metadata handle before the filter text is built from them.
            for (I = 0; I <= _2; I++)
            {
                if (FilterObj.GetDimensionObj(I).MetadataModule == null)
                    FilterObj.GetDimensionObj(I).MetadataModule = this.m_Result.GetMetadataHandle().MetadataModule;
            }

            // Hidden dimensions from the names map are passed in along with the metadata's
            // dimension function when the filter list is formatted.
            string Str1 = FilterObj.GetFilterListAsString(DataObj.NamesMapObj.HiddenDimensions, (this.m_Lra_Data.GraphMetaDataInfoObj as TGalratra_DimensionMetaDataInfo).DimeFunc);

            StringList.Add(
                LraConstants.Units.LraConstants.GRAPH_DETAILS_FILTER +
                ":" + "\t\t" +
                Str1);

            StringList.Add(
                LraConstants.Units.LraConstants.GRAPH_DETAILS_GROUP_BY +
                ":" + "\t\t" +
                this.m_Lra_Data.GroupByObj.AdditionalGroupBy.GetGroupByAsString());

            // The list is created here and not freed, so the caller owns it and must free it.
            GetFilterAndGroupByInfo = StringList;
            return GetFilterAndGroupByInfo;
        }

        protected internal void ConvertDataTo1DSeries(DataTableHelper aDataTable, ref TLra_SeriesInfo SeriesInfo)
        {
            int
                I = default,
                J = default;
            TLra_SeriesList SeriesList = new TLra_SeriesList(false);
            int DimsCount = default;
            int
                K = default,
                UpTo = default;
            string PointName = default;

            object[] Values = null;
            TStringList GroupByStringList = GetGroupByList(true);
            try
            {
                DimsCount = this.m_Lra_Data.DimensionsCount;
                selectstring.TLra_SelectStringData SelectStringObj = this.m_Lra_Data.SelectStringObj.BasicSelectString;
                int SelectStringItemsCount = SelectStringObj.SelectStringItemsCount;
                int YCount = this.GetNumOfYs(true);
                // J_Counter is the first group-by column: with 3 select items, group-by item 0 is
                // column 3.
                int J_Counter = SelectStringItemsCount;
                int ColumnsCount = this.m_Lra_Data.DriverDataModule.GraphTable.Data.Columns.Count;

                // Initialized to a different value so that we don't misidentify when no tree is present in the data.
                int PathIDValue = -2;
                int SQLIDValue = -1;
                int YIndex = -1;
                SeriesInfo.SameValDims.Clear();

                // Both indexes are reset to -1 so that a later check ">= 0" means the column was
                // found in this call.
                this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex = -1;
                this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex = -1;

                TLra_Dimension DimObj = default, ZeroAxisDimObj = default;
                TLra_IdsDimension IdsDimObj = default;

                int
                    _2 = GroupByStringList.Count - 1;
                // Single pass over the group-by items. It finds the special id columns, records
                // the id dimensions by column and collects the dimensions that are filtered to one
                // value.
                for (I = 0;
                    I <= _2;
                    I++)
                {
                    // if we decide to support translations in the future, we may need to change the string.
                    if (string.Compare(this.m_Lra_Data.ReplaceNames(string.Concat("@" , GroupByStringList.Strings[I] , "@")), "[Tree Path ID]") == 0)
                    {
                        this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex = J_Counter + I;
                        SeriesInfo.PathIdDimensionIndex = I;
                    }

                    DimObj = (this.GetDimensionInfo() as TGalratra_DimensionMetaDataInfo).GetAnyDimByName(GroupByStringList.Strings[I]);
                    // Only non-tree id dimensions are stored for their column. Every other column
                    // is set to null, so no entry left from an earlier call survives for these
                    // columns.
                    if ((DimObj is TLra_IdsDimension) && (!(DimObj as TLra_IdsDimension).IsTree))
                    {
                        IdsDimObj = DimObj as TLra_IdsDimension;
                        this.m_BuildSeriesSpcialColumns.m_IdsDims[J_Counter + I] = IdsDimObj;
                        IdsDimObj.CheckVals();
                        // Either the "SQL ID" or the "Extend ID" internal name marks the SQL id
                        // column. If both are present, the later one in group-by order wins.
                        if ((string.Compare(IdsDimObj.InternalDimName, "SQL ID") == 0)
                            || (string.Compare(IdsDimObj.InternalDimName, "Extend ID") == 0))
                        {
                            this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex = J_Counter + I;
                            SeriesInfo.SQLIdDimensionIndex = I;
                        }
                    }
                    else
                    {
                        this.m_BuildSeriesSpcialColumns.m_IdsDims[J_Counter + I] = null;
                    }

                    // The basic filter is checked first and the additional filter only when the
                    // basic one has no such dimension.
                    ZeroAxisDimObj = this.m_Lra_Data.FilterObj.BasicFilter.GetDimensionObj(GroupByStringList.Strings[I]);
                    if (ZeroAxisDimObj == null)
                        ZeroAxisDimObj = this.m_Lra_Data.FilterObj.AdditionalFilter.GetDimensionObj(GroupByStringList.Strings[I]);

                    // Only an "in" filter with exactly one value makes the dimension constant
                    // across the data, so only such filters add it to SameValDims.
                    if ((ZeroAxisDimObj != null) &&
                        (ZeroAxisDimObj.DimensionValuesCount == 1) &&
                        (ZeroAxisDimObj.EqualFlag == TEqualType.itIn))
                    {
                        SeriesInfo.SameValDims.Add(GroupByStringList.Strings[I]);
                    }

                }

                // Single-series layout: one dimension with one Y, or any table display. All rows
                // go into SeriesList[0], and both the point and legend dimensions are the full
                // group-by list.
                if ((DimsCount == 1 && YCount == 1) || m_BaseDisplayOptions.DisplayType == TDisplayType.diTable)
                {
                    SeriesList.Add(this.CreateSeries(this.BaseDisplayOptions.DisplayType));

                    // The series is titled with the first basic group-by item before any row is
                    // read; PointName is then reused for each row.
                    this.m_Lra_Data.GroupByObj.BasicGroupBy.GetGroupByItem(0, ref PointName);
                    this.SetInitialForSeries(SeriesList[0], false, PointName, null, "", 0, SelectStringItemsCount, -2, -1);

                    // One slot for each group-by column. With 8 columns and 3 select items this
                    // gives 5. global::System.Math.Max keeps the size from going negative.
                    Array.Resize(ref Values, global::System.Math.Max(0, ColumnsCount - J_Counter));

                    SeriesInfo.PointDims.Assign(GroupByStringList);
                    SeriesInfo.LegendDims.Assign(GroupByStringList);

                    aDataTable.First();
                    while (!aDataTable.Eof)
                    {
                        PointName = "";
                        I = J_Counter;
                        int _3 = ColumnsCount - 2;
                        for (; I <= _3; I++)
                        {
                            // The point name joins the group-by columns with colons, e.g. values
                            // "East" and "Q1" give "East:Q1".
                            PointName = PointName + this.GetFieldText(aDataTable, I) + ":";
                        }

                        PointName = PointName + this.GetFieldText(aDataTable, ColumnsCount - 1);

                        //Add the YValues after all the groups are done
                        I = J_Counter;
                        int _4 = ColumnsCount - 1;
                        for (; I <= _4; I++)
                        {
                            // Values gets a copy of each column from J_Counter to the end of the
                            // row, at positions starting at 0.
                            Values[I - J_Counter] = aDataTable.GetColumnValue(I);
                        }

                        // PathIDValue and SQLIDValue are only read when their column was found. If
                        // not, they keep the -2 and -1 set earlier.
                        if (this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex >= 0)
                        {
                            PathIDValue = aDataTable.AsInteger(this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex);
                        }

                        if (this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex >= 0)
                        {
                            SQLIDValue = aDataTable.AsInteger(this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex);
                        }

                        // YIndex is reset for each row because it is passed by ref and
                        // SetValuesForSeries can change it.
                        YIndex = 0;
                        this.SetValuesForSeries(aDataTable, PointName, Values, "", TColor.clDefault, ref YIndex, SelectStringItemsCount, SeriesList[0], PathIDValue, SQLIDValue);

                        aDataTable.Next();
                    }   // While

                    SeriesList[0].ValActivesUsed = true;
                    SeriesInfo.LineDimensionIndex = -2;
                }
                else if (YCount > 1)
                {
                    SeriesInfo.LegendDims.Clear();
                    SeriesInfo.PointDims.Assign(GroupByStringList);

                    int J_ToXCounter = YCount;
                    YIndex = 0;
                    int _5 = J_ToXCounter - 1;
                    for (K = 0; K <= _5; K++)
                    {
                        // Skips select items that are not Y value columns. It throws once the scan
                        // passes the first group-by column, so YCount must not exceed the Y
                        // columns that are present.
                        while (!this.IsYValueColumn(SelectStringObj, YIndex))
                        {
                            if (YIndex > J_Counter)
                            {
                                throw new Exception("Bug!! No more values are available");
                            }
                            else
                            {
                                YIndex++;
                            }
                        }

                        SeriesList.Add(this.CreateSeries(this.BaseDisplayOptions.DisplayType));

                        // Each series is titled with its select item's title and created with that
                        // item's index.
                        PointName = this.m_Lra_Data.SelectStringObj.BasicSelectString.get_SelectStringTitle(YIndex);
                        this.SetInitialForSeries(SeriesList[K], false, PointName, null, "", YIndex, SelectStringItemsCount, -2, -1);
                        YIndex++;
                    }  // for (K = 0; K < JToXCounter; K++)


                    Array.Resize(ref Values, global::System.Math.Max(0, ColumnsCount - J_Counter));
                    aDataTable.First();
                    while (!aDataTable.Eof)
                    {
                        PointName = "";
                        I = J_Counter;
                        int _3 = ColumnsCount - 2;
                        for (; I <= _3; I++)
                        {
                            PointName = PointName + this.GetFieldText(aDataTable, I) + ":";
                        }

                        //process the last point dim
                        PointName = PointName + this.GetFieldText(aDataTable, ColumnsCount - 1);


                        //Add the YValues sequenctly
                        I = J_Counter;
                        int _4 = ColumnsCount - 1;
                        for (; I <= _4; I++)
                        {
                            Values[I - J_Counter] = aDataTable.GetColumnValue(I);
                        }

                        if (this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex >= 0)
                        {
                            PathIDValue = aDataTable.AsInteger(this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex);
                        }

                        if (this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex >= 0)
                        {
                            SQLIDValue = aDataTable.AsInteger(this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex);
                        }

                        //Put YValues starting from 0
                        YIndex = 0;
                        int _7 = J_ToXCounter - 1;
                        for (I = 0; I <= _7; I++)
                        {
                            this.SetValuesForSeries(aDataTable, PointName, Values, "", TColor.clDefault, ref YIndex, SelectStringItemsCount, SeriesList[I], PathIDValue, SQLIDValue);
                        }

                        aDataTable.Next();
                    }  // While

                    SeriesInfo.LineDimensionIndex = -2;
                }
                else
                {
                    // Pivot layout. Every distinct name built from group-by columns J_Counter+1 to
                    // the end becomes a series. Every distinct value of column J_Counter becomes a
                    // point. Only column 0 supplies the plotted value.
                    SeriesInfo.LegendDims.Clear();
                    SeriesInfo.LegendDims.Add(GroupByStringList.Strings[0]);

                    SeriesInfo.PointDims.Clear();
                    int _ = GroupByStringList.Count - 1;
                    for (I = 1; I <= _; I++)
                    {
                        SeriesInfo.PointDims.Add(GroupByStringList.Strings[I]);
                    }

                    // The dimension at position 1 is removed from SeriesInfo once the legend and
                    // point lists have been set.
                    SeriesInfo.RemoveDimension(1);

                    double[][] SortedMatrix = new double[0][];

                    TStringList FirstDimNames = new TStringList(),
                        SecondDimNames = new TStringList();
                    try
                    {
                        // First pass: creates one series per new series name, in the order first
                        // seen, and FirstDimNames keeps the same order as SeriesList.
                        aDataTable.First();
                        while (!aDataTable.Eof)
                        {
                            PointName = "";
                            I = J_Counter + 1;
                            int _4 = ColumnsCount - 2;
                            for (; I <= _4; I++)
                            {
                                PointName = PointName + this.GetFieldText(aDataTable, I) + ":";

                            }

                            PointName = PointName + this.GetFieldText(aDataTable, ColumnsCount - 1);


                            // The path id is only attached to a new series when the path column is
                            // one of the series-name columns; otherwise -2 is used.
                            if (this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex >= J_Counter + 1)
                            {
                                PathIDValue = aDataTable.AsInteger(this.m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex);
                            }
                            else
                            {
                                PathIDValue = -2;
                            }

                            if (this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex >= J_Counter + 1)
                            {
                                SQLIDValue = aDataTable.AsInteger(this.m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex);
                            }

                            YIndex = FirstDimNames.IndexOf(PointName);
                            if (YIndex == -1)
                            {
                                FirstDimNames.Add(PointName);

                                SeriesList.Add(this.CreateSeries(this.BaseDisplayOptions.DisplayType));
                                this.SetInitialForSeries(SeriesList[SeriesList.Count - 1], false, PointName, null, "", 0, SelectStringItemsCount, PathIDValue, SQLIDValue);
                            }
                            aDataTable.Next();
                        }   // While

                        // Second pass: builds SortedMatrix[point][series]. E.g. rows (5, East, Q1)
                        // and (7, West, Q1) give the series "Q1", the points East and West and the
                        // matrix [[5],[7]].
                        aDataTable.First();
                        while (!aDataTable.Eof)
                        {
                            PointName = this.GetFieldText(aDataTable, J_Counter);

                            YIndex = SecondDimNames.IndexOf(PointName);
                            if (YIndex == -1)
                            {
                                SecondDimNames.Add(PointName);

                                Array.Resize(ref SortedMatrix, SortedMatrix.Length + 1);
                                SortedMatrix[SortedMatrix.Length - 1] = new double[SeriesList.Count];

                                for (I = 0; I <= SeriesList.Count - 1; ++I)
                                {
                                    // -2147483647.0 marks a cell with no row, which is written as
                                    // a null point later. A real value equal to it would also be
                                    // read as a missing cell.
                                    SortedMatrix[SortedMatrix.Length - 1][I] = -2147483647.0;
                                }

                                YIndex = SortedMatrix.Length - 1;
                            }

                            PointName = "";
                            I = J_Counter + 1;
                            int _4 = ColumnsCount - 2;
                            for (; I <= _4; I++)
                            {
                                PointName = PointName + this.GetFieldText(aDataTable, I) + ":";
                            }

                            PointName = PointName + this.GetFieldText(aDataTable, ColumnsCount - 1);

                            J = FirstDimNames.IndexOf(PointName);
                            // If two rows map to the same cell, the later row overwrites the
                            // earlier one.
                            if (YIndex > -1 && J > -1)
                            {
                                if (m_RoundBarValues)
                                {
                                    // The value is rounded to the nearest integer through a
                                    // checked long cast, so a value outside the long range throws
                                    // OverflowException.
                                    SortedMatrix[YIndex][J] = (double)checked((long)global::System.Math.Round(aDataTable.AsDouble(0)));
                                }
                                else
                                {
                                    SortedMatrix[YIndex][J] = aDataTable.AsDouble(0);
                                }
                            }

                            aDataTable.Next();

                        }   // While

                        // Third pass: gives every series one point per distinct point value, in
                        // first-seen order, so all series have the same number of points.
                        int _8 = SeriesList.Count - 1;
                        for (J = 0; J <= _8; J++)
                        {
                            int _9 = SecondDimNames.Count - 1;
                            for (K = 0; K <= _9; K++)
                            {
                                // When the point column is the path or SQL id column, the point
                                // name is parsed as an integer for that id; otherwise -2 is used.
                                if (m_BuildSeriesSpcialColumns.m_PathIdDimensionIndex == J_Counter)
                                {
                                    PathIDValue = SysUtils.StrToInt(SecondDimNames.Strings[K]);
                                }
                                else
                                {
                                    PathIDValue = -2;
                                }

                                if (m_BuildSeriesSpcialColumns.m_SQLIdDimensionIndex == J_Counter)
                                {
                                    SQLIDValue = SysUtils.StrToInt(SecondDimNames.Strings[K]);
                                }
                                else
                                {
                                    SQLIDValue = -2;
                                }

                                if (SortedMatrix[K][J] != -2147483647.0)
                                {
                                    SeriesList[J].Add(SortedMatrix[K][J], SecondDimNames.Strings[K], TColor.clDefault, PathIDValue, SQLIDValue);
                                }
                                else
                                {
                                    SeriesList[J].AddNull(SecondDimNames.Strings[K], PathIDValue, SQLIDValue);
                                }
                            }
                        }
                    }
                    finally
                    {
                        FirstDimNames.Free();
                        SecondDimNames.Free();
                        SortedMatrix = null;
                    }

                    // The line dimension is 1 here, while the other two layouts use -2.
                    SeriesInfo.LineDimensionIndex = 1;
                }

                // Every series built by the chosen layout is handed to SeriesInfo in creation
                // order.
                int _6 = SeriesList.Count - 1;
                for (I = 0; I <= _6; I++)
                {
                    SeriesInfo.AddSeries(SeriesList[I]);
                }
            }
            finally
            {
                SeriesList.Free();
                GroupByStringList.Free();
            }
        }
    }
}
