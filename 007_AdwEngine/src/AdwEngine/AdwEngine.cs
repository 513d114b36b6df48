using LraConstants.Units;
using System;
using System.Security;
using AdwGeneral;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using DirsCollection;
using GeneralClasses;
using loader_6;
using LRTypes;
using MyIniFiles;
using database;
using dbtable;
using Lra_Functions.Units;

namespace AdwEngine {
	public partial class TAdw_Loader75 : TLra_DbLoader6 {
		public TAdw_Loader75(TLra_DatabaseDataModule DatabaseDataModule, TLra_DirsCollection DirsCollection) : base(DatabaseDataModule, DirsCollection) {
		}

		/// <summary>
		/// Sets the scenario window from absolute start and end times; relative end is end minus
		/// start, e.g. 100 to 160 gives 60. Version 10 uses Monitor_meter, other versions
		/// Event_meter.
		/// </summary>
		public void PrepareForExternalDataEx(int iStartTime, int iEndTime, int iVerNo) {
			this.m_EnabledLog = false;
			this.m_InitExtStartTime = true;
			this.m_ScenarioStartTime.AbsoluteTime = iStartTime;
			this.m_ScenarioEndTime.AbsoluteTime = iEndTime;
			this.m_ScenarioEndTime.RelativeTime = iEndTime - iStartTime;
			this.m_ScenarioStartTime.RelativeTime = 0;
			TLra_AdoNet_DbSecondaryTable DQATable = this.GetTableByName("Event_map") as TLra_AdoNet_DbSecondaryTable;
			DQATable.Open();
			TLra_AdoNet_DbSecondaryTable HostTable = this.GetTableByName("Host") as TLra_AdoNet_DbSecondaryTable;
			HostTable.Open();
			TLra_AdoNet_DbFactTable MonMeterTable;
			if( iVerNo == 10 ) {
				MonMeterTable = this.GetTableByName("Monitor_meter") as TLra_AdoNet_DbFactTable;
			}
			else {
				MonMeterTable = this.GetTableByName("Event_meter") as TLra_AdoNet_DbFactTable;
			}
			MonMeterTable.Open();
			// New rows are tagged with the highest existing result ID.
			this.m_CurrentResultID = this.m_LoaderMetadata.GetMaxResultID();
		}

		/// <summary>
		/// Same as PrepareForExternalDataEx with version 10, always opening Monitor_meter.
		/// </summary>
		public void PrepareForExternalData(int iStartTime, int iEndTime) {
			this.m_EnabledLog = false;
			this.m_InitExtStartTime = true;
			this.m_ScenarioStartTime.AbsoluteTime = iStartTime;
			this.m_ScenarioEndTime.AbsoluteTime = iEndTime;
			this.m_ScenarioEndTime.RelativeTime = iEndTime - iStartTime;
			this.m_ScenarioStartTime.RelativeTime = 0;
			TLra_AdoNet_DbSecondaryTable DQATable = this.GetTableByName("Event_map") as TLra_AdoNet_DbSecondaryTable;
			DQATable.Open();
			TLra_AdoNet_DbSecondaryTable HostTable = this.GetTableByName("Host") as TLra_AdoNet_DbSecondaryTable;
			HostTable.Open();
			TLra_AdoNet_DbFactTable MonMeterTable = this.GetTableByName("Monitor_meter") as TLra_AdoNet_DbFactTable;
			MonMeterTable.Open();
			this.m_CurrentResultID = this.m_LoaderMetadata.GetMaxResultID();
		}

