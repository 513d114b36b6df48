using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;

//Unit DiagAlertsCalculator


using groupbydata;



using dimension;
using graphmetadatainfo;


using LRTypes;





























using DiagAlerts;

// This file contains section of the previous TSAPAlertsCalculator class only (the calc methods things)
// the shared data is "borrowed" from the main class
namespace DiagAlertsCalculator
{
	[TUnitName("DiagAlertsCalculator")]
	public partial class TSAPAlertsCalculator : System.IDisposable
	{

		// the data is being duplicated from TSAPAlertDataModule
		//  due to rushing the redistribution
		internal bool m_Initialized;
		internal TAlertManager m_AlertMngr;
		// array of rows for transaction alert measurment discrete dimension
		internal TAllTransactionsAlertsBuckets[][] m_TxAlertsBuckets;
		// array of rows for server alert measurment discrete dimension
		internal TAlertsBucket[][] m_ServersAlertsBuckets;
		// ^^ similiarly!
		internal TAlertsDataDoc m_AlertsDataDoc;
		internal TAlertTimePropertiesPackage m_TimeProperties;
		protected internal bool Disposed_;

		// Initilaizes the Time data
		// ensure: m_TimeProperties are initialized
		protected internal void InitTimeProperties()
		{
			LraResult.TLra_Result result;
			TTimeScaleType tPostTime = default(TTimeScaleType);

			// Without a result manager the time properties are left unchanged.
			if (m_ResultMgr == null)
				return;
			result = m_ResultMgr.GetResult(TScenarioNum.LocalHost);
			// when on load: m_ResultMng is initialized with one result that is nil
			if (result != null)
			{
				// The granularity comes from the local-host result, and the time span covers the
				// whole session from start to end.
				result.GetDefaultTimeGranularity(ref m_TimeProperties.granu, ref tPostTime, -1);
				// fill-in the global time period - and our caclulations are for all analysis session
				m_TimeProperties.fromTimeStamp = m_ResultMgr.SStartTime.RelativeTime;
				m_TimeProperties.toTimeStamp = m_ResultMgr.SEndTime.RelativeTime;
			}
		}

