/*
 * Collects alert counts for every series of the first chart and stores them in the alerts document
 * under each series title. For each series, the series' dimension values, the chart's filter and
 * its full group-by list are passed to the session alert manager, together with a time window and
 * granularity taken from the chart. When special rules are enabled, further alert checks run once
 * per related transaction or once per known server. The method temporarily rewrites the shared
 * filter, group-by list and dimension-value list for those checks and restores them afterwards.
 * The alert manager's AlertsNeeded flag is cleared for the whole run and set again in the finally
 * block.
 */
using System;
using Borland.Vcl;
using Borland.Vcl.Units;
using DiagAlerts;
using LraSeries;
using groupbydata;
using filterdata;
using dimension;
using graphmetadatainfo;
namespace LraChartData
{
	// *******************************************************
	// TLra_SingleChartData *
	// *******************************************************
	public partial class TLra_SingleChartData : TLra_ChartData
	{

		/// <summary>
		/// Get the alert counters for all the values in the chart
		/// </summary>
		public void GetAlerts()
		{
			// Compared with the alert manager's CalculateSpecialRules below, so the
			// per-transaction and per-server checks run only when that flag is true.
			bool checkSpecialRules = true;
			// I_AlertBuckets is an array of buckets; Each bucket counts alerts of one alert level
			TAlertsBucket[] I_AlertBuckets; // R1.1 : to accept empty results (array length 0)
			TStringList AlertsDimValues = null;
			TStringList FilterDimValues = null;
			TStringList GroupByDimValues = null;
			TAlertTimePropertiesPackage alertTimeProperties = default(TAlertTimePropertiesPackage);
			TLra_Series ASeries;
			int i, j, k;
			string s = null;
			TStringList IL_List = null;
			// Stays false until the finally block sets it back to true, including when the method
			// leaves early or throws.
			SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.AlertsNeeded = false;
			try
			{
				// Earlier results are cleared first, because each series below adds its buckets to
				// this document.
				AlertsDataDoc.ClearAll();
				I_AlertBuckets = null;
				// These three lists and IL_List are created here and freed only in the finally
				// block, so they are reused across all series.
				AlertsDimValues = new TStringList();
				FilterDimValues = new TStringList();
				GroupByDimValues = new TStringList();
				TAlertsMode AlertsMode = TAlertsMode.regularContext; // not ByLevel, ByTransaction mode since they are relevant only to chart data which uses the filter and use the data points
				UpdateSeriesInfo(BaseDisplayOptions);
				// MetaData Series Iterator
				if (SeriesInfoArray != null && this[0] != null)
				{
					// The time filter for the alerts -> low/high timestamp
					TLra_GranularityData GranuObj = GetGranularityObject();
					string TmpGraClass = null, TmpTimeScale = null;
					TTimeScaleType TmpTimeScaleType = default(TTimeScaleType);
					// Only the first granularity item is used. When there are none, the time scale
					// type keeps its default value and granu is not set by the branches below.
					if (GranuObj.GranularityItemsCount > 0)
					{
						GranuObj.GetGranularityItem(0, ref TmpGraClass, ref TmpTimeScale, ref TmpTimeScaleType);
					}
					// Converts the time scale to seconds. For example, sysMinutes with "5" gives
					// 300 and sysHours with "2" gives 7200. Any other type leaves granu unchanged.
					if (TmpTimeScaleType == TTimeScaleType.sysSeconds)
					{
						alertTimeProperties.granu = SysUtils.StrToInt(TmpTimeScale);
					}
					else
					{
						if (TmpTimeScaleType == TTimeScaleType.sysMinutes)
						{
							alertTimeProperties.granu = SysUtils.StrToInt(TmpTimeScale) * 60;
						}
						else
						{
							if (TmpTimeScaleType == TTimeScaleType.sysHours)
							{
								alertTimeProperties.granu = SysUtils.StrToInt(TmpTimeScale) * 60 * 60;
							}
						}
					}
					double Tmp_FromTimeStamp = 0, Tmp_ToTimeStamp = 0;
					GetTimeFilter(ref Tmp_FromTimeStamp, ref Tmp_ToTimeStamp);
					// Rounds the window inward to whole seconds. For example, 10.2 to 20.8 becomes
					// 11 to 20.
					alertTimeProperties.fromTimeStamp = (int)global::System.Math.Ceiling(Tmp_FromTimeStamp);
					alertTimeProperties.toTimeStamp = (int)global::System.Math.Floor(Tmp_ToTimeStamp);

					TLra_Filter Filter;
					Filter = DataObj.FilterObj;
					// Holds the chart's full group-by list. GroupByDimValues keeps a copy so the
					// list can be restored after the special checks add dimensions to it.
					IL_List = GetGroupByList(true); //all dims
					//hold the current gby list;
					GroupByDimValues.Assign(IL_List);

					//R2.1
					TAlertsBucket[][] groupBySAPServerSeriesBuckets = null;
					// Walks every series of the first chart, and each series gets its own set of
					// bucket arrays.
					for (int SeriesIdx = 0; SeriesIdx <= this[0].GetSeriesCount() - 1; SeriesIdx++)
					{
						ASeries = this[0].GetSeries(SeriesIdx);

						// extract the alert dimension' value
						if (AlertsDimValues != null)
						{
							AlertsDimValues.Clear();
						}


						// Fills AlertsDimValues with the series' dimension values as name=value
						// pairs. FilterDimValues keeps a copy so these values can be restored
						// after the per-transaction or per-server substitutions.
						GetDimensionValueList(ASeries, -1, AlertsDimValues, true, true);

						FilterDimValues.Clear();
						FilterDimValues.Assign(AlertsDimValues);

						I_AlertBuckets = SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.CheckAlerts(m_TemplateFileName, ASeries.ValTypeStr, AlertsDimValues, Filter, IL_List, alertTimeProperties, AlertsMode, null); //lower_filter)

						// A null result ends the whole method and skips any remaining series. The
						// finally block still runs.
						if (I_AlertBuckets == null)
						{
							return;
						}

						// Stores this series' buckets under its title at index 0 before any
						// special-rule processing reads them.
						m_AlertsDataDoc.AlertsDataCollection.AddFullSetOfBuckets(ASeries.Title, 0, I_AlertBuckets);
						if (SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.CalculateSpecialRules == checkSpecialRules)
						{
							TLra_Dimension TxFilter = this.GetFilterObject().GetDimensionObj("SAP Transaction Name");
							TLra_Dimension DialogStepFilter = this.GetFilterObject().GetDimensionObj("SAP Dialog Step Name");
							//TRIP 126256 - CC pre-request #1 - Calculate alert per transaction.
							if (TxFilter?.DimensionValuesCount == 1 && TxFilter.EqualFlag == TEqualType.cedEqual && DialogStepFilter == null)
							{
								//Scalable Transaction alerts request (connected to benchmark). Need to call CheckAlerts once per dimension value.
								// for every transaction , check alert per datapoint.
								TStringList relevantTransactionsList = new TStringList();
								// Sorted with duplicates ignored, so each related transaction
								// appears only once.
								relevantTransactionsList.Sorted = true;
								relevantTransactionsList.Duplicates = TDuplicates.dupIgnore;
								TStringList[] relevantTransactionsGraByList = null;
								// One group-by list slot is reserved for each bucket of the
								// series.
								Array.Resize(ref relevantTransactionsGraByList, I_AlertBuckets.Length);
								TAllTransactionsAlertsBuckets[] specialTransactionAlertsBucketsArr = null;
								// Reads the single transaction that the filter is restricted to.
								TxFilter.GetDimensionValue(0, ref s);
								//if not checked - caculate
								SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.UpdateRelevantTransactionsList(s, relevantTransactionsList, ref relevantTransactionsGraByList, I_AlertBuckets, alertTimeProperties.granu); //calc, return value

								if (relevantTransactionsList?.Count > 0)
								{
									// Keeps a copy of the transaction filter so that it can be
									// added back after the filter is removed.
									TLra_Dimension alertValuesRange = new TLra_DiscreteDimension(TxFilter, true);
									// The filter is removed so that the per-transaction checks are
									// not limited to the one filtered transaction. The dimension
									// is then added to the group-by list once.
									GetFilterObject().DeleteFilterDimension("SAP Transaction Name");
									if (IL_List.IndexOf("SAP Transaction Name") == -1) IL_List.Add("SAP Transaction Name");
									//step 3 = store the alert bucket per transaction per data point in the array.
									Array.Resize(ref specialTransactionAlertsBucketsArr, relevantTransactionsList.Count);
									for (k = 0; k <= relevantTransactionsList.Count - 1; k++)
									{
										string transactionName = relevantTransactionsList[k];
										specialTransactionAlertsBucketsArr[k] = new TAllTransactionsAlertsBuckets(transactionName);
										// Replaces any existing transaction pair so that
										// AlertsDimValues holds only the transaction for the
										// current iteration.
										int idxV = AlertsDimValues.IndexOfName("SAP Transaction Name");
										if (idxV != -1)
										{
											AlertsDimValues.Delete(idxV);
										}
										AlertsDimValues.Add("SAP Transaction Name=" + transactionName);
										specialTransactionAlertsBucketsArr[k].Buckets = SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.CheckAlerts(m_TemplateFileName, ASeries.ValTypeStr, AlertsDimValues, Filter, IL_List, alertTimeProperties, AlertsMode, null); //lower_filter)
									}
									//return filterObj
									TxFilter = GetFilterObject().GetDimensionObj("SAP Transaction Name");
									if (TxFilter == null)
									{
										TxFilter = GetFilterObject().AddDimension(alertValuesRange, true, false); //data.model specific change
									}

									TxFilter.ClearAll();
									TxFilter.AddDimensionValue(s);

									// Both shared lists are returned to their saved state before
									// the combined per-transaction evaluation and before the
									// server step that follows.
									IL_List.Clear();
									IL_List.Assign(GroupByDimValues);
									AlertsDimValues.Clear();
									AlertsDimValues.Assign(FilterDimValues);
									SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.CheckAllTransactionSpecialAlerts(AlertsDataDoc, ASeries.Title, I_AlertBuckets, specialTransactionAlertsBucketsArr, relevantTransactionsGraByList);


								}

								// FreeAndNil takes an object reference, so the list is passed
								// through IObj and the nil result is read back.
								object IObj = relevantTransactionsList;
								SysUtils.FreeAndNil(ref IObj);
								relevantTransactionsList = IObj as TStringList;
								// Frees each group-by list, then shrinks the array to zero and
								// drops it.
								for (int n = 0; n <= (relevantTransactionsGraByList != null ? relevantTransactionsGraByList.Length : 0) - 1; n++)
								{
									relevantTransactionsGraByList[n].Free();
								}

								TStringList[] allGroupByGraByList = relevantTransactionsGraByList;
								Array.Resize(ref allGroupByGraByList, 0);
								relevantTransactionsGraByList = allGroupByGraByList;
								relevantTransactionsGraByList = null;
								// Frees each per-transaction bucket holder in the same way.
								for (int n = 0; n <= (specialTransactionAlertsBucketsArr != null ? specialTransactionAlertsBucketsArr.Length : 0) - 1; n++)
								{
									specialTransactionAlertsBucketsArr[n].Free();
								}

								TAllTransactionsAlertsBuckets[] allSpecialTransactionsAlertsBuckets = specialTransactionAlertsBucketsArr;
								Array.Resize(ref allSpecialTransactionsAlertsBuckets, 0);
								specialTransactionAlertsBucketsArr = allSpecialTransactionsAlertsBuckets;
								specialTransactionAlertsBucketsArr = null;
							}
							//calc per server and assign
							if (AlertsDimValues.IndexOfName("SAP Server Name") == -1)
							{
								//Scalable Server alerts request (connected to benchmark). Need to call CheckAlerts once per dimension value.
								TLra_Dimension ServerFilterDim = this.GetFilterObject().GetDimensionObj("SAP Server Name");
								// The server values come from the global metadata and not from the
								// chart, so every server that is known there gets its own check.
								TLra_Dimension GlobalServerDim = SessionMgr.Units.SessionMgr.GSessionMgr.ResultMgr.GlobalMetadata.GetDimensionObj("SAP Server Name");
								// Runs only when the chart's filter does not already restrict the
								// server and the global metadata defines the server dimension.
								if (ServerFilterDim == null && GlobalServerDim != null)
								{
									// Grouping by server while filtering to a single server gives
									// one bucket set for each server.
									IL_List.Add("SAP Server Name");
									TAlertsBucket[][] specialServerAlertsBucketsArr = groupBySAPServerSeriesBuckets;
									// One slot per server value. For example, 3 servers give 3
									// bucket arrays, filled in the same order as GlobalServerDim.
									Array.Resize(ref specialServerAlertsBucketsArr, GlobalServerDim.DimensionValuesCount);
									groupBySAPServerSeriesBuckets = specialServerAlertsBucketsArr;
									string svrName = null;
									for (int m = 0; m <= GlobalServerDim.DimensionValuesCount - 1; m++)
									{
										GlobalServerDim.GetDimensionValue(m, ref svrName);
										// Removes the previous server's pair so each check sees
										// only the current server.
										int idxV = AlertsDimValues.IndexOfName("SAP Server Name"); //TRIP 27254 Alerts can't be retrieved after SAP service is changed
										if (idxV != -1)
										{
											AlertsDimValues.Delete(idxV);
										}
										AlertsDimValues.Add("SAP Server Name=" + svrName);

										groupBySAPServerSeriesBuckets[m] = SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.CheckAlerts(m_TemplateFileName, ASeries.ValTypeStr, AlertsDimValues, Filter, IL_List, alertTimeProperties, AlertsMode, null); //lower_filter)
									}
									//AlertsDimValues to previous
									AlertsDimValues.Clear();
									// Restores the series' dimension values and the group-by list,
									// which also removes the server entry added above.
									AlertsDimValues.Assign(FilterDimValues);
									IL_List.Clear();
									IL_List.Assign(GroupByDimValues);
									SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.CheckSpecificServerSpecialAlerts(AlertsDataDoc, ASeries.Title, I_AlertBuckets, groupBySAPServerSeriesBuckets);
								}
							}

							// The server buckets are freed for each series, and the array is set
							// back to null, so the next series starts without leftover server
							// results.
							if (groupBySAPServerSeriesBuckets != null)
							{
								for (i = 0; i <= (groupBySAPServerSeriesBuckets != null ? groupBySAPServerSeriesBuckets.Length : 0) - 1; i++)
								{
									if (groupBySAPServerSeriesBuckets[i] != null)
									{
										for (j = 0; j <= (groupBySAPServerSeriesBuckets[i] != null ? groupBySAPServerSeriesBuckets[i].Length : 0) - 1; j++)
										{
											groupBySAPServerSeriesBuckets[i][j].Free();
										}

										groupBySAPServerSeriesBuckets[i] = null;
									}
								}

								TAlertsBucket[][] serverBucketsBuffer = groupBySAPServerSeriesBuckets;
								Array.Resize(ref serverBucketsBuffer, 0);
								groupBySAPServerSeriesBuckets = serverBucketsBuffer;
								groupBySAPServerSeriesBuckets = null;
							}
						}

						// The series' own buckets are freed after all checks that read them have
						// run, and the array is cleared before the next series.
						for (i = 0; i <= (I_AlertBuckets != null ? I_AlertBuckets.Length : 0) - 1; i++)
						{
							I_AlertBuckets[i].Free();
						}

						TAlertsBucket[] buckets = I_AlertBuckets;
						Array.Resize(ref buckets, 0);
						I_AlertBuckets = buckets;
						I_AlertBuckets = null;
					}
				}
			}
			finally
			{
				// Restores the flag that was cleared at the start, whatever path the method took.
				SessionMgr.Units.SessionMgr.GSessionMgr.AlertManager.AlertsNeeded = true;
				AlertsDimValues.Free();
				FilterDimValues.Free();
				GroupByDimValues.Free();
				// IL_List is null when the method leaves before GetGroupByList runs, so it is
				// freed only if it was assigned.
				IL_List?.Free(); // TRIP 59395
			}
		}

		/// <summary>
		/// Returns the names map object held by m_Lra_Data.
		/// </summary>
		public TGalratra_NamesMap GetDataNamesMap()
		{
			TGalratra_NamesMap Result = m_Lra_Data.NamesMapObj;
			if (Result == null)
				new System.Exception("GetDataNamesMap: Result is nil.");
			return Result;
		}
	}

}