		public bool AddExternalDataPoint72(TExternalDataPointRec DataPointData, ref TLra_AdoNet_DbFactTable Fact_meterTable, ref TLra_AdoNet_DbSecondaryTable Event_mapTable, ref TLra_AdoNet_DbSecondaryTable HostTable) {
			bool result;
			result = true;
			// Negative values are skipped without error; result stays true, so callers cannot tell
			// a dropped point from an inserted one.
			if( DataPointData.dValue >= 0.0 ) {
				// Truncates the offset from scenario start to three decimals; e.g. iTime 1000 with
				// start 940 gives 60.0 seconds relative time.
				double iRelativeTime = (Int64)Borland.Delphi.Units.System.Trunc( (DataPointData.iTime - this.m_ScenarioStartTime.AbsoluteTime) * 1000 ) / 1000.0;
				// Points before scenario start or after its relative end are silently dropped, yet
				// the method still returns true.
				if( (( iRelativeTime > this.m_ScenarioEndTime.RelativeTime ) || ( iRelativeTime < 0.0 )) )
				 {
				}
				else 
				{
					Event_mapTable.set_FieldValueAsString(1, DataPointData.DpType);
					Event_mapTable.set_FieldValueAsString(2, DataPointData.Name);
				//using the non-conditional version since none of the parameters
				//are supposed to be null or empty string
				int DqaMapID = Event_mapTable.InsertRecordCommaSafe(-1, false);
				HostTable.set_FieldValueAsString(1, DataPointData.MachineName);
				int HostID = HostTable.InsertRecord(false);
				Fact_meterTable.set_FieldValueAsInteger(0, this.m_EventMeterInstanceID);
				Fact_meterTable.set_FieldValueAsInteger(1, DqaMapID);
				Fact_meterTable.set_FieldValueAsDouble(2, iRelativeTime);
				Fact_meterTable.set_FieldValueAsDouble(3, DataPointData.dValue);
				Fact_meterTable.set_FieldValueAsInteger(4, -1);
				Fact_meterTable.set_FieldValueAsInteger(5, -1);
				Fact_meterTable.set_FieldValueAsInteger(6, -1);
				Fact_meterTable.set_FieldValueAsInteger(7, -1);
				Fact_meterTable.set_FieldValueAsInteger(8, HostID);
				Fact_meterTable.set_FieldValueAsInteger(9, -1);
				Fact_meterTable.set_FieldValueAsInteger(10, -1);
				Fact_meterTable.set_FieldValueAsInteger(11, this.m_CurrentResultID);
				//we don't check if there was error,since there is nothing to if error
				Fact_meterTable.InsertRecord(true);
				if( this.EventDimensionData != null ) {
					this.EventDimensionData.UpdateValue(DataPointData.Name, DataPointData.dValue, DqaMapID);
				}
				}
			}
			return result;
		}

		public bool InsertExternalDataPoint72(TExternalDataPointRec DataPointData) {
			bool result;
			TLra_AdoNet_DbFactTable EventMeterTable = this.GetTableByName("Event_meter") as TLra_AdoNet_DbFactTable;
			TLra_AdoNet_DbSecondaryTable eventMapTable;
			TLra_AdoNet_DbSecondaryTable hostmapTable;
			eventMapTable = this.GetTableByName("Event_map") as TLra_AdoNet_DbSecondaryTable;
			hostmapTable = this.GetTableByName("Host") as TLra_AdoNet_DbSecondaryTable;
			result = AddExternalDataPoint72(DataPointData, ref EventMeterTable, ref eventMapTable, ref hostmapTable);
			return result;
		}

		public bool InsertExternalDataPoint(TExternalDataPointRec DataPointData) {
			bool result;
			TLra_AdoNet_DbFactTable MonitorMeterTable = this.GetTableByName("Monitor_meter") as TLra_AdoNet_DbFactTable;
			TLra_AdoNet_DbSecondaryTable eventMapTable;
			TLra_AdoNet_DbSecondaryTable hostmapTable;
			eventMapTable = this.GetTableByName("Event_map") as TLra_AdoNet_DbSecondaryTable;
			hostmapTable = this.GetTableByName("Host") as TLra_AdoNet_DbSecondaryTable;
			result = AddExternalDataPoint(DataPointData, ref MonitorMeterTable, ref eventMapTable, ref hostmapTable);
			return result;
		}

