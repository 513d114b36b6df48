/*
 * Holds the SQL text used to upgrade tables and columns in an older database layout, and works out
 * how a workspace from an older version is converted. Many constants are fragments that callers
 * join with table names, column names or IDs, and most schema changes come as an _ACCESS and an
 * _SQS constant that express the same change in two SQL dialects. The static constructor calls
 * InitializeUnit, which builds g_ConvertPolicyArray from two built-in entries plus one entry per
 * .cnv file in the dat directory. GetConversionPolicy then reads that array to map a workspace
 * version and a template flag to a conversion policy.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using metadata.Units;
using MyIniFiles;
using System;
using System.Runtime.InteropServices;

namespace LraUpdateVer.Units
{
	// Constants
	public sealed class LraUpdateVer
	{
		/// <summary>
		/// Joined with UPDATED_SELECT_FOR_VER1_2 to make one query. The split falls inside the Pass
		/// subquery, so neither half is valid SQL alone. Together they list each Table1 event's
		/// Minimum, Average and Maximum, plus the CountAll from Table0 for Pass and for Fail.
		/// </summary>
		public const string UPDATED_SELECT_FOR_VER1_1 = 
			"SELECT [Table1].[Event Name] AS [Event Name],Minimum,Average,Maximum,"+
			"(select [CountAll]  from Table0 where [Transaction End Status] ";

		public const string UPDATED_SELECT_FOR_VER1_2 = 
			"= 'Pass' And [Event Name]=[Table1].[Event Name]) AS Pass,"+
			"(select [CountAll]  from Table0 where [Transaction End Status] = 'Fail' And [Event Name]=[Table1].[Event Name]) AS Fail FROM Table1";

		/// <summary>
		/// Ends with "where ", so the caller must append a condition. It copies the matching
		/// Event_Meter rows into a new WebEvent_Meter table with SELECT INTO.
		/// </summary>
		public const string CREATE_WEB_EVENT_METER_TABLE = 
			"SELECT [Event Instance ID],[Event ID],[End Time],[Value],[Group ID],[Vuser ID],[Host ID],[Script ID],[Result ID] "+
			"INTO WebEvent_Meter FROM Event_Meter where ";

		/// <summary>
		/// Also ends with "where ". Run it after CREATE_WEB_EVENT_METER_TABLE with the same
		/// condition, or the rows are deleted before they are copied.
		/// </summary>
		public const string DELETE_WEB_FROM_EVENT_METER_TABLE = "Delete from Event_Meter where ";

		/// <summary>
		/// Completed as INSERT_TO_MD_TABLE1 + directory + INSERT_TO_MD_TABLE2 + file name. This
		/// reads a text file as a table through the Text data source and appends all of its rows to
		/// MetaData.
		/// </summary>
		public const string INSERT_TO_MD_TABLE1    = "Insert into MetaData select * FROM [Text; database=";

		public const string INSERT_TO_MD_TABLE2      = "].";

		public const char      END_QUERY     = ';';

		public const string NO_TABLE = "NoTable";

		public const string ALTER_EM_CR_UH        = "ALTER TABLE Event_meter ADD COLUMN [Uniq Handle] double;";

		public const string ALTER_EM_CR_TPI       = "ALTER TABLE Event_meter ADD COLUMN [Tree Path ID] integer;";

		/// <summary>
		/// Each CREATE_TABLE_* statement fails if its table already exists.
		/// </summary>
		public const string CREATE_TABLE_ERMS     = "CREATE TABLE ErrorMessage ([Error ID]  Integer, [Error Message] Text (128));";

		public const string CREATE_TABLE_SA       = "CREATE TABLE ScriptActions ([Action ID]  Integer, [Action Name] Text (50));";

		public const string CREATE_TABLE_SF       = "CREATE TABLE ScriptFiles ([File ID]  Integer, [File Name] Text (50));";

		public const string CREATE_TABLE_EP       = "CREATE TABLE Event_path ([Tree Path ID]  Integer, [Tree Path] Text (120));";

		public const string CREATE_TABLE_BP       = "CREATE TABLE Breakdown_path ([Tree Path ID]  Integer, [Tree Path] Text (120));";

		public const string CREATE_TABLE_BMP      = "CREATE TABLE BreakDown_map  ([Event ID]  Integer, [Event Type] Text (50), [Event Name] Text (50), [Event Full Name] Memo);";

		public const string CREATE_TABLE_BM       = 
			"CREATE TABLE BreakDown_meter  ([Event Instance ID] Double,[Event ID] integer ,[End Time] Double,[Value] double,[Status1] integer,"+
			"[Tree Path ID] integer,[Group ID] integer,[Vuser ID] integer,[Host ID] integer,[Script ID] integer,[Father ID] integer,[Result ID] integer "+
			",[Think Time] double,[Wasted Time] double,[Father Instance ID] double,[DNS Resolution] double "+
			",[Connection] double,[Network] double,[Server] double,[First Buffer] double,[Receive] double,[SSL Handshaking] double,[FTP Authentication] double"+
			",[Size] double,[Error] double,[Client] double);";

		public const string CREATE_TABLE_ERM      = 
			"CREATE TABLE Error_meter  ([Event Instance ID] integer,[Event ID] integer ,[End Time] Double,"+
			"[Error Number] integer,[Group ID] integer,[Error ID] integer,[Vuser ID] integer,[Host ID] integer,"+
			"[Script ID] integer,[Result ID] integer,[Line Number] integer,[Parent Handle] double,[Action ID] integer,"+
			"[File ID] integer,[Father ID] integer ,[Iteration Number] integer);";

		/// <summary>
		/// Prefix for statements built as ALTER_TABLE + table name + one ADD_* or DROP_COL suffix.
		/// For example, ALTER_TABLE + "Event_meter" + ADD_AGG_FIELD_MAX_ACCESS gives ALTER TABLE
		/// Event_meter ADD COLUMN [Amaximum] double.
		/// </summary>
		public const string ALTER_TABLE                = 
			"ALTER TABLE ";

		/// <summary>
		/// The ADD_AGG_FIELD_*_ACCESS suffixes use ADD COLUMN with double. The _SQS set below uses
		/// ADD without COLUMN and float, and gives Acount and Value a default of 1 while the other
		/// three allow null.
		/// </summary>
		public const string ADD_AGG_FIELD_MAX_ACCESS   =
			" ADD COLUMN [Amaximum] double";

		public const string ADD_AGG_FIELD_MIN_ACCESS   =
			" ADD COLUMN [Aminimum] double";

		public const string ADD_AGG_FIELD_CNT_ACCESS   =
			" ADD COLUMN [Acount] double";

		public const string ADD_AGG_FIELD_SMSQ_ACCESS  =
			" ADD COLUMN [AsumSq] double";

		public const string ADD_AGG_FIELD_VAL_ACCESS   =
			" ADD COLUMN [Value] double";

		public const string ADD_AGG_FIELD_MAX_SQS      =
			" ADD [Amaximum] float null";

		public const string ADD_AGG_FIELD_MIN_SQS      =
			" ADD [Aminimum] float null ";

		public const string ADD_AGG_FIELD_CNT_SQS      =
			" ADD [Acount] float default 1";

		public const string ADD_AGG_FIELD_SMSQ_SQS     =
			" ADD [AsumSq] float null";

		public const string ADD_AGG_FIELD_VAL_SQS      =
			" ADD [Value] float default 1";

		/// <summary>
		/// These ADD_BD_PROP suffixes end with a semicolon, unlike the ADD_AGG_FIELD ones. On the
		/// SQS side, ALTER_BREAKDOWN_METER_2_TO_3_SQS adds all six columns in one statement.
		/// </summary>
		public const string ADD_BD_PROP_HTTPSTATUS_ACCESS =
			" ADD COLUMN [HTTPStatus] Integer;";

		public const string ADD_BD_PROP_REATRYCOUNT_ACCESS  =
			" ADD COLUMN [ReatryCount] Integer;";

		public const string ADD_BD_PROP_LASTSOCKERR_ACCESS  =
			" ADD COLUMN [LastSockErr] Integer;";

		public const string ADD_BD_PROP_SOCKFUNCERR_ACCESS  =
			" ADD COLUMN [SockFuncErr] Integer;";

		public const string ADD_BD_PROP_BDSTAGEERR_ACCESS  =
			" ADD COLUMN [BDStageErr] Integer;";
		
		public const string ADD_BD_PROP_SERVERIP_ACCESS    = 
			" ADD COLUMN [ServerIP] Long;";

		/// <summary>
		/// Access form of the version 2 to 3 change. Each of these has an _SQS counterpart further
		/// down with SQS column types.
		/// </summary>
		public const string ALTER_VUSER_METER_2_TO_3_ACCESS =
			"ALTER TABLE [VuserEvent_meter] ADD COLUMN [Script ID] integer;";

		public const string ALTER_EVENT_MAP_2_TO_3_ACCESS =
			"ALTER TABLE [Event_map] ADD COLUMN [Describe ID] Long;";

		public const string ALTER_BREAKDOWN_MAP_2_TO_3_ACCESS =
			"ALTER TABLE [BreakDown_map] ADD COLUMN [Describe ID] Long;";
		
		public const string ALTER_HOST_2_TO_3_ACCESS_2000 = //ado work with Access2000
			"ALTER TABLE [Host] ADD COLUMN [Host Location] Text(50);";

		/// <summary>
		/// Here Host Location is added by rebuilding the table, so the four statements must run in
		/// order: copy Host into Host1 with the extra constant column, drop Host, copy Host1 back
		/// as the new Host, drop Host1. Stopping after step 2 leaves the data only in Host1.
		/// </summary>
		public const string ADD_HOST_LOC_ACCESS97_1       = //ado work with Access97 - only 1 row works
			"SELECT [Host ID],[Host Name],'rtsN\\A' As [Host Location]  INTO [Host1] from [Host];";

		public const string ADD_HOST_LOC_ACCESS97_2       = //ado work with Access97 - only 1 row works
			"DROP TABLE [Host];";

		public const string ADD_HOST_LOC_ACCESS97_3       = //ado work with Access97 - only 1 row works
			"SELECT * INTO [Host] FROM [Host1];";

		public const string ADD_HOST_LOC_ACCESS97_4       = //ado work with Access97 - only 1 row works
			"DROP TABLE [Host1];";

		/// <summary>
		/// Declares Script ID not null with default -1, matching the -1 that
		/// UPDATE_VUSER_METER_AGG_SCRIPTS writes on the Access side.
		/// </summary>
		public const string ALTER_VUSER_METER_2_TO_3_SQS   =
			"ALTER TABLE [VuserEvent_meter] ADD [Script ID] smallint not null default -1;";

		public const string ALTER_EVENT_MAP_2_TO_3_SQS     =
			"ALTER TABLE [Event_map] ADD [Describe ID] int;";

		public const string ALTER_BREAKDOWN_MAP_2_TO_3_SQS =
			"ALTER TABLE [BreakDown_map] ADD [Describe ID] int;";

		public const string ALTER_BREAKDOWN_METER_2_TO_3_SQS =
			"ALTER TABLE [Breakdown_meter] ADD [HTTPStatus] smallint, [ReatryCount] smallint, [LastSockErr] smallint, "+
			"[SockFuncErr] smallint, [BDStageErr] smallint, [ServerIP] int;";					

		public const string ALTER_HOST_2_TO_3_SQS        =
			"ALTER TABLE [Host] ADD [Host Location] char(50);";

		/// <summary>
		/// Built as UP_COPY_COLS_FROM_VAL1 + table + UP_COPY_COLS_FROM_VAL2 + column +
		/// UP_COPY_COLS_FROM_VAL3 (or UP_COPY_COLS_FROM_WT). For example, table Event_meter and
		/// column Aminimum give UPDATE Event_meter SET [Aminimum] = [Value].
		/// </summary>
		public const string UP_COPY_COLS_FROM_VAL1         =
			"UPDATE ";

		public const string UP_COPY_COLS_FROM_VAL2         =
			" SET [";

		public const string UP_COPY_COLS_FROM_VAL3         =
			"] = [Value]";

		public const string UP_COPY_COLS_FROM_WT           =
			"] = [Wasted Time]";

		/// <summary>
		/// Appended after "UPDATE " + table. It seeds the aggregate columns as if each row were a
		/// single sample: Value 2.5 gives Aminimum 2.5, Amaximum 2.5, AsumSq 6.25 and Acount 1.
		/// </summary>
		public const string UP_COPY_COLS_FROM_ALL          =
			" SET [Aminimum] = [Value], [Amaximum] = [Value], [AsumSq] = [Value]*[Value], [Acount] = 1;";

		/// <summary>
		/// Unlike UP_COPY_COLS_FROM_ALL, this also overwrites Value itself with 1.
		/// </summary>
		public const string UP_COLS_TO_ONE          =
			" SET [Value] = 1, [Aminimum] = 1, [Amaximum] = 1, [AsumSq] = 1, [Acount] = 1;";

		/// <summary>
		/// Used as ALTER_TABLE + table + DROP_COL1 + column + DROP_COL2, giving ALTER TABLE t DROP
		/// COLUMN [c];
		/// </summary>
		public const string DROP_COL1                      =
			" DROP COLUMN [";

		public const string DROP_COL2                      =
			"];";

		/// <summary>
		/// Needs AsumSq already filled, as UP_COPY_COLS_FROM_ALL does, and rows with Wasted Time 0
		/// or less keep their values. Example: Value 3 and Wasted Time 4 start as AsumSq 9 and
		/// Acount 1, and end as Acount 4 and AsumSq 36.
		/// </summary>
		public const string SD_UPDATE_COUT_FROM_WT         =
			"UPDATE [Event_meter] SET [Acount] = [Wasted Time],[AsumSq] = [AsumSq]*[Wasted Time] where [Wasted Time] > 0";

		public const string UPDATE_VUSER_METER_AGG_SCRIPTS       =
			"UPDATE VuserEvent_meter SET VuserEvent_meter.[Script ID] = -1";

		/// <summary>
		/// Must run before either UPDATE_VUSER_METER_SCRIPTS_* statement, since both read AllIds.
		/// SELECT DISTINCT keeps one row per combination of group, vuser, host, result and script.
		/// </summary>
		public const string UPDATE_VUSER_METER_SCRIPTS_CREATE_ALLIDS =
			"SELECT DISTINCT [Group ID], [Vuser ID], [Host ID], [Result ID], [Script ID] INTO AllIds FROM Event_meter;";

		/// <summary>
		/// Copies Script ID into each VuserEvent_meter row that matches on group, vuser, result and
		/// host. The Access form names both tables in the UPDATE clause, while the SQS form below
		/// uses UPDATE ... FROM.
		/// </summary>
		public const string UPDATE_VUSER_METER_SCRIPTS_ACCESS =
			"UPDATE VuserEvent_meter, AllIds SET VuserEvent_meter.[Script ID] = [AllIds].[Script ID] "+
			"WHERE (VuserEvent_meter.[Group ID]=[AllIds].[Group ID]) "+
			"AND (VuserEvent_meter.[Vuser ID]=[AllIds].[VUser ID]) "+
			"AND (VuserEvent_meter.[Result ID]=[AllIds].[Result ID]) "+
			"AND (VuserEvent_meter.[Host ID]=[AllIds].[Host ID]);";

		public const string UPDATE_VUSER_METER_SCRIPTS_SQS    =
			"UPDATE VuserEvent_meter SET VuserEvent_meter.[Script ID] = [AllIds].[Script ID] "+
			"FROM [AllIds] "+
			"WHERE (VuserEvent_meter.[Group ID]=[AllIds].[Group ID]) "+
			"AND (VuserEvent_meter.[Vuser ID]=[AllIds].[VUser ID]) "+
			"AND (VuserEvent_meter.[Result ID]=[AllIds].[Result ID]) "+
			"AND (VuserEvent_meter.[Host ID]=[AllIds].[Host ID]);";

		/// <summary>
		/// Fills the newly added Describe ID with -1. This is the same ID value that
		/// ADD_AGGREGATED_DESRIPTION* and ADD_UNKNOWN_TREE_PATH insert.
		/// </summary>
		public const string UPDATE_EVENT_MAP_DESCRIPTION   = 
			"UPDATE [Event_map] SET [Describe ID] = -1;";

		public const string UPDATE_BREAKDOWN_MAP_DESCRIPTION   =
			"UPDATE [Breakdown_map] SET [Describe ID] = -1;";

		public const string UPDATE_BREAKDOWN_METER_NEW_PROPS   =
			"UPDATE [Breakdown_meter] SET [HTTPStatus] = -1, [ReatryCount] = -1, [LastSockErr] = -1, [SockFuncErr] = -1, "+
			"[BDStageErr] = -1, [ServerIP] = -1;";

		public const string UPDATE_HOST_LOCATION = //ado work with Access2000
			"UPDATE [Host] SET [Host Location] = 'N/A'";

		/// <summary>
		/// Each of the three renames only touches the old spelling in its WHERE, so running them
		/// again changes nothing more.
		/// </summary>
		public const string UPDATE_VUSER_END_STATUS_PASS = 
			"UPDATE [VuserEndStatus] SET [Vuser End Status Name] = 'Passed' WHERE [Vuser End Status Name] = 'Pass';";
		
		public const string UPDATE_VUSER_END_STATUS_FAIL = 
			"UPDATE [VuserEndStatus] SET [Vuser End Status Name] = 'Failed' WHERE [Vuser End Status Name] = 'Fail';"; 

		public const string UPDATE_VUSER_END_STATUS_ABORT = 
			"UPDATE [VuserEndStatus] SET [Vuser End Status Name] = 'Stopped' WHERE [Vuser End Status Name] = 'Abort';";

		/// <summary>
		/// CR_DATAPOINT_METER1 to 4, joined in order, copy the Event_Meter rows whose Event_map
		/// type is one of the four listed into a new DataPoint_meter table. Run this before
		/// DEL_EM_DP1 + DEL_EM_DP2, which delete those same rows from Event_Meter.
		/// </summary>
		public const string CR_DATAPOINT_METER1           =
			"SELECT [Event Instance ID],Event_Meter.[Event ID],[End Time],[Value],[Group ID],[Vuser ID],[Host ID],[Script ID],";

		public const string CR_DATAPOINT_METER2           =
			"[Result ID],[Amaximum],[Aminimum],[AsumSq],[Acount] INTO DataPoint_meter ";

		public const string CR_DATAPOINT_METER3           =
			"FROM Event_Meter inner join Event_map on Event_meter.[Event ID] = Event_map.[Event ID] where [Event Type] in "; 

		public const string CR_DATAPOINT_METER4           =
			"('DataPoint','RealClient','PageV','Windows Media Client');"; 

		/// <summary>
		/// CR_MONITOR_METER1 to 3 copy into Monitor_meter the rows whose type is none of the nine
		/// listed, and DEL_EM_MON1 + DEL_EM_MON2 delete the same rows afterwards. The nine include
		/// the four data-point types, so data-point rows and monitor rows never overlap.
		/// </summary>
		public const string CR_MONITOR_METER1           =
			"SELECT [Event Instance ID],Event_Meter.[Event ID],[End Time],[Value],[Host ID],[Father ID],[Result ID],[Amaximum],";

		public const string CR_MONITOR_METER2          =
			"[Aminimum],[AsumSq],[Acount] INTO Monitor_meter FROM Event_Meter inner join Event_map on Event_meter.[Event ID] = Event_map.[Event ID] "; 

		public const string CR_MONITOR_METER3          =
			"where [Event Type] not in ('DataPoint','RealClient','PageV','Windows Media Client','Transaction','Web','Error','Rendezvous','TPS')"; 

		public const string DEL_EM_MON1           =
			"DELETE FROM Event_Meter where  Event_Meter.[Event ID] in (SELECT [Event ID] from Event_map WHERE [Event Type] not in ";

		public const string DEL_EM_MON2           =
			"('DataPoint','RealClient','PageV','Windows Media Client','Transaction','Web','Error','Rendezvous','TPS'))";

		public const string DEL_EM_DP1            =
			"DELETE FROM Event_Meter where Event_Meter.[Event ID] in (SELECT [Event ID] from Event_map ";

		public const string DEL_EM_DP2            =
			"WHERE [Event Type] in ('DataPoint','RealClient','PageV','Windows Media Client'));";

		public const string CR_TABLE_NOTIF_ACCESS  =
			"CREATE TABLE Notifications ([Property Name] Text (50),[Property Value1] Text (255),[Property Value2] Text (255),[FVal1] Double,[FVal2] Double,[IntVal] integer,[Add Info] Text (120));";


		public const string CR_TABLE_RTS_INFO_ACCESS =
			"CREATE TABLE RTSInfo ([RTS ID] Integer, [Result ID] Byte, [Script ID] Integer, [File Name] Text (50), "+
			"[Script Type] Text (50), [PathToScript] Text (120));";

		public const string CR_TABLE_DESCRIPTION_ACCESS =
			"CREATE TABLE Description ([Describe ID] Long, [DescText] Memo);";

		/// <summary>
		/// Ends in the middle of the FVal1 definition and must be followed directly by
		/// CR_TABLE_NOTIF_SQS2.
		/// </summary>
		public const string CR_TABLE_NOTIF_SQS1           =
			"CREATE TABLE Notifications ([Property Name] char(50) NULL,[Property Value1] char(255) NULL,[Property Value2] char(255) NULL,[FVal1]";

		public const string CR_TABLE_NOTIF_SQS2           =
			"float not null Default 0,[FVal2] float not null Default 0,[IntVal] integer not null Default -1,[Add Info] char(120) NULL);";

		public const string CR_TABLE_RTS_INFO_SQS  =
			"CREATE TABLE RTSInfo ([RTS ID] smallint not null, [Result ID] tinyint not null, [Script ID] smallint not null, "+
			"[File Name] char(50), [Script Type] char(50), [PathToScript] char(120));";

		public const string CR_TABLE_DESCRIPTION_SQS =
			"CREATE TABLE Description ([Describe ID] Int not null, [DescText] Text);";

		/// <summary>
		/// REP_TPS_1 + new ID + REP_TPS_2 + old ID moves every Event_meter row from one event ID to
		/// another. For example, 7 and 12 give UPDATE Event_meter SET [Event ID] = 7 where [Event
		/// ID] = 12.
		/// </summary>
		public const string REP_TPS_1              =
			"UPDATE Event_meter SET [Event ID] = ";

		public const string REP_TPS_2              =
			" where [Event ID] = ";

		/// <summary>
		/// GET_TANS_TO_TPS1 to 3 return one row per Transaction event, with its ID as transid. As
		/// tpsid they return the ID of the TPS event with the same name, or null when there is
		/// none.
		/// </summary>
		public const string GET_TANS_TO_TPS1       =
			"Select T1.[Event ID] as 'transid', ";

		public const string GET_TANS_TO_TPS2       =
			"(select [Event ID]  from Event_map  where [Event Type] ='TPS' and [T1].[Event Name] = [Event_map].[Event Name]) ";

		public const string GET_TANS_TO_TPS3       =
			"as 'tpsid'  from [Event_map] T1 where [Event Type] = 'Transaction';";

		/// <summary>
		/// Only reaches rows whose event is still typed TPS in Event_map, so this and REM_TPS_PASS
		/// must run before MOVE_TPS_TO_TRANS retypes them. For rows with status1 other than 1,
		/// Value moves into Acount and Value becomes 0, so Value 5 ends as Acount 5, Value 0.
		/// </summary>
		public const string UPD_TPS_CNT            =
			"UPDATE Event_meter SET [Acount] = [Value],[Value] = 0 where [status1] <> 1 and "+
			" [Event_Meter].[Event ID] in (SELECT [Event ID] from [Event_map] WHERE [Event Type] = 'TPS');";

		/// <summary>
		/// REM_ONE_TPS + ID removes one Event_map entry. REM_HITS + ID likewise removes the
		/// WebEvent_meter rows of one event.
		/// </summary>
		public const string REM_ONE_TPS            =
			"Delete from [Event_map] where [Event ID] = ";

		public const string MOVE_TPS_TO_TRANS =
			"UPDATE [Event_map] set [Event Type] = 'Transaction' where [Event Type] = 'TPS'";

		public const string REM_HITS               =
			"DELETE FROM [WebEvent_meter] Where [Event ID] = ";

		public const string REM_TPS_PASS           =
			"DELETE FROM [Event_Meter] WHERE [status1] = 1 and Event_Meter.[Event ID] in " +
			"(SELECT [Event ID] from Event_map WHERE [Event Type] = 'TPS');";

		public const string GET_WEB_EVENTS_INFO           =
			"SELECT [Event Name],[Event ID] from [Event_map] where [Event Type] = 'Web';";

		/// <summary>
		/// Joined as UPD_MIN_MAX_SD1 + min + UPD_MIN_MAX_SD2 + max + UPD_MIN_MAX_SD3 + event ID +
		/// UPD_MIN_MAX_SD4, and only rows of that event with Status1 = 1 change. SD1 has no
		/// trailing space, so the min value follows "=" directly.
		/// </summary>
		public const string UPD_MIN_MAX_SD1       =
			"UPDATE [Event_meter] Set [Aminimum] =";

		public const string UPD_MIN_MAX_SD2       =
			" , [Amaximum] = ";

		public const string UPD_MIN_MAX_SD3       =
			" Where [Event ID] = ";

		public const string UPD_MIN_MAX_SD4       =
			" and [Status1] = 1;";

		/// <summary>
		/// UPD_SD_DIM_VAL1 + table + UPD_SD_DIM_VAL2 sets Group, Vuser and Script ID to -1 in every
		/// row of that table.
		/// </summary>
		public const string UPD_SD_DIM_VAL1        =
			"UPDATE [";

		public const string UPD_SD_DIM_VAL2        =
			"] SET [Group ID] = -1,[Vuser ID] = -1,[Script ID] = -1;";

		public const string ADD_UNKNOWN_TREE_PATH  =
			"INSERT INTO [Event_path] VALUES(-1,'Unknown');";

		/// <summary>
		/// ADD_AGGREGATED_DESRIPTION1 + table + ADD_AGGREGATED_DESRIPTION2 inserts (-1, 'Aggregated
		/// Data') into a two-column table. The _HOST suffix supplies a third value, 'N/A', for Host
		/// once Host Location exists.
		/// </summary>
		public const string ADD_AGGREGATED_DESRIPTION1 =
			"INSERT INTO [";

		public const string ADD_AGGREGATED_DESRIPTION2 =
			"] VALUES( -1, 'Aggregated Data');";

		public const string ADD_AGGREGATED_DESRIPTION2_HOST =
			"] VALUES( -1, 'Aggregated Data', 'N/A');";

		// Old TransResponseTime name was 'TrnsResponseTime'
		public const string GET_TransResponseTime        =
			"SELECT * FROM [TransResponseTime];";

		public const string DELETE_MASTERSMAP =
			"DELETE FROM [MastersMap];";

		public const byte SUMMARY_DO_NOT_UPDATE = 0;
		public const byte SUMMARY_UPDATE_GRAPH_SQL = 1;
		public const byte SUMMARY_REBUILD_ALL = 2;

		/// <summary>
		/// Filled by InitPolicyArray through the static constructor and read by
		/// GetConversionPolicy. Entries 0 and 1 are built in, and every later entry comes from one
		/// .cnv file.
		/// </summary>
		public static TSesVersionInfo[] g_ConvertPolicyArray;

		/// <summary>
		/// Marked with TResourceKeyStringAttribute. The value names the unit, the method and the
		/// constant rather than carrying text itself.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string COMP_F_TREE_PATH =
			"LraUpdateVer:TLra_ConvertVersion.PathStringsToPathIds:COMP_F_TREE_PATH";

		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRANS_F_TREE_PATH =
			"LraUpdateVer:TLra_ConvertVersion.PathStringsToPathIds:TRANS_F_TREE_PATH";

		// Methods
		public static LRTypes.TConvertPolicy GetConversionPolicy(int WorkSpaceVersion, [DefaultParameterValue(false)] bool bTemplate)
		{
			// Versions 10 and up return cpNone with no lookup. Below 10 the default is cpConvert,
			// and the first loop looks for a direct entry from this version to 10, scanning from
			// the end so the last-loaded match wins. For a template, a match not marked
			// bForTemplate gives cpNone.
			int             I;
			LRTypes.TConvertPolicy Result;
			bool            bComplexConvert;
			bool            bFound;
			TConvertPolicy  cpPolicy;

			Result = LRTypes.TConvertPolicy.cpNone;
			if (WorkSpaceVersion < 10)
			{ 
				// in 9.1 there was important rewrite of source code. In 10 
				//some changed in structure 
				// 8.2 and br workspace are 100% converted to 10 ver
				Result = LRTypes.TConvertPolicy.cpConvert;
				bFound = false;
				bComplexConvert = false;
				// cpPolicy uses the nested byte flag enum, not LRTypes.TConvertPolicy. It collects
				// one bit per policy seen in the second loop.
				cpPolicy = 0;
				for (I = g_ConvertPolicyArray.Length - 1; I >= 0; I--)
				{
					if ((g_ConvertPolicyArray[I].iOldVersion == WorkSpaceVersion) &&
						(g_ConvertPolicyArray[I].iNewVersion == 10))
					{
						if (bTemplate && (!g_ConvertPolicyArray[I].bForTemplate))
							Result = LRTypes.TConvertPolicy.cpNone;
						else
							Result = g_ConvertPolicyArray[I].ConvertPolicy;
						bFound = true;
						break;
					}
				}
				
				// With no direct entry, every entry whose old version is at or above the workspace
				// version counts, whatever its target. cpConvert on any of them, or both
				// cpConvertNoUI and cpConvertOnlyInCross together, ends the scan with cpConvert.
				// If no entry qualifies, bComplexConvert stays false and the cpConvert default
				// stands.
				if (!bFound)
				{
					for (I = g_ConvertPolicyArray.Length - 1; I >= 0; I--)
					{
						if (g_ConvertPolicyArray[I].iOldVersion >= WorkSpaceVersion)
						{
							bComplexConvert = true;
							if (bTemplate && (!g_ConvertPolicyArray[I].bForTemplate))  
							{ 
								// template conversion contains cpNone as a result - no conversion at all
								cpPolicy = cpPolicy | TConvertPolicy.cpNone;
							}
							else
							{
								if (g_ConvertPolicyArray[I].ConvertPolicy == LRTypes.TConvertPolicy.cpConvert)
								{ 
									// cpConvert plus other two  = cpConvert ( it is the worst case )
									Result = LRTypes.TConvertPolicy.cpConvert;
									bComplexConvert = false;
									break;
								}
								else
								{
									// The < 8 check keeps the shift inside the byte-sized flag
									// enum. A cpNone entry adds no bit.
									if ((g_ConvertPolicyArray[I].ConvertPolicy != LRTypes.TConvertPolicy.cpNone) &&
										((int)g_ConvertPolicyArray[I].ConvertPolicy < 8))
										cpPolicy = cpPolicy | (TConvertPolicy)(1 << (int)g_ConvertPolicyArray[I].ConvertPolicy);
								}

								// simulation both cases - if something is present - this is the worst case
								if (((cpPolicy & TConvertPolicy.cpNoUI) == TConvertPolicy.cpNoUI) && ((cpPolicy & TConvertPolicy.cpOnlyInCross) == TConvertPolicy.cpOnlyInCross))
								{
									Result = LRTypes.TConvertPolicy.cpConvert;
									bComplexConvert = false;
									break;
								}
							}
						}
					}
				}

				// At most one of the two bits can be set here, since both together already broke
				// out with cpConvert. Example: version 8 with entries 8 to 9 and 9 to 10, both
				// cpConvertNoUI, gives cpConvertNoUI. A template that met only non-template
				// entries holds just the cpNone bit and gets cpNone.
				if (bComplexConvert)
				{
					Result = LRTypes.TConvertPolicy.cpNone;
					if ((cpPolicy & TConvertPolicy.cpNoUI) == TConvertPolicy.cpNoUI)
						Result = LRTypes.TConvertPolicy.cpConvertNoUI;
					if ((cpPolicy & TConvertPolicy.cpOnlyInCross) == TConvertPolicy.cpOnlyInCross)
						Result = LRTypes.TConvertPolicy.cpConvertOnlyInCross;
				}
			}

			return Result;
		}

		public static void InitPolicyArray()
		{
			int             I, J;
			string          sPath;
			TStringList     slFiles;
			TMyMemIniFile   miTemp;

			Array.Resize(ref g_ConvertPolicyArray, 2); 
			// Initial for template 3->4 and 3->5 cpNoUI (Charts)	
			g_ConvertPolicyArray[0].iOldVersion = 3;
			g_ConvertPolicyArray[0].iNewVersion = 4;
			g_ConvertPolicyArray[0].ConvertPolicy = LRTypes.TConvertPolicy.cpConvertNoUI;
			g_ConvertPolicyArray[0].bForTemplate = true;
			g_ConvertPolicyArray[1].iOldVersion = 3;
			g_ConvertPolicyArray[1].iNewVersion = 5;
			g_ConvertPolicyArray[1].ConvertPolicy = LRTypes.TConvertPolicy.cpConvertNoUI;
			g_ConvertPolicyArray[1].bForTemplate = true;

			sPath = Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath();
			slFiles = new TStringList();
			Lra_Functions.Units.Lra_Functions.GetFileListByMask(sPath, "*.cnv", ref slFiles, true);

			for (I = 0; I <= slFiles.Count - 1; I++)
			{ 
				// init general conversion policies
				miTemp = new TMyMemIniFile(slFiles.get_Strings(I), false);
				Array.Resize(ref g_ConvertPolicyArray, g_ConvertPolicyArray.Length + 1);
				// Missing keys fall back to 10 for both versions, false for templates and cpNone
				// for the policy. An entry left with FVersion 10 still qualifies in
				// GetConversionPolicy's second loop for every version below 10 and adds no bit, so
				// on its own it turns the cpConvert default into cpNone.
				g_ConvertPolicyArray[2 + I].iOldVersion = miTemp.ReadInteger("General", "FVersion", 10);
				g_ConvertPolicyArray[2 + I].iNewVersion = miTemp.ReadInteger("General", "TVersion", 10);
				g_ConvertPolicyArray[2 + I].bForTemplate = miTemp.ReadBool("General", "RelevantToTemplate", false);
				J = miTemp.ReadInteger("General", "ConvPolicy", (int)LRTypes.TConvertPolicy.cpNone);
				// The integer is cast as read. GetConversionPolicy only turns values below 8 into
				// flag bits.
				g_ConvertPolicyArray[2 + I].ConvertPolicy = (LRTypes.TConvertPolicy)J;
				miTemp.Free();
			}
			slFiles.Free();
		}

		public static void InitializeUnit()
		{
			// Only step is loading the policy array, so g_ConvertPolicyArray is ready before
			// GetConversionPolicy can run.
			InitPolicyArray();
		}

		// Nested types
		private enum TConvertPolicy : byte
		{
			/// <summary>
			/// Each member is the single bit at the position of the matching LRTypes value, so they
			/// can be combined with | and tested with &amp;.
			/// </summary>
			cpNone = 1 << (int)(LRTypes.TConvertPolicy.cpNone),
			cpNoUI = 1 << (int)(LRTypes.TConvertPolicy.cpConvertNoUI),
			cpOnlyInCross = 1 << (int)(LRTypes.TConvertPolicy.cpConvertOnlyInCross)
		}
		
		/// <summary>
		/// Runs once, before the first static method call or access to a static field such as
		/// g_ConvertPolicyArray. Reading the const fields does not trigger it, since their values
		/// are compiled into the caller.
		/// </summary>
		static LraUpdateVer()
		{
			InitializeUnit();
		}
	}
} // end namespace LraUpdateVer.Units
