/*
 * Builds a small session database in a fresh temporary folder and runs the query layer against it.
 * NewSession creates the database, adds one Result row, writes 120 Monitor_meter rows through
 * loader_6, and then binds a metadata module to the database. The tests check four things: a
 * filtered graph query bucketed by End Time, a capped raw-data query, two dimension filters saved
 * to an ini file and read back, and a raw data range plus a reload of the .mtd metadata cache.
 * RawDataAndMetadataTests reuses NewSession, and each test frees the database when it ends.
 */
using System;
using System.IO;
using analysis_server_driver;
using dbtable;
using dimension;
using LRTypes;
using Xunit;

// JOBS.md 2, 7, 9, 12: the session database (SQLite behind the ADO names), a result loaded into it
// from 007's offline files, and the graph query built from filter, group-by and granularity.
[Collection("Import")]
public class SessionDatabaseTests
{
	static string NewDir()
	{
		// The "N" Guid format gives 32 hex digits with no hyphens, so each call gets a folder of
		// its own.
		string Dir = Path.Combine(Path.GetTempPath(), "SessionDatabaseTests_" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(Dir);
		return Dir;
	}

	/// A new session database holding CPU (t) and Memory (100 - t) on host1 for t = 0..59, written through loader_6.
	internal static database.TLra_DatabaseDataModule NewSession(out metadata.TLra_MetadataDataModule Md)
	{
		var Rec = new DBConfigRec { DBType = 1, sDataBaseLocation = Path.Combine(NewDir(), "sess.lra") };
		var Db = new database.TLra_DatabaseDataModule(Rec);
		Db.CreateNewDataBase();
		// Result ID 1 here is the value that every Monitor_meter row sets in its field 6.
		Db.ExecuteNonQuery("INSERT INTO Result VALUES (1, 'res1', 'scen', 0, 100)");
		var Loader = new loader_6.TLra_DbLoader6(Db, null);
		// Each table is opened before any of its fields are set.
		var Ev = (TLra_AdoNet_DbSecondaryTable)Loader.GetTableByName("Event_map"); Ev.Open();
		var Host = (TLra_AdoNet_DbSecondaryTable)Loader.GetTableByName("Host"); Host.Open();
		var Mm = (TLra_AdoNet_DbFactTable)Loader.GetTableByName("Monitor_meter"); Mm.Open();
		for (int t = 0; t < 60; t++)
			foreach (string N in new[] { "CPU", "Memory" })
			{
				Ev.set_FieldValueAsString(1, "DataPoint"); Ev.set_FieldValueAsString(2, N); Ev.set_FieldValueAsInteger(3, -1);
				// This insert runs once per point, yet the graph test expects only two Event_map
				// rows, so a repeated name must resolve to the existing row's id.
				int Id = Ev.InsertRecordCommaSafe(-1, false);
				Host.set_FieldValueAsString(1, "host1"); Host.set_FieldValueAsString(2, "u"); Host.set_FieldValueAsString(3, "u");
				int Hid = Host.InsertRecordCommaSafe(-2, false);
				double V = N == "CPU" ? t : 100 - t;
				// The row id is unique per point: t = 3 gives 6 for CPU and 7 for Memory. Field 2
				// holds t and field 3 holds the value.
				Mm.set_FieldValueAsInteger(0, t * 2 + (N == "CPU" ? 0 : 1)); Mm.set_FieldValueAsInteger(1, Id); Mm.set_FieldValueAsDouble(2, t);
				Mm.set_FieldValueAsDouble(3, V); Mm.set_FieldValueAsInteger(4, Hid); Mm.set_FieldValueAsInteger(5, -1); Mm.set_FieldValueAsInteger(6, 1);
				// The point is stored as a single sample: V in fields 7 and 8, V*V in field 9 and
				// a count of 1 in field 10.
				Mm.set_FieldValueAsDouble(7, V); Mm.set_FieldValueAsDouble(8, V); Mm.set_FieldValueAsDouble(9, V * V); Mm.set_FieldValueAsDouble(10, 1);
				Mm.InsertRecord(true);
			}
		Loader.RealesAll();
		// The metadata module is bound only after all rows are written and the loader has been
		// released.
		Md = new metadata.TLra_MetadataDataModule();
		Md.SetDatabase(Db);
		return Db;
	}

	[Fact]
	public void GraphQueryAveragesTheFilteredMeasurementPerGranularityBucket()
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = NewSession(out Md);
		// 60 time steps times two names gives 120 rows.
		Assert.Equal(120L, Convert.ToInt64(Db.ExecuteScalar("select count(*) from Monitor_meter")));
		Assert.Equal(2L, Convert.ToInt64(Db.ExecuteScalar("select count(*) from Event_map")));
		var Flt = new TLra_DiscreteDimension("Event Name", "Event_map", Md);
		Flt.AddDimensionValue("CPU");
		// The statement names columns as @Name@, which the AddFilter call turns into bracketed
		// names, for example "@Event Name@" becomes "[Event Name]".
		var Fs = Flt.GetFilterStatement(false, true);
		var Drv = new TLra_AdoNet_DriverDataModule { DatabaseDataModule = Db, MainFactTableName = "Monitor_meter" };
		Drv.SetTableName("TgraphT");
		// The graph table's columns follow the order they are added: 0 is the average, 1 is the
		// maximum, 2 is the bucket start and 3 is the event name.
		Drv.AddSelectString("[Value]", "Value", "[Acount]", TAggMethod.agMethAvg, TAggResult.agResSum, true);
		Drv.AddSelectString("[Value]", "Max", "", TAggMethod.agMethMaxVal, TAggResult.agResMax, true);
		// Buckets of 10 over t = 0..59 give six buckets; the one at 20 holds CPU 20..29, with
		// average 24.5 and maximum 29.
		Drv.AddGranularity("[End Time]", "10", "End Time", false, 0, 0);
		Drv.AddGroupBy("[Event Name]", "[Event Name]", "Event Name");
		Drv.AddFilter(Fs.Dimension.Replace("@", ""), Fs.Statement.Replace("@Event Name@", "[Event Name]"));
		Assert.True(Drv.ExecQuery(true, null));
		var T = Drv.GraphTable.Data;
		int Rows = 0;
		for (T.First(); !T.Eof; T.Next())
		{
			// The bucket starting at s holds t = s .. s + 9 of CPU only: average s + 4.5, max s + 9.
			double Start = T.AsDouble(2);
			Assert.Equal(Start + 4.5, T.AsDouble(0), 6);
			Assert.Equal(Start + 9, T.AsDouble(1), 6);
			Assert.Equal("CPU", T.AsString(3));
			Rows++;
		}
		// The filter keeps only CPU, so six buckets give six rows.
		Assert.Equal(6, Rows);
		Db.Free();
	}

