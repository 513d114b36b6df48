/*
 * Builds a correlation chart from two child chart data objects: the first must yield exactly one
 * base series, and each series of the second is plotted against it. Both sides are resampled onto
 * a shared X grid by FillInMissingValues. Points with matching X values are then paired so that
 * the base Y becomes the new X and the other Y stays the Y. CalcSeries averages the Y values that
 * share an X. In cross mode, when the base is grouped by result, GetSeriesInfoCrossMode repeats
 * this per result name through GetSeriesInfoForOneResult and merges the outputs; UpdateSeriesInfo
 * keeps the built info as the single entry of m_SIs.
 */
using System;
using Borland.Vcl;

namespace LraChartData
{
	[Borland.Delphi.TUnitNameAttribute("LraChartData")]
	public partial class TLra_CorrelateData : TLra_MultiChartData
	{
		/// <summary>
		/// Resamples Series in place onto a grid from MinValue to MaxValue in Granularity steps,
		/// but only for stairs series or when ComplitValFromLast is set. Each grid point takes the
		/// point with exactly that X if one exists. Otherwise it takes the Y of the nearest earlier
		/// point, or 0 when the grid X is below the series minimum or no earlier point is found.
		/// </summary>
		internal void FillInMissingValues(ref LraSeries.TLra_Series Series, System.Double MinValue, System.Double MaxValue, System.Boolean ComplitValFromLast)
		{
			System.Int32 aLastPos;
			System.Int32 CurrPos;
			System.Int32 LastPos;
			System.Boolean ValExists;
			System.Boolean IsSortByX;
			System.Double XVal;
			LraSeries.TLra_Series FillInSeries;
			System.Int32 LastXPos = 0;
			System.Int32 LastYPos = 0;
			System.Single Granularity = 0;
			if (Series.Stairs || ComplitValFromLast)
			{
				FillInSeries = this.CreateSeries(Series.DisplayType);
				try
				{
					this.GetGranularity(ref Granularity);
					// Truncation can drop MaxValue from the grid: Min 0, Max 10, Granularity 3
					// gives LastPos 3 and grid 0, 3, 6, 9.
					LastPos = (System.Int32) System.Math.Truncate((MaxValue - MinValue) / Granularity);
					aLastPos = 0;
					IsSortByX = Series.IsSortByX();
					// Initialised once before the loop because every DateTime grid value below
					// goes through GetTimeStructureQuick.
					LraTime.Units.LraTime.InitTimeStructureQuick();
					for (CurrPos = 0; CurrPos <= LastPos; CurrPos++)
					{
						XVal = MinValue + CurrPos * (System.Double) Granularity;
						if (Series.DateTime)
						{
							// For DateTime series the lookup compares against the converted value,
							// not the raw grid step.
							XVal = LraTime.Units.LraTime.GetTimeStructureQuick((System.Single) XVal, 0, false);
						}
						ValExists = false;
						// aLastPos is not reset between grid points, so the sorted scan resumes
						// where it stopped and walks the series once overall. It halts on the
						// first X greater than the grid value, which leaves aLastPos - 1 as the
						// last earlier point.
						if (IsSortByX)
						{
							while (!ValExists && aLastPos < Series.Count)
							{
								if (Series.XValues[aLastPos] > XVal)
								{
									break;
								}
								ValExists = Series.XValues[aLastPos] == XVal;
								if (!ValExists)
								{
									aLastPos = aLastPos + 1;
								}
							}
						}
						else
						{
							// Unsorted series fall back to LocateXVal, where -1 means no exact
							// match.
							aLastPos = Series.LocateXVal(XVal);
							ValExists = aLastPos > -1;
						}
						if (!ValExists)
						{
							// Grid points before the series' first X are padded with 0 rather than
							// carried back from a later value.
							if (XVal < Series.MinXValue())
							{
								FillInSeries.AddXY(XVal, 0d);
							}
							else
							{
								if (IsSortByX)
								{
									LastXPos = aLastPos - 1;
								}
								else
								{
									// LastXPos is not reset per grid point; its value here comes
									// from LocateBeforeAfter.
									this.LocateBeforeAfter(Series, XVal, ref LastXPos, ref LastYPos);
								}
								if (LastXPos >= 0)
								{
									FillInSeries.AddXY(XVal, Series.YValues[LastXPos]);
								}
								else
								{
									FillInSeries.AddXY(XVal, 0d);
								}
							}
						}
						else
						{
							// An exact match keeps the original point unchanged.
							FillInSeries.AddXY(Series.XValues[aLastPos], Series.YValues[aLastPos]);
						}
					}
					// The resampled points replace the series values; FillInSeries is only scratch
					// space and is released in the finally block.
					Series.AssignValues(FillInSeries);
					Series.SortByX();
				}
				finally
				{
					FillInSeries.Free();
				}
			}
			// Stairs is cleared whenever it was set, so later correlation treats the series as
			// plain points.
			if (Series.Stairs)
			{
				Series.Stairs = false;
			}
		}