		protected internal bool AddExternalDataPoint(TExternalDataPointRec DataPointData, ref TLra_AdoNet_DbFactTable Fact_meterTable, ref TLra_AdoNet_DbSecondaryTable Event_mapTable, ref TLra_AdoNet_DbSecondaryTable HostTable) {
			bool result;
			result = true;
			if( DataPointData.dValue >= 0.0 ) {
				double iRelativeTime = (Int64)Borland.Delphi.Units.System.Trunc( (DataPointData.iTime - this.m_ScenarioStartTime.AbsoluteTime) * 1000 ) / 1000.0;
				// The parenthesis closes after the division, so the multiply and divide by 1000
				// cancel and the result is whole seconds from DataPointData.iStartTime.
				double iRelTimeEnd = (Int64)Borland.Delphi.Units.System.Trunc( (DataPointData.iTime - DataPointData.iStartTime) * 1000 / 1000.0 );
					// Only a lower bound is checked here; unlike AddExternalDataPoint72 there is
					// no upper bound against the scenario end.
					if( (( iRelativeTime < 0.0 )) == false ) {
						Event_mapTable.set_FieldValueAsString(1, DataPointData.DpType);
						Event_mapTable.set_FieldValueAsString(2, DataPointData.Name);
						Event_mapTable.set_FieldValueAsInteger(3, -1);
						//using the non conditional version since none of the parameters
						//are supposed to be null or empty string
						int DqaMapID = Event_mapTable.InsertRecordCommaSafe(-1, false);
						HostTable.set_FieldValueAsString(1, DataPointData.MachineName);
						HostTable.set_FieldValueAsString(2, LraConstants.Units.LraConstants.HOST_UNKNOWN);
						HostTable.set_FieldValueAsString(3, LraConstants.Units.LraConstants.HOST_UNKNOWN);
						//using the non conditional version since none of the parameters
						//are supposed to be null or empty string
						int HostID = HostTable.InsertRecordCommaSafe(-2, false);
						//inserting to the table through the TDataSet interface
						Fact_meterTable.set_FieldValueAsInteger(0, this.m_EventMeterInstanceID);
						Fact_meterTable.set_FieldValueAsInteger(1, DqaMapID);
						Fact_meterTable.set_FieldValueAsDouble(2, iRelativeTime);
						Fact_meterTable.set_FieldValueAsDouble(3, DataPointData.dValue);
						Fact_meterTable.set_FieldValueAsInteger(4, HostID);
						Fact_meterTable.set_FieldValueAsInteger(5, -1);
						Fact_meterTable.set_FieldValueAsInteger(6, this.m_CurrentResultID);
						// Fields 7 to 10 carry the aggregate of a single sample: min and max equal
						// the value, field 9 is its square and field 10 a count of 1.
						Fact_meterTable.set_FieldValueAsDouble(7, DataPointData.dValue);
						Fact_meterTable.set_FieldValueAsDouble(8, DataPointData.dValue);
						Fact_meterTable.set_FieldValueAsDouble(9, (DataPointData.dValue * DataPointData.dValue));
						Fact_meterTable.set_FieldValueAsDouble(10, 1);
						//we don't check if there was error,since there is nothing to if error
						Fact_meterTable.InsertRecord(true);
						if( this.EventDimensionData != null ) {
							this.EventDimensionData.UpdateValueEx(DataPointData.Name, DataPointData.dValue, DqaMapID, iRelTimeEnd);
						}
						// The instance ID is advanced only here, so every inserted row gets its
						// own ID; AddExternalDataPoint72 never increments it.
						this.m_EventMeterInstanceID = this.m_EventMeterInstanceID + 1;
					}
			}
			return result;
		}

