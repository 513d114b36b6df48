/*
 * Holds the SQL text and table names for building transaction and Vuser summary tables, plus the
 * report enums. The statements form chains: SELECT ... INTO creates each table, DELETE and INSERT
 * refill the tables made from a one-row template, and VuserSum is joined from VuserSumTmp and
 * VuserSumTmpFail, so both must be built and filled first.
 */
using System;
using LRTypes;
using LraConstants;

namespace LraCrystalReport.Units {
  public sealed class LraCrystalReport {
    /// <summary>
    /// Equals the number of rpts_indx_reg members, which run from EXECUTION_RPT = 0 to
    /// FAILED_TRANSACTION_RPT = 8, so indexes by that enum range from 0 to REPORTSNUM_MAX - 1.
    /// </summary>
    public const byte REPORTSNUM_MAX = 9;
    public const string TRANSSUMMARY_TABLENAME = "TransSummary";
    /// <summary>
    /// Keeps only Transaction rows with Status1 = 1 and groups them by event and Result ID, so
    /// Minimum, Average, Maximum and STD describe passed values only. Pass and Fail are correlated
    /// counts of Status1 = 1 and 0 rows for the event across every Result ID. When an event has no
    /// Status1 = 0 rows, the grouped subquery returns no row and Fail is NULL, not 0. [90% time] is
    /// set to Max([Value]) here. SELECT ... INTO creates TransSummary, so the table must not exist
    /// yet.
    /// </summary>
    public const string CREATE_TABLE_TransSummary = "SELECT T2.[Event Name] AS [TransactionName], Min([Value]) AS Minimum, Avg([Value]) AS Average, Max([Value]) AS Maximum, StDevP([Value]) AS STD, (select count(*) from Event_meter AS T3 where T3.[Event ID]=T2.[Event ID] and T3.Status1=1 group by T3.[Event ID],T2.[Event ID]) AS Pass, (select count(*) from Event_meter AS T3 where T3.[Event ID]=T2.[Event ID] and T3.Status1=0 group by T3.[Event ID],T2.[Event ID]) AS Fail, Max([Value]) as [90% time], T1.[Result ID] as [Result ID] INTO TransSummary FROM Event_meter AS T1, Event_Map AS T2 WHERE T1.[Event ID]=T2.[Event ID] and T2.[Event Type]='Transaction' and  T1.[Status1]=1 GROUP BY T1.[Event ID],T2.[Event ID],T2.[Event Name],T1.[Result ID];";
    /// <summary>
    /// Returns every passed Transaction value with its name, across all Result IDs, sorted by name
    /// and then value, so each name's values form one ascending run; for example 7, 2, 5 come back
    /// as 2, 5, 7.
    /// </summary>
    public const string SQLFOR90PERCENT = "SELECT T2.[Event Name],T1.[Value] FROM Event_Meter AS T1,Event_Map AS T2 WHERE T1.[Event ID] = T2.[Event ID] AND T2.[Event Type] = 'Transaction' AND T1.[Status1]=1 ORDER BY T2.[Event Name],T1.[Value];";
    public const string VUSERSTATE_TABLENAME = "VuserState";
    /// <summary>
    /// Takes one row from the cross product of four lookup tables, so VuserState gets their column
    /// types plus literal zeros for the time and Result ID columns. Running
    /// DELETE_DATA_FROM_VuserState afterwards leaves those columns with no rows.
    /// </summary>
    public const string CREATE_TABLE_VuserState = "SELECT TOP 1 T6.[VuserID], T7.[Group Name], T8.[Host Name], 0 as [Ready start time], 0 as [Running start time], 0 as [Duration time], T5.[Vuser End Status Name] as [End Status] , 0 as [Result ID] INTO VuserState FROM VuserID AS T6, VuserGroup AS T7, Host AS T8, VuserEndStatus AS T5;";
    public const string DELETE_DATA_FROM_VuserState = "DELETE FROM VuserState;";
    /// <summary>
    /// Only rows with InOut Flag = 1 are kept; the ORDER BY groups each Vuser's rows by group and
    /// Result ID in End Time order, so they can be read in one pass.
    /// </summary>
    public const string GET_DATA_FOR_VuserState = "SELECT T6.[VuserID], T7.[Group Name], T8.[Host Name], T1.[Result ID], T1.[Vuser Status ID], T1.[End Time], T5.[Vuser End Status Name] FROM Vuserevent_meter AS T1, VuserID AS T6, VuserGroup AS T7, Host AS T8, VuserEndStatus AS T5 WHERE  T1.[Vuser ID]=T6.[Vuser ID] and T1.[Group ID]=T7.[Group ID] and T1.[Host ID]=T8.[Host ID] and T1.[Vuser End Status ID] = T5.[Vuser End Status ID] and T1.[InOut Flag]=1 ORDER BY T6.[VuserID],T7.[Group Name],T1.[Result ID],T1.[End Time]";
    public const string VUSERSUM_TMP_TABLENAME = "VuserSumTmp";
    public const string VUSERSUM_TMP_FAIL_TABLENAME = "VuserSumTmpFail";
    public const string VUSERSUM_TABLENAME = "VuserSum";
    /// <summary>
    /// Rows are already aggregated, so Average is weighted by Acount: rows with Value 2, Acount 3
    /// and Value 4, Acount 1 give (6 + 4) / 4 = 2.5, and Pass is 4. Each group needs a non-zero
    /// Sum(Acount) for the division.
    /// </summary>
    public const string CREATE_TABLE_VuserSumTmp = "SELECT T2.[Event Name] AS [TransactionName], T5.[Group Name] , T4.[VuserID] ,Min(T1.[Aminimum]) AS [Minimum], ( Sum(T1.[Value]*T1.[Acount]) / Sum(T1.[Acount]) ) AS [Average], Max(T1.[Amaximum]) AS [Maximum], Sum(T1.[AsumSq]) AS [SSqr], Sum([ACount]) AS [Pass], T1.[Result ID] AS [Result ID] INTO VuserSumTmp  FROM Event_meter AS T1, Event_Map AS T2,VuserGroup AS T5,VuserID AS T4 WHERE    T1.[Event ID]=T2.[Event ID] and  T2.[Event Type]='Transaction' and  T1.[Vuser ID]=T4.[Vuser ID] and  T1.[Group ID]=T5.[Group ID] and  T1.[Status1]=1 GROUP BY T1.[Result ID],T2.[Event Name],T5.[Group Name],T4.[VuserID];";
    /// <summary>
    /// Uses the same one-row template trick to create VuserSumTmpFail with zeroed Fail and Stop;
    /// DELETE_DATA_FROM_VuserSumTmpFail empties it before UPDATE_TABLE_VuserSumTmpFail fills it.
    /// </summary>
    public const string CREATE_TABLE_VuserSumTmpFail = "SELECT TOP 1 T2.[Event Name] AS [TransactionName] ,T5.[Group Name] ,T4.[VuserID] ,0 AS [Fail], 0 AS [Stop], T1.[Result ID] AS [Result ID] INTO VuserSumTmpFail FROM Event_meter AS T1, Event_Map AS T2,VuserGroup AS T5,VuserID AS T4;";
    public const string DELETE_DATA_FROM_VuserSumTmpFail = "DELETE FROM VuserSumTmpFail;";
    /// <summary>
    /// Appends rows, so running it twice without the delete duplicates rows, and each duplicate
    /// adds a row to the VuserSum join. (1 - ABS(SGN(Status1))) is 1 only when Status1 = 0, and (1
    /// - ABS(SGN(Status1 - 2))) is 1 only when Status1 = 2. A row with Status1 = 2 and ACount 5
    /// adds 5 to Stop and 0 to Fail.
    /// </summary>
    public const string UPDATE_TABLE_VuserSumTmpFail = "INSERT INTO VuserSumTmpFail SELECT T2.[Event Name] AS [TransactionName] ,T5.[Group Name] ,T4.[VuserID] ,Sum( (1 - ABS(SGN(T1.[Status1])))*[ACount] ) AS [Fail], Sum( (1 - ABS(SGN(T1.[Status1]-2)))*[ACount] ) AS [Stop], T1.[Result ID] AS [Result ID] FROM Event_meter AS T1, Event_Map AS T2,VuserGroup AS T5,VuserID AS T4 WHERE    T1.[Event ID]=T2.[Event ID] and  T2.[Event Type]='Transaction' and  T1.[Vuser ID]=T4.[Vuser ID] and  T1.[Group ID]=T5.[Group ID] GROUP BY T1.[Result ID],T2.[Event Name],T5.[Group Name],T4.[VuserID];";
    /// <summary>
    /// This is an inner join on transaction, Vuser, group and Result ID, so a combination with no
    /// Status1 = 1 row has no VuserSumTmp row and does not appear in VuserSum.
    /// </summary>
    public const string CREATE_TABLE_VuserSum = "SELECT  T1.[TransactionName], T1.[Group Name] , T1.[VuserID] ,T1.[Minimum], T1.[Average], T1.[Maximum], T1.[SSqr], T1.[Pass], T2.[Fail], T2.[Stop], T1.[Result ID] INTO VuserSum  FROM VuserSumTmp AS T1, VuserSumTmpFail AS T2 WHERE    T1.[TransactionName]=T2.[TransactionName] and  T1.[VuserID]=T2.[VuserID] and  T1.[Group Name]=T2.[Group Name] and  T1.[Result ID]=T2.[Result ID];";
    public const char DB_DIR_SEPERATOR_STR = '\\';
    public const string SQL_PREFIX = "sql";

