/*
 * Provides static helpers for server-request measurement tree items. They copy an item's basic
 * fields, copy or merge its aggregate values, build a config object from tree properties and chart
 * data, and register a data factory. The static constructor first forces the class constructors of
 * the listed units to run, then registers the factory in the shared MsrsTree registry. Merging
 * treats a Val at or below NOVAL as empty. An empty target takes the source's values, an empty
 * source leaves the target unchanged, and otherwise counts, sums and squares are added and the
 * mean and deviation are recomputed.
 */
using Borland.Delphi;
using Borland.Vcl;

// Unit : J2EE-SR-MsrInfo

using System.Runtime.CompilerServices;

namespace J2EE_SR_MsrInfo.Units
{
	public sealed class J2EE_SR_MsrInfo
	{
		/// <summary>
		/// Sentinel value; any Val at or below it marks a value that has not been set.
		/// </summary>
		public const double NOVAL = -1e100;
		/// <summary>
		/// Resource keys
		/// </summary>
		[TResourceKeyString()] public const string MSR_PROP_MSR = "J2EE_SR_MsrInfo:MSR_PROP_MSR";
		[TResourceKeyString()] public const string MSR_PROP_AVG_CALLER = "J2EE_SR_MsrInfo:MSR_PROP_AVG_CALLER";
		[TResourceKeyString()] public const string MSR_PROP_AVG_CALLED = "J2EE_SR_MsrInfo:MSR_PROP_AVG_CALLED";
		[TResourceKeyString()] public const string MSR_PROP_COUNT_CALLER = "J2EE_SR_MsrInfo:MSR_PROP_COUNT_CALLER";
		[TResourceKeyString()] public const string MSR_PROP_COUNT_CALLED = "J2EE_SR_MsrInfo:MSR_PROP_COUNT_CALLED";
		[TResourceKeyString()] public const string MSR_PROP_MIN_CALLER = "J2EE_SR_MsrInfo:MSR_PROP_MIN_CALLER";
		[TResourceKeyString()] public const string MSR_PROP_MIN_CALLED = "J2EE_SR_MsrInfo:MSR_PROP_MIN_CALLED";
		[TResourceKeyString()] public const string MSR_PROP_MAX_CALLER = "J2EE_SR_MsrInfo:MSR_PROP_MAX_CALLER";
		[TResourceKeyString()] public const string MSR_PROP_MAX_CALLED = "J2EE_SR_MsrInfo:MSR_PROP_MAX_CALLED";
		[TResourceKeyString()] public const string MSR_PROP_STD_CALLER = "J2EE_SR_MsrInfo:MSR_PROP_STD_CALLER";
		[TResourceKeyString()] public const string MSR_PROP_STD_CALLED = "J2EE_SR_MsrInfo:MSR_PROP_STD_CALLED";
		[TResourceKeyString()] public const string MSR_PROP_PERCENT_CALLER = "J2EE_SR_MsrInfo:MSR_PROP_PERCENT_CALLER";
		[TResourceKeyString()] public const string MSR_PROP_PERCENT_CALLED = "J2EE_SR_MsrInfo:MSR_PROP_PERCENT_CALLED";
		[TResourceKeyString()] public const string MSR_PROP_PERCENT_REQUEST = "J2EE_SR_MsrInfo:MSR_PROP_PERCENT_REQUEST";
		[TResourceKeyString()] public const string MSR_PROP_PERCENT_METHOD = "J2EE_SR_MsrInfo:MSR_PROP_PERCENT_METHOD";
		[TResourceKeyString()] public const string MSR_PROP_TOTAL_VAL_CALLER = "J2EE_SR_MsrInfo:MSR_PROP_TOTAL_VAL_CALLER";
		[TResourceKeyString()] public const string MSR_PROP_TOTAL_VAL_CALLED = "J2EE_SR_MsrInfo:MSR_PROP_TOTAL_VAL_CALLED";
		#region RunInitializationCode

		static J2EE_SR_MsrInfo()
		{
			global::System.Type[] UsedUnits =
			{
				typeof(Borland.Delphi.Units.System), typeof(Borland.Vcl.Units.ADODB), typeof(MsrInfo.Units.MsrInfo),
				typeof(LraChartData.Units.LraChartData), typeof(MsrsTree.Units.MsrsTree), typeof(J2EEMsrInfo.Units.J2EEMsrInfo),
				typeof(Borland.Vcl.Units.Variants), typeof(Workarounds.Units.Workarounds), typeof(ADOWorkarounds.Units.ADOWorkarounds),
				typeof(Borland.Vcl.Units.Classes), typeof(Borland.Vcl.Units.SysUtils), typeof(LRTypes.Units.LRTypes),
				typeof(LraSeries.Units.LraSeries), typeof(SessionMgr.Units.SessionMgr), typeof(LraConstants.Units.LraConstants),
				typeof(GeneralClasses.Units.GeneralClasses), typeof(ValuesData.Units.ValuesData)
			};
			// Running each listed unit's class constructor makes sure those units are initialized
			// before RegisterServerRequestData uses the MsrsTree registry.
			foreach (global::System.Type UnitType in UsedUnits)
				RuntimeHelpers.RunClassConstructor(UnitType.TypeHandle);
			RegisterServerRequestData();
		}

		#endregion