		public void EndExternalDataProcess(int iVerNo) {
			#region Try
			try {

				// if we are working in virtual mode we need to close the event
				// meter table before we can execute the> insert to db statement
				TLra_AdoNet_DbFactTable EventMeterTable;
				if( iVerNo == 10 ) {
					EventMeterTable = this.GetTableByName("Monitor_meter") as TLra_AdoNet_DbFactTable;
				}
				else {
					EventMeterTable = this.GetTableByName("Event_meter") as TLra_AdoNet_DbFactTable;
				}
				TLra_AdoNet_DbSecondaryTable eventmapTable = this.GetTableByName("Event_map") as TLra_AdoNet_DbSecondaryTable;
				TLra_AdoNet_DbSecondaryTable hostTable = this.GetTableByName("Host") as TLra_AdoNet_DbSecondaryTable;
				// The secondary tables are closed first, before the meter table's cached updates
				// are posted.
				hostTable.Close(true);
				eventmapTable.Close(true);
				string tempDir = Lra_Functions.Units.Lra_Functions.GetTempDir();
				//if load to remote then wait all pending request finish, lock the table text file,send it
				if( this.m_LoaderMetadata.ConnectedToRemoteServer == true ) {
					EventMeterTable.CloseCashedUpdatesTable();
					TCopyFilesThread sendingThread = new TCopyFilesThread(true);
					sendingThread.Init();
					int iPendReq;
					// Registers every pending request from the first unhandled index up to
					// RequestNumber - 1 with the copy thread, storing the client index it returns.
					for( iPendReq = this.m_PendInsertObj.HandeldRequestIndex; iPendReq <=(int)( this.m_PendInsertObj.RequestNumber - 1 ); iPendReq ++  ) {
						this.m_PendInsertObj.PendReqArr[iPendReq].RequetsID = sendingThread.AddClient(this.m_PendInsertObj.PendReqArr[iPendReq].ClientName, this.m_PendInsertObj.PendReqArr[iPendReq].SourcePath, this.m_PendInsertObj.PendReqArr[iPendReq].DestPath);
					}

					sendingThread.AddClient(EventMeterTable.TableName, tempDir + EventMeterTable.CashedUpdatesTableFileName, EventMeterTable.GetRemoteFileLocation()
					);
					// Index of the cached-updates client added just above, assuming AddClient
					// numbers clients from zero in the order they are added.
					int _CopyFileReqId = this.m_PendInsertObj.RequestNumber - this.m_PendInsertObj.HandeldRequestIndex;
					sendingThread.Resume();
					// Drains the pending inserts one by one, waiting for each request's file copy
					// to be ready before executing it.
					while ((this.m_PendInsertObj.IsInserting() == true || this.m_PendInsertObj.IsEmpty() == false)) {
						iPendReq = this.m_PendInsertObj.FirstNotHandeledRequestData().RequetsID;
						if (sendingThread.ClientsData[iPendReq].ReadyEvent.WaitOne())
						{
							this.m_PendInsertObj.ExecutePendingRequetSelfTesting();
						}
					}
					//wait for thread to end
					sendingThread.ClientsData[_CopyFileReqId].ReadyEvent.WaitOne();
					sendingThread.Free();
				}
				// Posted after remote sending (if any) so the cached file is complete; the table
				// is closed only after this.
				EventMeterTable.PostCashedUpdates(tempDir);
				SysUtils.Sleep(200);
				//inserting results finished, so close the table to insure no more handles
				EventMeterTable.Close(true);
			}
			catch(Exception) {
				//if an error occured during the insert data then we need to set mode to insert error
				//and the releases procedure will not run handle events
				this.m_EndLoadMode = 2;
			}
			#endregion
			this.RealesAll();
		}
	} // TAdw_Loader75
} // AdwEngine

namespace AdwEngine {
	public partial class TExternalDataFile {
		public TExternalDataFile(string OutPutLocation) {
			this.m_OutPutLocation = OutPutLocation;
			this.m_Errors = new TStringList();
			this.m_ScenarioStartTime = -1;
			this.m_ScenarioDuration = -1;
			this.m_AbortedByFatal = false;
			this.m_FileStartTime = -1;
			CheckGrowMsrArray();
		}

		public void Init(string OutPutLocation) {
			this.m_OutPutLocation = OutPutLocation;
		}

		public void Free() {
			TObjectHelper.Free(this);
		}

		public void SetLoaderObj(TAdw_Loader75 LoaderObj) {
			this.m_LoaderObj = LoaderObj;
		}

		public void AddError(string sMsg) {
			if( this.m_Errors != null ) {
				this.m_Errors.Add(sMsg);
			}
		}

		public string MachineName {
			get {
				return this.m_MachineName;
			}
			set {
				SetMachineName(value);
			}
		}

		public string MonitorType {
			set {
				this.m_MonitorType = value;
			}
		}

		public int DPCount {
			get {
				return this.m_DPCount;
			}
		}