		/// <summary>
		/// Sorts the pairs by X and collapses each run of equal X values into one output point
		/// holding the mean Y. For example, (1,4), (1,6), (2,3) becomes (1,5), (2,3). ResultSeries
		/// is cleared first, so empty input leaves it empty.
		/// </summary>
		internal void CalcSeries(TLra_PointsArray SeriesPoints, LraSeries.TLra_Series ResultSeries)
		{
			System.Int32 i;
			System.Int32 j;
			TControlRec[] AccRecs = null;
			System.Double tXVal;
			System.Double tYVal;
			System.Int32 RecCount;
			SeriesPoints.SortByX();
			RecCount = 0;
			for (i = 0; i < SeriesPoints.Count; i++)
			{
				tXVal = SeriesPoints.XArray[i];
				tYVal = SeriesPoints.YArray[i];
				j = RecCount - 1;
				// Sorting means only the last record can share the current X; j < 0 marks the very
				// first point.
				if (j < 0 || AccRecs[j].XVal < tXVal)
				{
					RecCount = RecCount + 1;
					// The buffer doubles to 2 * RecCount when full, so resizes stay rare as
					// records grow.
					if (RecCount > (AccRecs != null ? AccRecs.Length : 0))
					{
						System.Array.Resize(ref AccRecs, 2 * RecCount);
					}
					AccRecs[RecCount - 1].XVal = tXVal;
					AccRecs[RecCount - 1].YACC = tYVal;
					AccRecs[RecCount - 1].YCount = 1;
				}
				else
				{
					AccRecs[j].YACC = AccRecs[j].YACC + tYVal;
					AccRecs[j].YCount = AccRecs[j].YCount + 1;
				}
			}
			ResultSeries.Clear();
			for (i = 0; i < RecCount; i++)
			{
				ResultSeries.AddXY(AccRecs[i].XVal, AccRecs[i].YACC / AccRecs[i].YCount);
			}
		}

		protected internal override System.String GetChartTypeStr()
		{
			System.String result;
			result = "Correlate";
			return result;
		}

		/// <summary>
		/// Uses this object's own options unless their DisplayType is dtNone, in which case the
		/// first child's options apply.
		/// </summary>
		protected internal override LRTypes.TDisplayOptions GetBaseDisplayOptions()
		{
			LRTypes.TDisplayOptions result;
			if (this.m_BaseDisplayOptions.DisplayType != LRTypes.TDisplayType.dtNone)
			{
				result = this.m_BaseDisplayOptions;
			}
			else
			{
				result = this.m_DataObjects[0].BaseDisplayOptions;
			}
			return result;
		}

		/// <summary>
		/// New correlation charts default to line display with the first value set, not treated as
		/// a measure.
		/// </summary>
		public TLra_CorrelateData(TLra_ChartData[] ChartArray) : base(ChartArray)
		{
			this.m_BaseDisplayOptions.DisplayType = LRTypes.TDisplayType.dtLine;
			this.m_BaseDisplayOptions.DisplayValuesSet = LRTypes.TDisplayValuesSet.dvsFirst;
			this.m_BaseDisplayOptions.DisplayValIsMsr = false;
		}