    /// <summary>
    /// Reading the constants above does not run this constructor, because constants are not static
    /// field accesses. It runs on the first call to diagRunClassConstructor.
    /// </summary>
    static LraCrystalReport() {
      #region initializations
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.WinSpool).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Printers).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata.Units.metadata).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(sql_error_form.Units.sql_error_form).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADODB).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TextFileTable.Units.TextFileTable).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOWorkarounds.Units.ADOWorkarounds).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(database.Units.database).TypeHandle);
      diagRunClassConstructor();
      #endregion
    }

    public static void diagRunClassConstructor() {
      return;
    }

    private static class UnitTypes {
      private static TVuserRec TVuserRec;
      private static TResponseTimes TResponseTimes;
      private static rpts_indx_reg rpts_indx_reg;
      private static empty_rep_reasons empty_rep_reasons;
      private static CReportNames CReportNames;
      private static CReportFileNames CReportFileNames;
      private static CReports CReports;
    }
  }  // LraCrystalReport
}

namespace LraCrystalReport {
  [Borland.Delphi.TUnitNameAttribute("LraCrystalReport")]
  public enum empty_rep_reasons : byte {
    NO_ROW_SELECTED = 0,
    JOB_CANCELLED = 1,
    UNKNOWN = 2,
    Location_Error = 3,
    Report_Failed = 4
  }

  [Borland.Delphi.TUnitNameAttribute("LraCrystalReport")]
  public enum rpts_indx_reg : byte {
    EXECUTION_RPT = 0,
    DETAILED_VUSER_RPT = 1,
    FAILED_VUSER_RPT = 2,
    RENDEZVOUS_RPT = 3,
    USER_DEFINED_RPT = 4,
    TRANS_SUMMURY_RPT = 5,
    TRANS_BY_VUSER_RPT = 6,
    PERFORMANCE_U_LOAD_RPT = 7,
    FAILED_TRANSACTION_RPT = 8
  }
}