		public TStringList Errors {
			get {
				return this.m_Errors;
			}
		}

		public string sFileExt {
			get {
				return GetFileExt();
			}
		}

		protected internal virtual void SetMachineName(string MachineName) {
		}

		protected internal virtual string GetFileExt() {
			string result;
			result = ".CSV";
			return result;
		}

		/// <summary>
		/// Empty arguments fall back to ".CSV" and the current file location.
		/// </summary>
		protected internal virtual bool CheckFileExtention(string FileName = "", string FileExt = "") {
			if( Borland.Delphi.Units.System.Length(FileExt) == 0 ) {
				FileExt = ".CSV";
			}
			if( Borland.Delphi.Units.System.Length(FileName) == 0 ) {
				FileName = this.m_FileLocation;
			}
			string FileSuffix = SysUtils.UpperCase(SysUtils.ExtractFileExt(FileName));
			bool result;
			if( Borland.Delphi.Units.System.CompareStr(FileSuffix, FileExt) == 0 ) {
				result = true;
			}
			else {
				result = false;
			}
			return result;
		}

		//called from data handling code after GetTimeHandleData method.
		//in case of scenario start time is defined then AbsoluteTime will be
		//the scenario start time and all data points times will be relative to this moment
		//if scenario start time is not found the the AbsoluteTime will be -1
		//in this case all times will be as they are in the file
		protected internal virtual void SetTimeHandleData(int iTimeHandleData, int iTimeAttrib, int iScenStartTime, int iScenEndTime = -1) {
			// Only a positive end time gives a bounded duration; e.g. start 100, end 400 gives
			// 300. Otherwise -1 means open ended.
			if( iScenEndTime > 0 ) {
				this.m_ScenarioDuration = iScenEndTime - iScenStartTime;
			}
			else {
				//The end time of the scenario is open end
				this.m_ScenarioDuration = -1;
			}
			switch(iTimeAttrib) {
				case 1:  {
						//start of application = scenario start
						if( iScenStartTime > 0 ) {
							this.m_ScenarioStartTime = iScenStartTime;
						}
						else {
							this.m_Errors.Add(LraConstants.Units.LraConstants.GEM_F_GET_S_ST);
							this.m_AbortedByFatal = true;
						}
						break;
					}

				case 2:  {
						//in this case the file date is not important
						this.m_TimeDiffFromFileTime = iTimeHandleData;
						this.m_ScenarioStartTime = -1;
						break;
					}

				case 0: {
						this.m_TimeDiffFromFileTime = 0;
						//check first for standard time
						int iDstBias = 0;
						_TIME_ZONE_INFORMATION TimeZoneInfo;
						//windows internal struct
						uint iTimeZoneId = Windows.GetTimeZoneInformation(out TimeZoneInfo);
						if( iTimeZoneId != uint.MaxValue ) {
							// A daylight bias applies only when daylight time is currently in
							// effect and the zone defines daylight or standard transition dates (month non-zero).
							if( ( iTimeZoneId == 2 ) && ( ( TimeZoneInfo.DaylightDate.wMonth != 0 ) || ( TimeZoneInfo.StandardDate.wMonth != 0 ) ) ) {
								iDstBias = TimeZoneInfo.DaylightBias;
							}
							// Bias is in minutes, converted to seconds; e.g. Bias -120 with
							// DaylightBias -60 gives -10800.
							this.m_TimeDiffFromFileTime = TimeZoneInfo.Bias * 60 + iDstBias * 60;
						}
						this.m_ScenarioStartTime = -1;
						break;
					}

			}

		}

		protected internal void InsertOneRecordToFile(string sValue, int iTime, int iDPIndex) {
			// Empty values are skipped and never set the file start time.
			if( Borland.Delphi.Units.System.CompareStr(sValue, "") != 0 ) {
				// Rebasing keeps the gaps between points: the first written time becomes the
				// scenario start, e.g. first 5000, start 100, point 5030 becomes 130.
				if( this.m_ScenarioStartTime != -1 ) {
					if( this.m_FileStartTime == -1 ) {
						this.m_FileStartTime = iTime;
					}
					//if scenario start time is not provided
					//then use the first data point time as start time
					//else (ScenarioStartTime >= 0) then compute times by using the relative time to the given start time
					iTime = iTime - this.m_FileStartTime + this.m_ScenarioStartTime;
				}
				string sDataPoint = string.Concat(this.m_DPMeasurements[iDPIndex].DPName, " ", SysUtils.IntToStr(iTime), " ", sValue);
				m_OutPutTextFile.WriteWideString(sDataPoint, 0).WriteLn();
				Borland.Delphi.Units.System.CheckIOResult();
			}
		}