		// Legacy from TSAPAlertDataModule
		// !!!!TRANSACTION ALERTS!!!!
		//( new 8-july)
		// calls the 2-variable alert check for transactin table measurement with transactioins
		// uses the Default resilut
		// ALso see there can be up to TWO dimensions of which are averages: 1. TRANSACTION 2.SERVER
		// Requiere:  m_ResultMng != nil - for visual resuts in drill down
		// m_Initialized
		protected internal void CalcTxAlerts()
		{
			TStringList fixedDims;
			int anyPos;
			int j, i;
			int rowsCount;
			TLra_DiscreteDimension transDim, serverDim;
			string transValue = null, serverValue = null;
			TStringList varDims;

			if (m_Initialized && m_ResultMgr != null)
			{
				// the .GlobalMetadata is now accessible via LRA
				//( new 8-july)
				transDim = ((TGalratra_DimensionMetaDataInfo)m_ResultMgr.GlobalMetadata).GetAnyDimByName("SAP Transaction Name") as TLra_DiscreteDimension;
				serverDim = ((TGalratra_DimensionMetaDataInfo)m_ResultMgr.GlobalMetadata).GetAnyDimByName("SAP Server Name") as TLra_DiscreteDimension;

				if (transDim != null && serverDim != null)
				{
					fixedDims = new TStringList();
					// add the variabled dimension as last in the list
					varDims = new TStringList();
					varDims.Add("SAP Transaction Name");
					try
					{
						// one row per server plus the summary row (when there is more than one server)
						rowsCount = serverDim.DimensionValuesCount > 1 ? (serverDim.DimensionValuesCount + 1) : serverDim.DimensionValuesCount;
						Array.Resize(ref m_TxAlertsBuckets, rowsCount);
						for (j = 0; j <= rowsCount - 1; j++)
							Array.Resize(ref m_TxAlertsBuckets[j], transDim.DimensionValuesCount);

						for (i = 0; i <= ((transDim.DimensionValuesCount - 1)); i++)
						{
							transDim.GetDimensionValue(i, ref transValue);
							// no Alive TStrings for this one
							anyPos = fixedDims.IndexOfName("SAP Transaction Name");
							if (anyPos != -1)
								fixedDims.Delete(anyPos);
							fixedDims.Add("SAP Transaction Name=" + transValue);
							// one variable dimension (set above)
							anyPos = varDims.IndexOf("SAP Server Name");
							if (anyPos != -1)
								varDims.Delete(anyPos);

							// The server pair left by the last iteration of the inner loop must go
							// before the summary call, or the summary would be narrowed to one
							// server.
							anyPos = fixedDims.IndexOfName("SAP Server Name");
							if (anyPos != -1)
								fixedDims.Delete(anyPos);
							// The last row always gets the all-servers summary for this
							// transaction, with no server fixed and only the transaction name
							// varying.
							m_TxAlertsBuckets[rowsCount - 1][i] = new TAllTransactionsAlertsBuckets(transValue);
							m_TxAlertsBuckets[rowsCount - 1][i].Buckets = m_AlertMngr.CheckSummaryAlerts(fixedDims, null, varDims, m_TimeProperties, TAlertsMode.summaryTransactionContext, m_ResultMgr.GetResult(TScenarioNum.LocalHost));

							// and for all server dimensions
							varDims.Add("SAP Server Name");
							// Runs rowsCount-1 times, once per server. With 3 servers, rows 0 to 2
							// hold servers 0 to 2 and row 3 the summary; with a single server it
							// does not run, and the one row is the summary.
							for (j = 0; j <= ((rowsCount - 2)); j++)
							{
								serverDim.GetDimensionValue(j, ref serverValue);
								// "=hostvalue (no Alive)"
								anyPos = fixedDims.IndexOfName("SAP Server Name");
								if (anyPos != -1)
									fixedDims.Delete(anyPos);
								fixedDims.Add("SAP Server Name=" + serverValue);

								m_TxAlertsBuckets[j][i] = new TAllTransactionsAlertsBuckets(transValue);
								m_TxAlertsBuckets[j][i].Buckets = m_AlertMngr.CheckSummaryAlerts(fixedDims, null, varDims, m_TimeProperties, TAlertsMode.summaryTransactionContext, m_ResultMgr.GetResult(TScenarioNum.LocalHost));

							}
						}
					}
					finally
					{
						varDims.Free();
						fixedDims.Free();
					}
				}
			}
		}

		// Legacy from TSAPAlertDataModule
		// !!!!SERVER ALERTS!!!!
		//( new 8-july)
		// calls the 2-variable alert check for transactin table measurements with transactions
		// requiere: m_ResultMng 
		// m_Initialized
		protected internal void CalcServerAlerts()
		{
			TStringList fixedDims;
			TStringList varDims;
			int anyPos;
			int j;
			int rowsCount, txRowsCount;
			TLra_DiscreteDimension serverDim;
			string serverValue = null;

			if (m_Initialized && m_ResultMgr != null)
			{
				// the .GlobalMetadata is now accessible via LRA
				//( new 8-july)
				serverDim = ((TGalratra_DimensionMetaDataInfo)m_ResultMgr.GlobalMetadata).GetAnyDimByName("SAP Server Name") as TLra_DiscreteDimension;

				if (serverDim != null)
				{
					fixedDims = new TStringList();
					// add the variabled dimension as last in the list
					varDims = new TStringList();
					varDims.Add("SAP Server Name");
					try
					{
						rowsCount = serverDim.DimensionValuesCount > 1 ? (serverDim.DimensionValuesCount + 1) : serverDim.DimensionValuesCount;
						Array.Resize(ref m_ServersAlertsBuckets, rowsCount);
						// Note!!! bottom line set length: general sum + .DimensionValuesCount
						txRowsCount = rowsCount;
						for (j = 0; j <= (txRowsCount - 2); j++)
						{

							serverDim.GetDimensionValue(j, ref serverValue);
							// no Alive fixed (no Alive key=value
							anyPos = fixedDims.IndexOfName("SAP Server Name");
							if (anyPos != -1)
								fixedDims.Delete(anyPos);
							fixedDims.Add("SAP Server Name=" + serverValue);
							m_ServersAlertsBuckets[j] = m_AlertMngr.CheckSummaryAlerts(fixedDims, null, varDims, m_TimeProperties, TAlertsMode.summaryServerContext, m_ResultMgr.GetResult(TScenarioNum.LocalHost));
						}
						// finally append the TOTAL (all transactions+all servers anyDim based)
						m_ServersAlertsBuckets[txRowsCount - 1] = m_AlertMngr.CheckSummaryAlerts(null, null, null, m_TimeProperties, TAlertsMode.summaryServerContext, m_ResultMgr.GetResult(TScenarioNum.LocalHost));
					}
					finally
					{
						varDims.Free();
						fixedDims.Free();
					}
				}
			}
		}