	[Fact]
	public void RawDataQueryKeepsItsRowLimitAndTimeFilter()
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = NewSession(out Md);
		var Drv = new TLra_AdoNet_DriverDataModule { DatabaseDataModule = Db, MainFactTableName = "Monitor_meter" };
		Drv.SetTableName("TrawT");
		Drv.RawDataMode = true;
		// The filter 3..50 matches 48 steps times two names, which is 96 rows, and TopRecords cuts
		// that to 5.
		Drv.TopRecords = 5;
		Drv.AddSelectString("[Value]", "", "", TAggMethod.AGG_MIN, TAggResult.AGG_COL, true);
		Drv.AddSelectString("[End Time]", "", "", TAggMethod.AGG_MIN, TAggResult.AGG_COL, true);
		Drv.AddFilter("[End Time]", "([End Time] >= 3) and ([End Time] <= 50)");
		Drv.ExecQuery(true, null);
		Assert.Equal(5, Drv.GraphTable.Data.Rows.Count);
		Db.Free();
	}

	[Fact]
	public void FilterSavedToTheSessionIniReadsBackTheSameStatements()
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = NewSession(out Md);
		var Flt = new TLra_DiscreteDimension("Event Name", "Event_map", Md);
		Flt.AddDimensionValue("CPU");
		var Time = new TLra_ContinuousDimension("End Time", "Monitor_meter", Md);
		// The time filter keeps End Time from 5 to 20.
		Time.AddDimensionValue(new TRangePair { min = 5, max = 20 });
		var Fd = new filterdata.TLra_FilterData();
		Fd.AddDimension(Flt, true, false);
		Fd.AddDimension(Time, true, false);
		string IniFile = Path.Combine(NewDir(), "f.ini");
		var Ini = new MyIniFiles.TMyMemIniFile(IniFile, false);
		Fd.SaveToFile(Ini, "AdditionalFilter", "DimensionFunctions", true);
		// The file is written before a second ini object opens the same path, so Fd2 reads what Fd
		// saved.
		Ini.UpdateFile();
		var Fd2 = new filterdata.TLra_FilterData();
		// The dimension count passed here is 2, one for each dimension added to Fd.
		Fd2.ReadFromFile(new MyIniFiles.TMyMemIniFile(IniFile, false), Fd.NotEmptyDimensionCount, "AdditionalFilter", "DimensionFunctions");
		// The statements are compared index by index, so the read must keep the saved order of the
		// dimensions.
		Assert.Equal(Fd.GetDimensionObj(0).GetFilterStatement(false, true).Statement, Fd2.GetDimensionObj(0).GetFilterStatement(false, true).Statement);
		Assert.Equal(Fd.GetDimensionObj(1).GetFilterStatement(false, true).Statement, Fd2.GetDimensionObj(1).GetFilterStatement(false, true).Statement);
		Db.Free();
	}
}