		/// <summary>
		/// Outside cross mode, the base info and the second child's info are taken from each
		/// child's first series info when it matches the latest refresh and has series. Otherwise
		/// they are rebuilt and converted by the base display options. Both are resampled over the
		/// union of their original X ranges and then paired per second-child series.
		/// </summary>
		public override LraSeries.TLra_SeriesInfo BuildSeriesInfo()
		{
			LraSeries.TLra_SeriesInfo result;
			if (this.GetResultObj().InCrossMode && this.IsBaseGroupedByResult())
			{
				result = this.GetSeriesInfoCrossMode();
			}
			else
			{
				LraSeries.TLra_SeriesInfo BaseSeriesInfo;
				if (this.m_DataObjects[0].SeriesInfoCorrespondsToLatestRefresh() && this.m_DataObjects[0][0].GetSeriesCount() > 0)
				{
					BaseSeriesInfo = new LraSeries.TLra_SeriesInfo();
					BaseSeriesInfo.Assign(this.m_DataObjects[0][0]);
				}
				else
				{
					BaseSeriesInfo = this.m_DataObjects[0].BuildSeriesInfo();
					if (this.m_DataObjects[0] is TLra_SingleChartData)
					{
						((TLra_SingleChartData) this.m_DataObjects[0]).ConvertByDisplayOptions(BaseSeriesInfo, this.m_BaseDisplayOptions);
					}
				}
				// The base info is freed here because the try/finally that frees it has not been
				// entered yet.
				if (BaseSeriesInfo.GetSeriesCount() != 1)
				{
					BaseSeriesInfo.Free();
					throw new System.Exception(Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:NOT_ONE_BASE_SERIES"));
				}
				LraSeries.TLra_Series BaseSeries;
				BaseSeries = BaseSeriesInfo.GetSeries(0);
				LraSeries.TLra_Series AddSeries;
				System.Boolean ComplitValFromLast;
				System.Boolean First;
				LraSeries.TLra_SeriesInfo SourceAddSeries;
				// Each side is filled using its own child's ComplitFromLastValue; the flag is
				// reloaded for the second child after the base is done.
				ComplitValFromLast = this.m_DataObjects[0].ComplitFromLastValue;
				LraSeries.TLra_SeriesList tSeriesList;
				tSeriesList = null;
				result = null;
				if (this.m_DataObjects[1].SeriesInfoCorrespondsToLatestRefresh() && this.m_DataObjects[1][0].GetSeriesCount() > 0)
				{
					SourceAddSeries = new LraSeries.TLra_SeriesInfo();
					SourceAddSeries.Assign(this.m_DataObjects[1][0]);
				}
				else
				{
					SourceAddSeries = this.m_DataObjects[1].BuildSeriesInfo();
					if (this.m_DataObjects[1] is TLra_SingleChartData)
					{
						((TLra_SingleChartData) this.m_DataObjects[1]).ConvertByDisplayOptions(SourceAddSeries, this.m_BaseDisplayOptions);
					}
				}
				try
				{
					System.Double maxVal;
					System.Double minVal;
					// The grid spans the union of both X ranges, so both sides get values over the
					// same points.
					maxVal = BaseSeriesInfo.MaxOriginXVal;
					minVal = BaseSeriesInfo.MinOriginXVal;
					if (SourceAddSeries.MinOriginXVal < minVal)
					{
						minVal = SourceAddSeries.MinOriginXVal;
					}
					if (SourceAddSeries.MaxOriginXVal > maxVal)
					{
						maxVal = SourceAddSeries.MaxOriginXVal;
					}
					System.String ResultAxisTitle;
					TLra_PointsArray SeriesPoints;
					System.Int32 i;
					System.Int32 j;
					System.Int32 k1;
					try
					{
						this.FillInMissingValues(ref BaseSeries, minVal, maxVal, ComplitValFromLast);
						ComplitValFromLast = this.m_DataObjects[1].ComplitFromLastValue;
						for (i = 0; i < SourceAddSeries.GetSeriesCount(); i++)
						{
							AddSeries = SourceAddSeries.GetSeries(i);
							AddSeries.FreeAfterTotal = true;
							AddSeries.TotalValuesCalced = true;
							this.FillInMissingValues(ref AddSeries, minVal, maxVal, ComplitValFromLast);
						}
					}
					catch (System.Exception)
					{
						// Any failure while filling is replaced by ELra_CorrelateException and the
						// original exception is dropped.
						throw new ELra_CorrelateException("Cannot Correlate these two graphs");
					}
					result = new LraSeries.TLra_SeriesInfo();
					tSeriesList = new LraSeries.TLra_SeriesList(false);
					for (i = 0; i < SourceAddSeries.GetSeriesCount(); i++)
					{
						tSeriesList.Add(this.CreateSeries(this.BaseDisplayOptions.DisplayType));
						SeriesPoints = new TLra_PointsArray();
						try
						{
							AddSeries = SourceAddSeries.GetSeries(i);
							// j is shared across the loop so LocateXInSeries can continue from the
							// last match; First tells it whether the base is sorted by X.
							First = BaseSeries.IsSortByX();
							j = 0;
							for (k1 = 0; k1 < AddSeries.Count; k1++)
							{
								if (this.LocateXInSeries(BaseSeries, AddSeries.XValues[k1], First, ref j))
								{
									// The base Y becomes the new X. If base X=5 has Y=20 and the
									// added series has Y=7 at X=5, the pair is (20,7).
									SeriesPoints.AddXY(BaseSeries.YValues[j], AddSeries.YValues[k1]);
								}
							}
							tSeriesList[i].Assign(AddSeries);
							// DateTime is turned off because the new X values are base Y values,
							// not times; CalcSeries then replaces the assigned points.
							tSeriesList[i].DateTime = false;
							this.CalcSeries(SeriesPoints, tSeriesList[i]);
							// RefSeries receives a new series assigned from the unpaired added
							// series.
							tSeriesList[i].RefSeries = this.CreateSeries(AddSeries.DisplayType);
							tSeriesList[i].RefSeries.Assign(AddSeries);
						}
						finally
						{
							SeriesPoints.Free();
						}
						tSeriesList[i].Stairs = false;
						result.AddSeries(tSeriesList[i]);
					}
					ResultAxisTitle = SourceAddSeries.GetAxisTitle(LRTypes.TAxes.atY);
					// Appends the average title unless it is already present. "Load" becomes "Load
					// (<avg>)". A title containing ")" loses its last character and takes " \
					// <avg>)", so "Load (ms)" becomes "Load (ms \ <avg>)".
					if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(ResultAxisTitle, Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:AVERAGE_TITLE"))))
					{
						if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(ResultAxisTitle, ")")))
						{
							ResultAxisTitle = ResultAxisTitle + " (" + Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:AVERAGE_TITLE") + ")";
						}
						else
						{
							ResultAxisTitle = ResultAxisTitle.Substring(0, ResultAxisTitle.Length - 1) + " ";
							ResultAxisTitle = ResultAxisTitle + "\\ " + Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:AVERAGE_TITLE") + ")";
						}
					}
					result.SetAxisTitle(LRTypes.TAxes.atY, ResultAxisTitle);
					// The X axis shows what the base series measured, so it takes the base's Y
					// axis title.
					result.SetAxisTitle(LRTypes.TAxes.atX, BaseSeriesInfo.GetAxisTitle(LRTypes.TAxes.atY));
					result.HasContinuousAxis = true;
					result.DisplayOptions = this.BaseDisplayOptions;
					for (i = 0; i < SourceAddSeries.GetDimensionListCount(); i++)
					{
						result.AddDimension(SourceAddSeries.GetDimension(i));
					}
					result.SameValDims.Assign(SourceAddSeries.SameValDims);
					result.PathIdDimensionIndex = SourceAddSeries.PathIdDimensionIndex;
					result.SQLIdDimensionIndex = SourceAddSeries.SQLIdDimensionIndex;
					// LineDimensionIndex is set to -1 while the other dimension data is copied
					// from the second child's info.
					result.LineDimensionIndex = -1;
				}
				finally
				{
					BaseSeriesInfo.Free();
					SourceAddSeries.Free();
					if (tSeriesList != null)
					{
						tSeriesList.Free();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Only DisplayType is taken from InDisplayOptions, and only when it is not dtNone. m_SIs
		/// is then rebuilt to hold exactly one freshly built series info, which is also returned.
		/// </summary>
		public override LraSeries.TLra_SeriesInfo UpdateSeriesInfo(LRTypes.TDisplayOptions InDisplayOptions)
		{
			LraSeries.TLra_SeriesInfo result;
			if (InDisplayOptions.DisplayType != LRTypes.TDisplayType.dtNone)
			{
				this.m_BaseDisplayOptions.DisplayType = InDisplayOptions.DisplayType;
			}
			this.m_SIs.Clear();
			this.m_SIs.Count = 1;
			this.m_SIs[0] = this.BuildSeriesInfo();
			result = this.m_SIs[0];
			return result;
		}

		/// <summary>
		/// Pairs each series of AddSeriesInfo with tSeries exactly as BuildSeriesInfo does and
		/// returns a new series info for the caller to free. DisplayType dtNone still creates the
		/// series with dtNone but marks the result as dtLine.
		/// </summary>
		public LraSeries.TLra_SeriesInfo GetSeriesInfoForOneResult(LraSeries.TLra_Series tSeries, LraSeries.TLra_SeriesInfo AddSeriesInfo, LRTypes.TDisplayType DisplayType = LRTypes.TDisplayType.dtNone)
		{
			LraSeries.TLra_SeriesInfo result;
			System.Int32 i;
			System.Int32 j;
			System.Int32 k1;
			LraSeries.TLra_SeriesList tSeriesList;
			LraSeries.TLra_Series Series;
			LraSeries.TLra_Series AddSeries;
			TLra_PointsArray SeriesPoints;
			System.Int32 ind;
			System.Boolean First;
			result = new LraSeries.TLra_SeriesInfo();
			tSeriesList = new LraSeries.TLra_SeriesList(false);
			for (i = 0; i < AddSeriesInfo.GetSeriesCount(); i++)
			{
				Series = this.CreateSeries(DisplayType);
				tSeriesList.Add(Series);
				SeriesPoints = new TLra_PointsArray();
				try
				{
					AddSeries = AddSeriesInfo.GetSeries(i);
					k1 = 0;
					First = tSeries.IsSortByX();
					for (j = 0; j < AddSeries.Count; j++)
					{
						if (this.LocateXInSeries(tSeries, AddSeries.XValues[j], First, ref k1))
						{
							SeriesPoints.AddXY(tSeries.YValues[k1], AddSeries.YValues[j]);
						}
					}
					Series.Assign(AddSeries);
					Series.DateTime = false;
					this.CalcSeries(SeriesPoints, Series);
					AddSeries.FreeAfterTotal = true;
					AddSeries.TotalValuesCalced = true;
					Series.RefSeries = this.CreateSeries(AddSeries.DisplayType);
					Series.RefSeries.Assign(AddSeries);
				}
				finally
				{
					SeriesPoints.Free();
				}
				// When the base child shows stairs, the first point with X = 0 is deleted; at most
				// one point is removed.
				if (this.m_DataObjects[0] is TLra_SingleChartData && (this.m_DataObjects[0] as TLra_SingleChartData).fDisplayAsStairs)
				{
					ind = Series.LocateXVal(0d);
					if (ind != -1)
					{
						Series.DeleteVal(ind);
					}
				}
				// When the second child shows stairs, the first point with Y = 0 is deleted in the
				// same way.
				if (this.m_DataObjects[1] is TLra_SingleChartData && (this.m_DataObjects[1] as TLra_SingleChartData).fDisplayAsStairs)
				{
					ind = Series.LocateYVal(0d);
					if (ind != -1)
					{
						Series.DeleteVal(ind);
					}
				}
				Series.Stairs = false;
				result.AddSeries(Series);
			}
			if (DisplayType != LRTypes.TDisplayType.dtNone)
			{
				result.DisplayType = DisplayType;
			}
			else
			{
				result.DisplayType = LRTypes.TDisplayType.dtLine;
			}
			tSeriesList.Free();
			return result;
		}

		/// <summary>
		/// Correlates per result name. Each name is the text after the last backslash of a database
		/// result name, so "A\B\Run1" gives "Run1", and names without a backslash are skipped. For
		/// every name, copies of both child infos are filtered to that result and resampled over
		/// the combined X range. The pairs are built by GetSeriesInfoForOneResult and merged into
		/// one info.
		/// </summary>
		public LraSeries.TLra_SeriesInfo GetSeriesInfoCrossMode()
		{
			LraSeries.TLra_SeriesInfo result;
			System.Int32 j;
			System.Int32 k;
			Borland.Vcl.TStringList AllResultNames;
			Borland.Vcl.TStringList ResultList;
			System.String ResultName;
			LraSeries.TLra_SeriesInfo TotBaseSeries;
			LraSeries.TLra_SeriesInfo TotAddSeries;
			LraSeries.TLra_SeriesInfo SeriesInfoPerResult;
			LraSeries.TLra_Series Series;
			LraSeries.TLra_Series BaseSeries;
			System.Double minVal;
			System.Double maxVal;
			LraSeries.TLra_SeriesInfo SourceAddSeries;
			LraSeries.TLra_SeriesInfo SourceBaseSeries;
			System.Boolean ComplitValFromLast;
			System.String AxisTitle;
			System.Boolean first_iter;
			ResultList = new Borland.Vcl.TStringList();
			AllResultNames = this.GetResultObj().GetAllResultNamesInDB();
			for (k = 0; k < AllResultNames.Count; k++)
			{
				ResultName = Workarounds.Units.Workarounds.AnsiStrRScan(AllResultNames[k], '\\');
				if (!string.IsNullOrEmpty(ResultName))
				{
					ResultList.Add(ResultName.Substring(1));
				}
			}
			// first_iter stays false until the first result that has a base series; that one is
			// assigned into result and later ones are appended with CopySeries.
			first_iter = false;
			SourceBaseSeries = this.m_DataObjects[0].BuildSeriesInfo();
			SourceAddSeries = this.m_DataObjects[1].BuildSeriesInfo();
			try
			{
				maxVal = SourceBaseSeries.MaxOriginXVal;
				minVal = SourceBaseSeries.MinOriginXVal;
				if (SourceAddSeries.MinOriginXVal < minVal)
				{
					minVal = SourceAddSeries.MinOriginXVal;
				}
				if (SourceAddSeries.MaxOriginXVal > maxVal)
				{
					maxVal = SourceAddSeries.MaxOriginXVal;
				}
				result = new LraSeries.TLra_SeriesInfo();
				try
				{
					for (k = 0; k < ResultList.Count; k++)
					{
						TotAddSeries = null;
						TotBaseSeries = null;
						try
						{
							TotAddSeries = new LraSeries.TLra_SeriesInfo();
							TotAddSeries.Assign(SourceAddSeries);
							TotAddSeries.FilterSeriesByName("Result Name", ResultList[k]);
							TotBaseSeries = new LraSeries.TLra_SeriesInfo();
							TotBaseSeries.Assign(SourceBaseSeries);
							TotBaseSeries.FilterSeriesByName("Result Name", ResultList[k]);
							ComplitValFromLast = this.m_DataObjects[1].ComplitFromLastValue;
							for (j = 0; j < TotAddSeries.GetSeriesCount(); j++)
							{
								Series = TotAddSeries.GetSeries(j);
								this.FillInMissingValues(ref Series, minVal, maxVal, ComplitValFromLast);
							}
							ComplitValFromLast = this.m_DataObjects[0].ComplitFromLastValue;
							// More than one base series for a result is an error; a result with
							// none is skipped silently.
							if (TotBaseSeries.GetSeriesCount() > 1)
							{
								throw new System.Exception(Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:NOT_ONE_BASE_SERIES_PER_RESULT"));
							}
							if (TotBaseSeries.GetSeriesCount() == 1)
							{
								BaseSeries = TotBaseSeries.GetSeries(0);
								this.FillInMissingValues(ref BaseSeries, minVal, maxVal, ComplitValFromLast);
								SeriesInfoPerResult = this.GetSeriesInfoForOneResult(BaseSeries, TotAddSeries, this.BaseDisplayOptions.DisplayType);
								if (k == 0 || first_iter == false)
								{
									result.Assign(SeriesInfoPerResult);
									first_iter = true;
								}
								else
								{
									result.CopySeries(SeriesInfoPerResult);
								}
								SeriesInfoPerResult.Free();
							}
						}
						finally
						{
							if (TotAddSeries != null)
							{
								TotAddSeries.Free();
							}
							if (TotBaseSeries != null)
							{
								TotBaseSeries.Free();
							}
						}
					}
				}
				catch (System.Exception)
				{
					// The partly built result is freed before the exception is passed on.
					result.Free();
					throw;
				}
				AxisTitle = SourceAddSeries.GetAxisTitle(LRTypes.TAxes.atY);
				// Same average-title rule as BuildSeriesInfo, but with "- " as the separator, so
				// "Load (ms)" becomes "Load (ms - <avg>)".
				if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(AxisTitle, Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:AVERAGE_TITLE"))))
				{
					if (string.IsNullOrEmpty(Workarounds.Units.Workarounds.AnsiStrPos(AxisTitle, ")")))
					{
						AxisTitle = AxisTitle + " (" + Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:AVERAGE_TITLE") + ")";
					}
					else
					{
						AxisTitle = AxisTitle.Substring(0, AxisTitle.Length - 1) + " ";
						AxisTitle = AxisTitle + "- " + Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:AVERAGE_TITLE") + ")";
					}
				}
				result.SetAxisTitle(LRTypes.TAxes.atY, AxisTitle);
				result.SetAxisTitle(LRTypes.TAxes.atX, SourceBaseSeries.GetAxisTitle(LRTypes.TAxes.atY));
				result.HasContinuousAxis = true;
				result.DisplayOptions = this.BaseDisplayOptions;
				for (k = 0; k < SourceAddSeries.GetDimensionListCount(); k++)
				{
					result.AddDimension(SourceAddSeries.GetDimension(k));
				}
				result.SameValDims.Assign(SourceAddSeries.SameValDims);
				result.PathIdDimensionIndex = SourceAddSeries.PathIdDimensionIndex;
				result.SQLIdDimensionIndex = SourceAddSeries.SQLIdDimensionIndex;
				result.LineDimensionIndex = -1;
			}
			finally
			{
				SourceBaseSeries.Free();
				SourceAddSeries.Free();
				ResultList.Free();
			}
			return result;
		}

		/// <summary>
		/// True only when the first child is single chart data and its group-by list contains the
		/// result dimension name. The list is freed either way.
		/// </summary>
		public System.Boolean IsBaseGroupedByResult()
		{
			System.Boolean result;
			Borland.Vcl.TStringList BaseGroupByDimList;
			BaseGroupByDimList = null;
			try
			{
				if (this.m_DataObjects[0] is TLra_SingleChartData)
				{
					BaseGroupByDimList = (this.m_DataObjects[0] as TLra_SingleChartData).GetGroupByList(true);
				}
				result = BaseGroupByDimList != null && BaseGroupByDimList.IndexOf(Borland.Delphi.Units.System.GetMultiLangStr("LraConstants:RESULT_DIM_NAME")) >= 0;
			}
			finally
			{
				if (BaseGroupByDimList != null)
				{
					BaseGroupByDimList.Free();
				}
				BaseGroupByDimList = null;
			}
			return result;
		}

		/// <summary>
		/// Needs at least two children. Because of the &amp;&amp;, the second child's
		/// AddResultGroupBy is not called when the first returns false.
		/// </summary>
		public override System.Boolean AddResultGroupBy()
		{
			System.Boolean result;
			result = false;
			if (this.m_DataObjects != null && this.m_DataObjects.Length > 1)
			{
				result = this.m_DataObjects[0].AddResultGroupBy();
				result = result && this.m_DataObjects[1].AddResultGroupBy();
			}
			return result;
		}

		/// <summary>
		/// Same two-child rule and short-circuit as AddResultGroupBy.
		/// </summary>
		public override System.Boolean IsOneSeriesPerResult()
		{
			System.Boolean result;
			result = false;
			if (this.m_DataObjects != null && this.m_DataObjects.Length > 1)
			{
				result = this.m_DataObjects[0].IsOneSeriesPerResult();
				result = result && this.m_DataObjects[1].IsOneSeriesPerResult();
			}
			return result;
		}

		/// <summary>
		/// Writes the first two children to separate files named after IniFile with the graph
		/// extension cut off, so "&lt;name&gt;&lt;ext&gt;" gives
		/// "&lt;name&gt;_BaseGraph0&lt;ext&gt;" and "&lt;name&gt;_BaseGraph1&lt;ext&gt;". The
		/// parent file only records NumGraphs. The name must be at least as long as the extension,
		/// or Substring throws.
		/// </summary>
		public override void SaveToFile(MyIniFiles.TMyMemIniFile IniFile, System.Boolean UseIds)
		{
			System.Int32 i;
			System.String BaseFilename;
			System.String NewFilename;
			System.String GraphExtension;
			MyIniFiles.TMyMemIniFile lvIniFile;
			System.Boolean isAutoDeleteOneSeriesInfo;
			BaseFilename = IniFile.FileName;
			if (BaseFilename == null)
			{
				BaseFilename = string.Empty;
			}
			GraphExtension = global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
			BaseFilename = BaseFilename.Substring(0, BaseFilename.Length - (GraphExtension != null ? GraphExtension.Length : 0));
			for (i = 0; i < 2; i++)
			{
				NewFilename = BaseFilename + "_BaseGraph" + Borland.Vcl.Units.SysUtils.IntToStr(i) + global::LraConstants.Units.LraConstants.GRAPH_EXTENSION;
				// Each child is handed this object's first series info just for the save.
				this.m_DataObjects[i].SetOneSeriesInfo(this.GetOneSeriesInfo(0));
				lvIniFile = new MyIniFiles.TMyMemIniFile(NewFilename, false);
				try
				{
					this.m_DataObjects[i].SaveToFile(lvIniFile, UseIds);
					lvIniFile.UpdateFile();
				}
				finally
				{
					lvIniFile.Free();
				}
				// Ownership is switched off while the child's series info is reset to null, so the
				// shared info is detached without the child freeing it. The flag is then restored.
				isAutoDeleteOneSeriesInfo = this.m_DataObjects[i].m_SIs.OwnsSIs;
				this.m_DataObjects[i].m_SIs.OwnsSIs = false;
				this.m_DataObjects[i].SetOneSeriesInfo(null);
				this.m_DataObjects[i].m_SIs.OwnsSIs = isAutoDeleteOneSeriesInfo;
			}
			IniFile.WriteInteger("BasicInfo", "NumGraphs", this.m_DataObjects != null ? this.m_DataObjects.Length : 0);
		}

		/// <summary>
		/// Correlation charts never enable the find-correlation action.
		/// </summary>
		public override System.Boolean CheckIfToEnableFindCorr()
		{
			System.Boolean result;
			result = false;
			return result;
		}

		/// <summary>
		/// Copies the r values from row SmartCorrBase of the correlation matrix into the second
		/// series info's SmartCorrVect, one per series; a negative count yields an empty vector.
		/// </summary>
		public override void CopyCorrMatToSeriesInfos()
		{
			System.Int32 i;
			System.Int32 NumOfSeries;
			System.Double[] SmartCorr;
			NumOfSeries = this.GetOneSeriesInfo(1).GetSeriesCount();
			SmartCorr = new System.Double[NumOfSeries < 0 ? 0 : NumOfSeries];
			for (i = 0; i < SmartCorr.Length; i++)
			{
				SmartCorr[i] = this.m_CorrData.CorrMat[this.m_CorrData.SmartCorrBase][i].r;
			}
			this.GetOneSeriesInfo(1).SmartCorrVect = SmartCorr;
		}

		/// <summary>
		/// Delegates to the second child, which must be single chart data for the cast to yield an
		/// object.
		/// </summary>
		public void GetDimensionValueList(LraSeries.TLra_Series Series, System.Int32 ValueIndex, Borland.Vcl.TStringList DimValueList, System.Boolean bRemoveNumOfYsStrPart = false, System.Boolean ReverseOrder = true)
		{
			(this.m_DataObjects[1] as TLra_SingleChartData).GetDimensionValueList(Series, ValueIndex, DimValueList, bRemoveNumOfYsStrPart, ReverseOrder);
		}

		public TLra_CorrelateData(TLra_ChartData SourceChartData) : base(SourceChartData)
		{
		}

		public TLra_CorrelateData(LraResult.TLra_Result Result, string DefFileName, bool AApplyGlobalFilter) : base(Result, DefFileName, AApplyGlobalFilter)
		{
		}

		public TLra_CorrelateData()
		{
		}
	}
}
