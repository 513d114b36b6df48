/*
 * Reads the TIndexToMsrAndSeries record that chart series carry in their Tag, and builds ratio
 * series by dividing a main series set by a matching count series set. BuildSIBySICount keys the
 * count series by base name in a hash table. It looks up each main series under the same naming,
 * using the count set's dimension names for both sets. It then walks the shared X values in step,
 * emitting one ratio point per common X. LraSeries also holds two global title callbacks, and
 * LraChartFactory recognises saved session template files by name.
 */
namespace LraSeries.Units {
  using Borland.Delphi;
  using Borland.Vcl;
  using TeEngine;
  using System;
  using GeneralClasses;
  using System.Windows.Forms;
  
  
  public sealed class LraSeries {
    
    public const sbyte ALL_DIMENSIONS = -1;
    
    public const sbyte NO_DIMENSIONS = -2;
    
    /// <summary>
    /// Global callback with no default; InitializeUnit sets it to null, so it must be assigned
    /// before use.
    /// </summary>
    public static TFuncGetTitleFromDimVals GFuncGetTitleFromDimVals;
    
    /// <summary>
    /// Unlike the callback above, InitializeUnit does not reset this one.
    /// </summary>
    public static TFuncGetTitleFromDimValsAsStrs GFuncGetTitleFromDimValsAsStrs;
    static LraSeries() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeEngine.Units.TeEngine).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Contnrs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Series.Units.Series).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ValuesData.Units.ValuesData).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Colors.Units.Lra_Colors).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIInfoMsr.Units.UIInfoMsr).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LegendMatrix.Units.LegendMatrix).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeeProcs.Units.TeeProcs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GanttCh.Units.GanttCh).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTree.Units.MsrsTree).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TeCanvas.Units.TeCanvas).TypeHandle);
      InitializeUnit();
    }
    
    /// <summary>
    /// A non-null Tag must hold a TIndexToMsrAndSeries: with any other object the as-cast gives
    /// null and reading IndexToMsr throws NullReferenceException. A null Tag returns null.
    /// </summary>
    public static TIndexToMsr GetPIndexToMsrFromChartSeries(TeEngine.TChartSeries ChartSeries) {
      TIndexToMsr Result;
      if (ChartSeries.Tag != null) {
        Result = (ChartSeries.Tag as TIndexToMsrAndSeries).IndexToMsr;
      }
      else {
        Result = null;
      }
      return Result;
    }
    
    /// <summary>
    /// Tolerant variant: returns null both when Tag is null and when Tag holds some other type.
    /// </summary>
    public static TIndexToMsrAndSeries GetTagInfoFromChartSeries(TeEngine.TChartSeries ChartSeries) {
      TIndexToMsrAndSeries Result = ChartSeries.Tag as TIndexToMsrAndSeries;
      return Result;
    }
    
    /// <summary>
    /// Prefers the index stored in the Tag. Without a Tag it falls back to the series' position in
    /// its parent chart's SeriesList, and with no parent chart it returns -1. The Tag type rule of
    /// GetPIndexToMsrFromChartSeries applies here too.
    /// </summary>
    public static int GetChartSeriesIndexFromChartSeries(TeEngine.TChartSeries ChartSeries) {
      int Result;
      if (ChartSeries.Tag != null) {
        Result = (ChartSeries.Tag as TIndexToMsrAndSeries).ChartSeriesIndex;
      }
      else if (ChartSeries.ParentChart != null) {
        Result = ChartSeries.ParentChart.SeriesList.IndexOf(ChartSeries);
      }
      else {
        Result = -1;
      }
      return Result;
    }
    
    /// <summary>
    /// Only the Tag records this index, so an untagged series yields -1.
    /// </summary>
    public static int GetIndexInListFromChartSeries(TeEngine.TChartSeries ChartSeries) {
      int Result;
      if (ChartSeries.Tag != null) {
        Result = (ChartSeries.Tag as TIndexToMsrAndSeries).IndexInList;
      }
      else {
        Result = -1;
      }
      return Result;
    }
    
    /// <summary>
    /// Returns a new TLra_SeriesInfo that the caller owns. Main series with no count series under
    /// the same name, or with no X value in common, are left out.
    /// </summary>
    public static TLra_SeriesInfo BuildSIBySICount(TLra_SeriesInfo siMain, TLra_SeriesInfo siCount, Borland.Vcl.TStringList MultiDimCols, int CountMsrTypeCode, string CountEventType) {
      int i;
      TLra_SeriesInfo Result;
      GeneralClasses.TStrHashTable hTable;
      int j;
      int colIndex;
      int seriesIndex;
      TLra_Series cs;
      double d;
      TLra_Series ms;
      double xCnt;
      double msrCnt;
      double accCntForS;
      string name;
      TLra_Series ts;
      Result = new TLra_SeriesInfo();
      // Maps a base name to the index of its count series in siCount.SeriesList; it is freed in
      // the finally block together with baseNames.
      hTable = new GeneralClasses.TStrHashTable(256);
      Borland.Vcl.TStringList baseNames = new Borland.Vcl.TStringList();
      try {
        for (j = 0; j < siCount.SeriesList.Count; j++) {
          cs = siCount.SeriesList[j];
          name = siCount.GetSeriesBaseName(cs, baseNames, siCount.m_DimNames, CountMsrTypeCode, CountEventType);
          hTable.Insert(name, j);
        }
        // Each multi-dimension column adds one more key per count series, "base.column" or just
        // the column when the base name is empty, pointing at the same count series; base "Cpu"
        // with column "Max" is registered as "Cpu.Max".
        if (MultiDimCols != null) {
          for (colIndex = 0; colIndex < MultiDimCols.Count; colIndex++) {
            for (j = 0; j < siCount.GetSeriesCount(); j++) {
              cs = siCount.SeriesList[j];
              name = siCount.GetSeriesBaseName(cs, baseNames, siCount.m_DimNames, CountMsrTypeCode, CountEventType);
              if (!string.IsNullOrEmpty(name)) {
                name = String.Concat(name, ".", MultiDimCols[colIndex]);
              }
              else {
                name = MultiDimCols[colIndex];
              }
              hTable.Insert(name, j);
            }
          }
        }
        for (seriesIndex = 0; seriesIndex < siMain.SeriesList.Count; seriesIndex++) {
          ms = siMain.SeriesList[seriesIndex];
          // siCount.m_DimNames is used for the main series too, so both sets build their names the
          // same way and the lookup can match.
          name = siMain.GetSeriesBaseName(ms, baseNames, siCount.m_DimNames, CountMsrTypeCode, CountEventType);
          j = hTable.FindStringID(name);
          // A negative id means no count series was registered under that name, and this main
          // series is skipped.
          if (j >= 0) {
            cs = siCount.SeriesList[j];
            bool isAvgGroup;
            // Only when the main Y values are averages with per-point counts is the total rebuilt
            // as average times count; otherwise the Y value is taken as the total.
            if (ms.YValuesRepresent == TYValuesRepresent.Y_IS_AVG && ms.YCountExist) {
              isAvgGroup = false;
            }
            else {
              isAvgGroup = true;
            }
            ts = Result.CreateSeries(ms.DisplayType);
            ts.Title = ms.Title;
            // Array.Clone is shallow: the new array holds the same element objects as the main
            // series.
            ts.DimVals = ms.DimVals == null ? null : (object[])ms.DimVals.Clone();
            ts.ValTypeStr = ms.ValTypeStr;
            ts.PathID = ms.PathID;
            ts.SQLId = ms.SQLId;
            ts.DateTime = ms.DateTime;
            ts.MeasureDescribe = ms.MeasureDescribe;
            // j starts at 0 for each main series and only moves forward, so both XValues lists
            // must be ascending for matches to be found.
            j = 0;
            for (i = 0; i < ms.Count && j < cs.Count; i++) {
              d = ms.XValues[i];
              while (j < cs.Count && cs.XValues[j] < d) j++;
              // A point is emitted only for an X present in both series with exactly equal value;
              // main X 1, 2, 4 against count X 1, 3, 4 gives points at 1 and 4 only.
              if (j < cs.Count && d == cs.XValues[j]) {
                if (isAvgGroup) {
                  xCnt = ms.YValues[i];
                } else {
                  // An average of 2.5 over 4 samples becomes a total of 10; CheckFinite stops a
                  // product that overflows to infinity.
                  xCnt = CheckFinite(ms.YValues[i] * ms.YCountValues[i]);
                }
                msrCnt = cs.YValues[j];
                // With a total of 10 and a count of 5 at the same X, the point is 2. A zero count
                // gives Infinity or NaN, and CheckFinite then throws OverflowException, which ends
                // the whole build; the finally block still frees the helpers.
                ts.AddXY(d, CheckFinite(xCnt / msrCnt));
                ts.UpdateCnt(msrCnt);
              }
            }
            // A positive accumulated count on the main series is passed to the new series through
            // SetAvgCount; zero or negative skips the call.
            accCntForS = ms.GetAccCount();
            if (accCntForS > 0f) {
              msrCnt = accCntForS;
              ts.SetAvgCount(msrCnt);
            }
            // A series that matched no X value is freed instead of being added.
            if (ts.Count > 0) {
              Result.AddSeries(ts);
            }
            else {
              ts.Free();
            }
          }
        }
        // The X range is copied from the main set, not recomputed from the matched points.
        Result.MinOriginXVal = siMain.MinOriginXVal;
        Result.MaxOriginXVal = siMain.MaxOriginXVal;
      }
      finally {
        hTable.Free();
        baseNames.Free();
      }
      return Result;
    }
    
    /// <summary>
    /// Rejects NaN and both infinities, so a division such as 3/0 or 0/0 raises OverflowException
    /// instead of storing a non-finite value.
    /// </summary>
    private static double CheckFinite(double value) {
      if (double.IsNaN(value) || double.IsInfinity(value)) {
        throw new System.OverflowException();
      }
      return value;
    }
    
    public static void InitializeUnit() {
      // Only GFuncGetTitleFromDimVals is reset here.
      GFuncGetTitleFromDimVals = null;
    }
  }
}