		protected internal void InsertOneRecordToDataBase(string sValue, int iTime, int iDPIndex) {
			if( Borland.Delphi.Units.System.CompareStr(sValue, "") != 0 ) {
				if( this.m_ScenarioStartTime != -1 ) {
					// if scenario start time is not provided
					// then use the first data point time as start time
					// else (ScenarioStartTime >= 0) then compute times by using the relative time to the given start time
					if( this.m_FileStartTime == -1 ) {
						this.m_FileStartTime = iTime;
					}
					iTime = iTime - this.m_FileStartTime + this.m_ScenarioStartTime;
				}
				// With a bounded duration, points later than start plus duration are dropped; the
				// start is the scenario start, or else the first point time.
				if( this.m_ScenarioDuration > 0 ) {
					int iScenarioStart;
					if( this.m_ScenarioStartTime != -1 ) {
						iScenarioStart = this.m_ScenarioStartTime;
					}
					else {
						if( this.m_FileStartTime == -1 ) {
							this.m_FileStartTime = iTime;
						}
						iScenarioStart = this.m_FileStartTime;
					}
					if( ( iTime - iScenarioStart ) > this.m_ScenarioDuration ) {
						//the scenario duration is defined and the this data point time is
						//beyond the scenario duration, ignore it and read/process the next one
						return ;
					}
				}
				TExternalDataPointRec DataPointData;
				DataPointData.MachineName = this.m_DPMeasurements[iDPIndex].Machine;
				DataPointData.DpType = this.m_DPMeasurements[iDPIndex].DPType;
				DataPointData.Name = this.m_DPMeasurements[iDPIndex].MeName;
				// Unparsable text yields NaN, which fails the dValue >= 0 check in the loader and
				// so is not inserted.
				DataPointData.dValue = Lra_Functions.Units.Lra_Functions.MyStrToFloat(sValue, double.NaN);
				DataPointData.Description = LraConstants.Units.LraConstants.NOT_AVAILABLE;
				DataPointData.iTime = iTime;
				if( this.m_ScenarioStartTime == -1 ) {
					DataPointData.iStartTime = this.m_FileStartTime;
				}
				else {
					DataPointData.iStartTime = this.m_ScenarioStartTime;
				}
				// Version 10 goes to Monitor_meter through InsertExternalDataPoint; every other
				// version goes to Event_meter.
				switch(this.iSesVerNumber) {
					case 10:
						{
							this.m_LoaderObj.InsertExternalDataPoint(DataPointData);
							break;
						}

					default: {
							this.m_LoaderObj.InsertExternalDataPoint72(DataPointData);
							break;
						}

				}

			}
		}

		protected internal void WriteDataPointFiles(int GDPCount) {
			int iDP;
			for( iDP = 0; iDP <= this.m_DPCount - 1; iDP ++ ) {
				// File numbering continues from GDPCount so graph files from earlier loads are not
				// overwritten; e.g. GDPCount 3 gives offl_3.def first.
				TMyMemIniFile ini = new TMyMemIniFile(this.m_OutPutLocation +  "offl_" + SysUtils.IntToStr(iDP + GDPCount) + ".def", false);
				ini.WriteString("Graph definition", "GraphType", this.m_MonitorType);
				ini.WriteString("Graph definition", "GraphGroupMenuTitle", this.m_MonitorType);
				ini.WriteString("Graph definition", "GraphTitle", this.m_DPMeasurements[iDP].MeName);
				ini.WriteString("Graph definition", "LineTitle_1", this.m_DPMeasurements[iDP].Machine);
				ini.WriteString("Graph definition", "DataPointLabel_1", this.m_DPMeasurements[iDP].DPName);
				ini.WriteInteger("Graph definition", "count", 1);
				ini.UpdateFile();
				ini.Free();
			}
		}

