/*
 * Builds a top-transactions table for a report. TRG_TTData loads a query definition from a section
 * of RG_DWH.ini in the dat directory. It then points its DB driver at the first result of the
 * global result manager and fetches rows into a jagged string array, where row 0 holds the column
 * headers. TRG_TopTransactionsHelper turns that array into XML table rows: AddColumnHeaders writes
 * row 0, and AddOneRow writes one data row with its first cell left-aligned. GetTopTransactions
 * must run before RecordSet is read. The helper reads RecordSet[0] directly, so the record set
 * needs at least one row.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace RG_TopTransacionsIP {
[TUnitName("RG_TopTransacionsIP")]
public partial class TRG_TopTransactionsHelper
{
	public int GetColumnCount(IRG_TTData TTData)
	{
		int result;
		string[] _r_0 = TTData.RecordSet[0];
		// Column count comes from the header row alone; a null header row counts as 0 columns.
		result = (_r_0 != null ? _r_0.Length : 0);
		return result;
	}

	public void AddColumnHeaders(RG_XMLTree.IXMLRowType @Row, IRG_TTData TTData)
	{
		RG_XMLTree.IXMLEntryType LEntry;
		int LCol = default(int);
		int RefTo1 = 0;
		int RefTo2;
		// Column 0 is written before the loop, with LCol still 0, so the loop only covers columns
		// 1 onward.
		LEntry = @Row.Add();
		((IXMLNode)LEntry).SetText(TTData.RecordSet[0][LCol]);
		RefTo1 = 1;
		string[] _r_0 = TTData.RecordSet[0];
		RefTo2 = (_r_0 != null ? _r_0.Length : 0) - 1;
		LCol = RefTo1;
		if (RefTo2 >= LCol)
		{
			// Moved one past the last index so the do-while's != test stops after the last column;
			// with 4 header cells RefTo2 goes from 3 to 4 and columns 1, 2, 3 are written. With a
			// single header cell RefTo2 is 0, so the loop is skipped.
			RefTo2 = RefTo2 + 1;
			do
			{
				LEntry = @Row.Add();
				((IXMLNode)LEntry).SetText(TTData.RecordSet[0][LCol]);
				LCol = LCol + 1;
			}
			while (LCol != RefTo2);
		}
	}

	public void AddOneRow(RG_XMLTree.IXMLRowType @Row, IRG_TTData TTData, int Idx1)
	{
		RG_XMLTree.IXMLEntryType LEntry;
		int LCol = default(int);
		int RefTo1 = 0;
		int RefTo2;
		LEntry = @Row.Add();
		((IXMLNode)LEntry).SetText(TTData.RecordSet[Idx1][LCol]);
		// Only the first cell of a data row is left-aligned; the others keep the entry's default
		// alignment.
		LEntry.Align = "Left";
		RefTo1 = 1;
		// The width comes from header row 0, not row Idx1, so every data row gets as many cells as
		// the header row.
		string[] _r_0 = TTData.RecordSet[0];
		RefTo2 = (_r_0 != null ? _r_0.Length : 0) - 1;
		LCol = RefTo1;
		if (RefTo2 >= LCol)
		{
			RefTo2 = RefTo2 + 1;
			do
			{
				LEntry = @Row.Add();
				((IXMLNode)LEntry).SetText(TTData.RecordSet[Idx1][LCol]);
				LCol = LCol + 1;
			}
			while (LCol != RefTo2);
		}
	}

	/// <summary>
	/// This member and those below it delegate to TObjectHelper to give the class the usual Delphi
	/// object members.
	/// </summary>
	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	[TMethod(4u)]
	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	[TMethod(4u)]
	public static bool ClassNameIs(MetaClass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(4u)]
	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	[TMethod(4u)]
	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	[TMethod(4u)]
	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(4u)]
	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	/// <summary>
	/// RunClassConstructor makes sure the Units.RG_TopTransacionsIP type's static constructor has
	/// run before this class is used.
	/// </summary>
	static TRG_TopTransactionsHelper()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.RG_TopTransacionsIP).TypeHandle);
	}
}

[TUnitName("RG_TopTransacionsIP")]
public partial class TRG_TTData : IRG_TTData, IDisposable
{
	/// <summary>
	/// The DB driver whose SelectData holds the fetched rows; it is created in the constructor and
	/// freed in Dispose.
	/// </summary>
	internal TRG_DBDriver FdbDriver;
	/// <summary>
	/// In-memory copy of RG_DWH.ini that holds the query sections read by GetTopTransactions.
	/// </summary>
	internal MyIniFiles.TMyMemIniFile FIniFile;
	/// <summary>
	/// Taken from the global chart view factory and handed to the driver before each fetch.
	/// </summary>
	internal LraChartFactory.TLra_ChartFactory FChartFactory;
	/// <summary>
	/// Set on the first Dispose so that later calls do not free the INI file and driver again.
	/// </summary>
	protected internal bool Disposed_;

	/// <summary>
	/// Returns the driver's current SelectData, so it reflects the most recent GetData call.
	/// </summary>
	protected internal string[][] GetRecordSet()
	{
		string[][] result = FdbDriver.SelectData;
		return result;
	}

	string[][] IRG_TTData.RecordSet
	{
		get { return GetRecordSet(); }
	}

	/// <summary>
	/// The order matters: the query is read from the section first, then the chart factory,
	/// repository flag and data source are set, and only then does GetData fill SelectData.
	/// </summary>
	protected internal void GetTopTransactions(string QuerySection)
	{
		FdbDriver.ReadFormFile(FIniFile, QuerySection);
		FdbDriver.LocalChartFactory = FChartFactory;
		FdbDriver.UseRepos = false;
		FdbDriver.SetDataSource(LraGlobals.Units.LraGlobals.GLra_ResultManager.GetResult(0), null);
		FdbDriver.GetData();
	}

	void IRG_TTData.GetTopTransactions(string QuerySection)
	{
		GetTopTransactions(QuerySection);
	}

	protected internal bool IsEmpty()
	{
		bool result;
		string[][] _r_0 = FdbDriver.SelectData;
		// True when SelectData is null or has zero rows.
		result = (_r_0 != null ? _r_0.Length : 0) == 0;
		return result;
	}

	bool IRG_TTData.IsEmpty()
	{
		return IsEmpty();
	}

	[System.Runtime.CompilerServices.SpecialName]
	protected internal TRG_DBDriver get_DBDriver()
	{
		TRG_DBDriver result = FdbDriver;
		return result;
	}

	/// <summary>
	/// The driver is created with a null argument, and the INI path is the dat directory path
	/// followed by "RG_DWH.ini".
	/// </summary>
	public TRG_TTData()
	{
		FdbDriver = new TRG_DBDriver(null);
		FChartFactory = LraGlobals.Units.LraGlobals.GLra_ChartViewFactory.ChartFactory;
		FIniFile = new MyIniFiles.TMyMemIniFile(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + 
			"RG_DWH.ini", false);
	}

	/// <summary>
	/// Frees only the INI file and the driver; the chart factory comes from a global and is not
	/// freed here.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			FIniFile.Free();
			FdbDriver.Free();
			Disposed_ = true;
		}
	}

	public void Free()
	{
		TObjectHelper.Free(this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	[TMethod(4u)]
	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}

	[TMethod(4u)]
	public static bool ClassNameIs(MetaClass Self, [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}

	[TMethod(4u)]
	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}

	[TMethod(4u)]
	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}

	[TMethod(4u)]
	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}

	[TMethod(4u)]
	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}

	[TMethod(4u)]
	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}

	public object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}

	static TRG_TTData()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Units.RG_TopTransacionsIP).TypeHandle);
	}
}

}