namespace LraChartFactory.Units {
  using System;
  using Borland.Delphi;
  using Borland.Vcl;
  using ADODB;
  
  
  public sealed class LraChartFactory {
    
    internal static int GraphObjectCount;
    static LraChartFactory() {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartFactory).TypeHandle);
      GraphObjectCount = 0;
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Series.Units.Series).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.TypInfo).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(data.Units.data).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(groupbydata.Units.groupbydata).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSeries.Units.LraSeries).TypeHandle);
      InitializeUnit();
    }
    
    /// <summary>
    /// Decides from the bare file name, with the directory stripped by ExtractFileName. StrHead
    /// must accept the name with "Result", and AnsiStrPos must return a non-empty result for
    /// "_Graph". Any exception, such as one from a malformed path, gives false.
    /// </summary>
    public static bool IsSavedSessionTemplateFile(string TemplateName) {
      bool Result = false;
      try {
        string templateShortCut = Borland.Vcl.Units.SysUtils.ExtractFileName(TemplateName);
        if (Lra_Functions.Units.Lra_Functions.StrHead(templateShortCut, "Result") && !string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(templateShortCut, "_Graph"))) {
          Result = true;
        }
      }
      catch(System.Exception) {
      }
      return Result;
    }
    
    public static void InitializeUnit() {
    }
  }
}