		public virtual bool Load(string FileToLoad, int TimeFormat, int GDPCount) {
			m_DPCount = 0;
			this.m_FileStartTime = -1;
			bool result;
			// A fatal error from SetTimeHandleData blocks every later load.
			if( this.m_AbortedByFatal ) {
				result = false;
			}
			else {
				this.m_Errors.Clear();
				this.m_FileLocation = FileToLoad;
				//try openning the required outputfile
				//in the reopen mode, which means that it's not an error if the file
				//doesen't exist
				try {
					// The output file is appended to if present, so several loads accumulate into
					// one offline1.dat.
					Borland.Delphi.Units.System.AssignFile(ref m_OutPutTextFile, m_OutPutLocation + "offline1.dat");
					if( SysUtils.FileExists(m_OutPutLocation + "offline1.dat") ) {
						Borland.Delphi.Units.System.Append(m_OutPutTextFile);
						Borland.Delphi.Units.System.CheckIOResult();
					}
					else {
						Borland.Delphi.Units.System.Rewrite(m_OutPutTextFile);
						Borland.Delphi.Units.System.CheckIOResult();
					}
				}
				catch(Exception) {
					result = false;
					m_Errors.Add(LraConstants.Units.LraConstants.ELM_FAIL_CR_OUT_FILE + m_OutPutLocation + "offline1.dat");
					return result;
				}
				// The extension is compared in upper case against GetFileExt, so ".csv" matches
				// ".CSV".
				if( CheckFileExtention("", GetFileExt()) == false ) {
					result = false;
					m_Errors.Add(LraConstants.Units.LraConstants.ELM_IN_COR_FMT);
				}
				else {
					result = true;
				}
			}
			return result;
		}

		public virtual bool LoadToSession(string FileToLoad, int TimeFormat) {
			m_DPCount = 0;
			bool result;
			if( this.m_AbortedByFatal ) {
				result = false;
			}
			else {
				this.m_Errors.Clear();
				this.m_FileStartTime = -1;
				this.m_FileLocation = FileToLoad;
				this.m_TimeFormat = TimeFormat;
				result = true;
			}
			return result;
		}

		protected internal bool CloseOutputFile() {
			bool result = false;
			#region Try
			try {
				Borland.Delphi.Units.System.CloseFile(m_OutPutTextFile);
				Borland.Delphi.Units.System.CheckIOResult();
				result = true;
			}
			catch(Exception) {
			}
			#endregion
			return result;
		}

		/// <summary>
		/// Grows the array by 200 slots beyond the current count whenever the next index would not
		/// fit, so callers must call this before writing index m_DPCount.
		/// </summary>
		protected internal void CheckGrowMsrArray() {
			int total;
			total = ((this.m_DPMeasurements != null) ? this.m_DPMeasurements.Length : 0);
			//expand if neccesary
			if( this.m_DPCount + 1 > total ) {
				Array.Resize(ref m_DPMeasurements, this.m_DPCount + 200);
			}
		}

		protected internal string m_OutPutLocation;
		protected internal int m_FileStartTime;
		protected internal int m_TimeDiffFromFileTime;
		protected internal AdwGeneral.DPDataRec [] m_DPMeasurements;
		protected internal int m_DPCount;
		//scenario start time
		//number of seconds from 00:00:00 1/1/1900
		protected internal int m_ScenarioStartTime;
		/// <summary>
		/// -1 means no upper bound on point times.
		/// </summary>
		protected internal int m_ScenarioDuration;
		protected internal Text m_OutPutTextFile;
		protected internal string m_MonitorType;
		//file name to be loaded
		protected internal string m_FileLocation;
		protected internal int m_TimeFormat;
		protected internal TStringList m_Errors;
		protected internal TAdw_Loader75 m_LoaderObj;
		protected internal bool m_AbortedByFatal;
		protected internal string m_MachineName;
		public int iSesVerNumber;
	} // TExternalDataFile
} // AdwEngine