		// Legacy from TSAPAlertDataModule
		//Actually add the Special alerts.
		//e.g. those that are the result of boundles (more than
		//1 measuremnt) calculations
		//Such as TConsEnNetMon_ConsEnergyAlert and
		//its alive buddy TConsEnNetMon_ConsEnergyAlive
		//To remind again: special alerts are like agregating
		//in  dimension
		//In this case aggregating in the time slots (1/2/3)


		protected internal void CalcAndAddTxSpecial()
		{
			int j, i;
			TAlertsBucket[] Dummy;
			TStringList fullAliveSummaryValues;
			TStringList[] rel;



			if (m_Initialized && m_ResultMgr != null && m_TxAlertsBuckets != null)
			{
				Dummy = m_AlertMngr.CreateDummySetOfBuckets(m_TimeProperties);
				// all available transaction names?!
				fullAliveSummaryValues = new TStringList();
				fullAliveSummaryValues.Sorted = true;
				fullAliveSummaryValues.Duplicates = TDuplicates.dupIgnore;
				// One liveness list per dummy bucket, so the two arrays have equal length as
				// ClearDummyByAliveness requires.
				rel = new TStringList[Dummy != null ? Dummy.Length : 0];
				try
				{
					m_AlertMngr.UpdateRelevantTransactionsList("", fullAliveSummaryValues, ref rel, Dummy, m_TimeProperties.granu);
					//Here is the only place that rel is shared, and read only.
					ClearDummyByAliveness(ref Dummy, rel);
					// The same cleared Dummy and rel are passed for every row; the calls only read
					// rel.
					for (i = 0; i <= ((m_TxAlertsBuckets != null ? m_TxAlertsBuckets.Length : 0) - 1); i++)
					{

						// in this case (all buckets) - this will check the 'normal measurements'
						//only.
						//Those are measured per server dimensions.
						//Important: only transactions will be used here.

						m_AlertMngr.CheckAllTransactionSpecialAlerts(AlertsDataDoc, "", Dummy, m_TxAlertsBuckets[i], rel);
					}
				}
				finally
				{
					// Dummy and every list in rel are created here, so they are freed here whether
					// or not the checks raise.
					for (j = 0; j <= ((Dummy != null ? Dummy.Length : 0) - 1); j++)
						(Dummy[j] as TAlertsBucket).Free();
					Dummy = null;

					fullAliveSummaryValues.Free();
					for (j = 0; j <= ((rel != null ? rel.Length : 0) - 1); j++)
						rel[j].Free();
					rel = null;
				}
			}
		}