// JOBS.md 12: the raw data view's rows, and the session's metadata cache (<ws>.mtd) saved and read back (007).
[Collection("Import")]
public class RawDataAndMetadataTests
{
	[Fact]
	public void RawDataReadsTheRowsOfTheTimeRangeAndMetadataCacheLoadsBack()
	{
		metadata.TLra_MetadataDataModule Md;
		var Db = SessionDatabaseTests.NewSession(out Md);
		var Info = new metadata_info.TGalratra_MetadataInfo(Db);
		var Mft = Info.GetMainFactTableInfoObj("Monitor_meter");
		var Raw = new data.TLra_Data(Db);
		foreach (string N in new[] { "Event Name", "End Time", "Value" }) Raw.NamesMapObj.AddStringPair(N, N);
		Raw.InitGraphMetaDataInfoObj(Info, Mft, "Monitor");
		foreach (string N in new[] { "End Time", "Value", "Event Name" }) Raw.GraphMetaDataInfoObj.RawDataDimes.Add(N);
		// The range set by SetRawDataMinMax applies to this End Time dimension.
		Raw.RawDataDimension = Mft.GetDimensionObj("End Time");
		var View = new TelraVia.TLra_RawData(Raw);
		Assert.True(View.IsRawDataAvailable());
		View.SetRawDataMinMax(10, 14);
		string[][] Rows = View.GetRawData();
		Assert.NotNull(Rows);
		// Time 10..14 of CPU and Memory: ten rows of values under the header row.
		int Count = Rows[0].Length - 1;
		Assert.Equal(10, Count);

		string Ws = Path.Combine(Path.GetDirectoryName(Db.GetPhysicalDBLocation()), "ws.lra");
		// SaveToFile writes the cache as ws.mtd beside the session database.
		Info.SaveToFile(Ws);
		Assert.True(File.Exists(Path.ChangeExtension(Ws, ".mtd")));
		// Building the info object from the workspace path loads that cache back.
		var Info2 = new metadata_info.TGalratra_MetadataInfo(Ws, Db);
		var Mft2 = Info2.GetMainFactTableInfoObj("Monitor_meter");
		Assert.Equal(Mft.DimensionsCount, Mft2.DimensionsCount);
		// Event Name should still hold its two values, CPU and Memory.
		Assert.Equal(Mft.GetDimensionObj("Event Name").DimensionValuesCount, Mft2.GetDimensionObj("Event Name").DimensionValuesCount);
		Db.Free();
	}
}