		/// <summary>
		/// Copies the identity fields and MsrData from Src and marks Dst as loaded. MsrData2 is
		/// cloned only when Src has one; otherwise Dst keeps its existing MsrData2.
		/// </summary>
		internal static void AssignBasicMsrTreeItem(
			MsrsTree.TMsrTreeItem Dst,
			MsrsTree.TMsrTreeItem Src
		)
		{
			Dst.MsrData.Assign(Src.MsrData);
			if (Src.MsrData2 != null)
				Dst.MsrData2 = Src.MsrData2.Clone();
			Dst.MsrID = Src.MsrID;
			Dst.MsrTypeCode = Src.MsrTypeCode;
			Dst.Loaded = true;
			Dst.EventType = Src.EventType;
		}

		/// <summary>
		/// Replaces the target's value with the source's. It does nothing if either item has a null
		/// MsrData2.
		/// </summary>
		internal static void AssignValMsrTreeItem(
			MsrsTree.TMsrTreeItem ToMsr,
			MsrsTree.TMsrTreeItem FromMsr
		)
		{
			IJ2EE_SR_MsrData ItemData = (IJ2EE_SR_MsrData)ToMsr.MsrData2;
			IJ2EE_SR_MsrData ItemData2 = (IJ2EE_SR_MsrData)FromMsr.MsrData2;
			if (ItemData == null || ItemData2 == null)
				return ;
			ItemData.Val = ItemData2.Val;
		}

		/// <summary>
		/// Turns an infinite or NaN result into an OverflowException, so a broken statistic is
		/// never stored.
		/// </summary>
		private static double CheckedValue(double Value)
		{
			if (double.IsInfinity(Value) || double.IsNaN(Value))
				throw new global::System.OverflowException();
			return Value;
		}

		internal static void AddValMsrTreeItem(
			MsrsTree.TMsrTreeItem ToMsr,
			MsrsTree.TMsrTreeItem FromMsr
		)
		{
			double n, r;
			IJ2EE_SR_MsrData ItemData = (IJ2EE_SR_MsrData)ToMsr.MsrData2;
			IJ2EE_SR_MsrData ItemData2 = (IJ2EE_SR_MsrData)FromMsr.MsrData2;
			if (ItemData == null || ItemData2 == null)
				return ;
			var ToVal = ItemData.Val;
			var FromVal = ItemData2.Val;
			// An empty target takes the whole source value. If the target is set but the source is
			// empty, nothing is merged.
			if (ToVal.Val <= NOVAL)
				ToVal = FromVal;
			else if (FromVal.Val > NOVAL)
			{
				ToVal.Count = CheckedValue(ToVal.Count + FromVal.Count);
				ToVal.Sum = CheckedValue(ToVal.Sum + FromVal.Sum);
				if (ToVal.Min > FromVal.Min)
					ToVal.Min = FromVal.Min;
				if (ToVal.Max < FromVal.Max)
					ToVal.Max = FromVal.Max;
				ToVal.SS = CheckedValue(ToVal.SS + FromVal.SS);
				// Example: merging samples 2,4 (Count 2, Sum 6, SS 20) with 6,8 (Count 2, Sum 14,
				// SS 100) gives Count 4, Sum 20 and SS 120. The mean is 5, n is 30, and the
				// variance is 30 - 25 = 5, so Std is about 2.236.
				if (ToVal.Count > 0)
				{
					ToVal.Val = CheckedValue(ToVal.Sum / ToVal.Count);
					n = ToVal.SS / ToVal.Count;
					r = ToVal.Val;
					ToVal.Std = CheckedValue(n - r * r);
					// A variance of zero or below is set to a Std of 0 rather than taking its
					// square root.
					if (ToVal.Std > 0)
						ToVal.Std = Borland.Delphi.Units.System.Sqrt(ToVal.Std);
					else
						ToVal.Std = 0;
				}
				else
				{
					// If the combined Count is not positive, Val falls back to the raw Sum.
					ToVal.Val = ToVal.Sum;
					ToVal.Std = 0;
				}
			}
			// Writes the merged or copied value back into the target's data.
			ItemData.Val = ToVal;
		}

		/// <summary>
		/// The config copies TreeProps into its own FTreeProps but keeps a reference to the
		/// caller's ChartDatas array. Refresh runs before the config is returned.
		/// </summary>
		public static IJ2EE_SR_MsrInfosCfg CreateJ2EE_SR_MsrInfosCfg(
			MsrInfo.TTreeProps TreeProps,
			LraChartData.TLra_ChartData[] ChartDatas
		)
		{
			IJ2EE_SR_MsrInfosCfg result;
			TJ2EE_SR_MsrInfosCfg ProcCfg;
			ProcCfg = new TJ2EE_SR_MsrInfosCfg();
			ProcCfg.FTreeProps.Assign(TreeProps);
			ProcCfg.FChartDatas = ChartDatas;
			ProcCfg.Refresh();
			result = ProcCfg;
			return result;
		}

		/// <summary>
		/// This factory is registered for J2EE_SR items. Each call returns new data whose meaning
		/// is SERVER_REQUEST.
		/// </summary>
		internal static MsrInfo.IMsrData CreateJ2EE_SR_ServerReqData()
		{
			TJ2EE_SR_MsrData SrvReqData;
			SrvReqData = new TJ2EE_SR_MsrData();
			SrvReqData.FMeaning = J2EEMsrInfo.TJ2EEValMeaning.SERVER_REQUEST;
			return SrvReqData;
		}

		public static void RegisterServerRequestData()
		{
			MsrsTree.Units.MsrsTree.GRegisteredCreateMsrData.Add(MsrsTree.TMsrTypeCode.J2EE_SR, "Server Request", CreateJ2EE_SR_ServerReqData);
		}

		
	}
}