		// Legacy from TSAPAlertDataModule
		//Actually add the Special alerts.
		//e.g. those that are the result of boundles (more than
		//1 measuremnt) calculations
		//Such as TConsEnNetMon_ConsEnergyAlert and
		//its alive buddy TConsEnNetMon_ConsEnergyAlive
		//To remind again: special alerts are like agregating
		//in  dimension
		//In this case aggregating in the time slots (1/2/3)
		protected internal void CalcAndAddServerSpecial()
		{
			int j;
			TAlertsBucket[] Dummy = null;

			if (m_Initialized && m_ResultMgr != null && m_ServersAlertsBuckets != null)
			{
				Dummy = m_AlertMngr.CheckSummaryAlerts(null, null, null, m_TimeProperties, TAlertsMode.summaryServerContext, m_ResultMgr.GetResult(TScenarioNum.LocalHost));
				try
				{
					m_AlertMngr.CheckSpecificServerSpecialAlerts(AlertsDataDoc, "", Dummy, m_ServersAlertsBuckets);
				}
				finally
				{
					// when alert doesn't apply to time dimension - must do that (otherwise evasive memory leaks>>????!!!)
					if (AlertsDataDoc != null)
					{
						// Dummy buckets are freed only while AlertsDataDoc is non-null.
						for (j = 0; j <= ((Dummy != null ? Dummy.Length : 0) - 1); j++)
							(Dummy[j] as TAlertsBucket).Free();
					}
					Dummy = null;
				}
			}
		}


		// *** Very important to do in this order, as it assumes the buckets array has Alive alerts first! ***
		protected internal void AddAllRegularAlerts()
		{
			int i, j;

			if (m_TxAlertsBuckets != null)
			{

				for (i = 0; i <= ((m_TxAlertsBuckets != null ? m_TxAlertsBuckets.Length : 0) - 1); i++)
				{
					for (j = 0; j <= ((m_TxAlertsBuckets[i] != null ? m_TxAlertsBuckets[i].Length : 0) - 1); j++)
						AlertsDataDoc.AlertsDataCollection.AddFullSetOfBuckets("", 0, m_TxAlertsBuckets[i][j].Buckets);
				}
			}

			if (m_ServersAlertsBuckets != null)
			{
				for (i = 0; i <= ((m_ServersAlertsBuckets != null ? m_ServersAlertsBuckets.Length : 0) - 1); i++)
					AlertsDataDoc.AlertsDataCollection.AddFullSetOfBuckets("", 0, m_ServersAlertsBuckets[i]);
			}
		}

		// Legacy from TSAPAlertDataModule
		// some buckets of aggregated ITEMS
		// will be cleared if there is no corresponsing[i] TStrings
		//  LivenessCollction;
		// Requierments: equal length of arrays Dummy & LivenessCollection
		protected internal void ClearDummyByAliveness(ref TAlertsBucket[] Dummy, [In] params TStringList[] LivenessCollection)
		{
			int i, k;

			for (i = 0; i <= ((LivenessCollection != null ? LivenessCollection.Length : 0) - 1); i++)
			{
				// A list with fewer than two entries can hold at most the alive value, so that
				// slot's alerts are freed and its Alerts set to null.
				if (LivenessCollection[i] == null || LivenessCollection[i].Count < 2/*<- may be ONLY alive, so not MORE than 1 variable*/)
				{
					// Dummy must be at least as long as LivenessCollection, because it is indexed
					// by the same i.
					for (k = 0; k <= ((Dummy[i].Alerts != null ? Dummy[i].Alerts.Length : 0) - 1); k++)
						Dummy[i].Alerts[k].Free();

					Dummy[i].Alerts = null;
				}
			}
		}

		protected internal TAlertsDataDoc AlertsDataDoc
		{
			get
			{
				TAlertsDataDoc result;

				result = m_AlertsDataDoc;

				return result;
			}
		}

		public TSAPAlertsCalculator()
		{
			m_Initialized = false;
			m_ResultMgr = null;
			m_AlertMngr = null;
			m_TxAlertsBuckets = null;
			m_ServersAlertsBuckets = null;
			m_AlertsDataDoc = new TAlertsDataDoc();
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				// clearAll frees only when the object is initialised, so it is called before
				// m_Initialized is reset.
				clearAll();
				m_Initialized = false;
				m_ResultMgr = null;
				m_AlertMngr = null;
				m_AlertsDataDoc.Free();
				Disposed_ = true;
			}
		}

		public void Init(LraResult.TLra_ResultMgr ResultMgr, TAlertManager AlertMngr)
		{
			// The object stays uninitialised if either argument is null. A non-null ResultMgr is
			// still kept even when AlertMngr is null.
			m_Initialized = false;
			if (ResultMgr == null)
				return;
			m_ResultMgr = ResultMgr;
			if (AlertMngr == null)
				return;
			m_AlertMngr = AlertMngr;
			InitTimeProperties();
			m_Initialized = true;
		}

		public void CalculateAlerts()
		{
			if (m_Initialized)
			{
				// The order of steps matters here. Regular alerts are added before the special
				// alerts, and sorting has to come before merging, since merging joins neighbouring
				// records.
				CalcTxAlerts();
				CalcServerAlerts();
				AddAllRegularAlerts();
				CalcAndAddTxSpecial();
				AlertsDataDoc.AlertsDataCollection.SortAlerts();
				AlertsDataDoc.AlertsDataCollection.MergeSubsequentAlerts();
			}
		}

		public void clearAll()
		{
			int i, j;

			if (m_Initialized)
			{
				for (i = 0; i <= ((m_TxAlertsBuckets != null ? m_TxAlertsBuckets.Length : 0) - 1); i++)
				{
					for (j = 0; j <= ((m_TxAlertsBuckets[i] != null ? m_TxAlertsBuckets[i].Length : 0) - 1); j++)
						m_TxAlertsBuckets[i][j].Free();
					m_TxAlertsBuckets[i] = null;
				}
				m_TxAlertsBuckets = null;

				for (i = 0; i <= ((m_ServersAlertsBuckets != null ? m_ServersAlertsBuckets.Length : 0) - 1); i++)
				{
					for (j = 0; j <= ((m_ServersAlertsBuckets[i] != null ? m_ServersAlertsBuckets[i].Length : 0) - 1); j++)
						m_ServersAlertsBuckets[i][j].Free();
					m_ServersAlertsBuckets[i] = null;
				}
				m_ServersAlertsBuckets = null;

				AlertsDataDoc.ClearAll();
			}
		}

		public int GetAllAlerts(ref TAlertsDetailsList Alerts)
		{
			int i;
			int addedCount = 0;
			TList alertRecs;
			string timeFormat;
			int fromTime, toTime, duration;

			if (m_Initialized)
			{
				alertRecs = AlertsDataDoc.AlertsDataCollection.AlertDataRecCollection;
				// The capacity is grown by the number of new records so that it can hold the
				// records already in the list as well as the ones added below.
				Alerts.SetLength(alertRecs.Count + Alerts.count);

				fromTime = m_ResultMgr.SStartTime.RelativeTime;
				toTime = m_ResultMgr.SEndTime.RelativeTime;
				// The duration is in the same units as RelativeTime. It is taken to be seconds,
				// given the bounds of 3600 and 86400. For example, 1800 gives "nn:ss" and 7200
				// gives "hh:nn:ss". A day or more gives an empty format.
				duration = toTime - fromTime;
				// shorter sessions get a finer time format
				if (duration < 3600)
					timeFormat = "nn:ss";
				else if (duration < 86400)
					timeFormat = "hh:nn:ss";
				else
					timeFormat = "";

				for (i = 0; i <= (alertRecs.Count - 1); i++)
				{
					Alerts.Add(alertRecs[i] as TAlertDataRec, timeFormat);
					addedCount++;
				}
			}
			// The method returns only the number of records added by this call, and 0 when the
			// object is not initialised.
			return addedCount;
		}

		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
}
