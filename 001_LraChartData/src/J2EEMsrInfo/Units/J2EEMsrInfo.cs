/*
 * Supplies J2EE-specific measure data to the MsrsTree framework. The static constructor registers
 * three factories in the shared MsrsTree.GRegisteredCreateMsrData registry, keyed by type code and
 * item name. Each factory builds a TJ2EEMsrData tagged as a method, transaction or URL request.
 * The tree-item helpers copy an item's identity and data, copy only its value statistics, or merge
 * one item's statistics into another's. The merge keeps count, sum, min, max and sum of squares,
 * and from these it recomputes the mean and standard deviation. The property-label constants are
 * resource keys, and NOVAL marks a statistic that has no measure.
 */
using Borland.Vcl;
using TeeProcs.Units;
using Borland.Vcl.Units;
using System.Windows.Forms;
using Borland.Delphi.Units;
using Borland.Delphi;
using MsrInfo;
using MsrsTree;
using LraChartData;


namespace J2EEMsrInfo.Units
{
	using ADODB = Borland.Vcl.Units.ADODB;
	using ADOWorkarounds = ADOWorkarounds.Units.ADOWorkarounds;
	using Classes = Borland.Vcl.Units.Classes;
	using GeneralClasses = GeneralClasses.Units.GeneralClasses;
	using LraChartData = LraChartData.Units.LraChartData;
	using LraSeries = LraSeries.Units.LraSeries;
	using LraConstants = LraConstants.Units.LraConstants;
	using LRTypes = LRTypes.Units.LRTypes;
	using MsrInfo = MsrInfo.Units.MsrInfo;
	using MsrsTree = MsrsTree.Units.MsrsTree;
	using SessionMgr = SessionMgr.Units.SessionMgr;
	using SysUtils = Borland.Vcl.Units.SysUtils;
	using System = Borland.Delphi.Units.System;
	using ValuesData = ValuesData.Units.ValuesData;
	using Variants = Borland.Vcl.Units.Variants;
	using Workarounds = Workarounds.Units.Workarounds;
	
	public sealed class J2EEMsrInfo
	{
		/// <summary>
		/// Each constant below is a resource-string key in unit:name form, marked by this
		/// attribute. Display text is looked up by the key, so the key itself must stay unchanged.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_MSR = "J2EEMsrInfo:MSR_PROP_MSR";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_AVG_CALLER = "J2EEMsrInfo:MSR_PROP_AVG_CALLER";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_AVG_CALLED = "J2EEMsrInfo:MSR_PROP_AVG_CALLED";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_COUNT_CALLER = "J2EEMsrInfo:MSR_PROP_COUNT_CALLER";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_COUNT_CALLED = "J2EEMsrInfo:MSR_PROP_COUNT_CALLED";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_MIN_CALLER = "J2EEMsrInfo:MSR_PROP_MIN_CALLER";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_MIN_CALLED = "J2EEMsrInfo:MSR_PROP_MIN_CALLED";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_MAX_CALLER = "J2EEMsrInfo:MSR_PROP_MAX_CALLER";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_MAX_CALLED = "J2EEMsrInfo:MSR_PROP_MAX_CALLED";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_STD_CALLER = "J2EEMsrInfo:MSR_PROP_STD_CALLER";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_STD_CALLED = "J2EEMsrInfo:MSR_PROP_STD_CALLED";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_PERCENT_CALLER = "J2EEMsrInfo:MSR_PROP_PERCENT_CALLER";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_PERCENT_CALLED = "J2EEMsrInfo:MSR_PROP_PERCENT_CALLED";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_PERCENT_TRANSACTION = "J2EEMsrInfo:MSR_PROP_PERCENT_TRANSACTION";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_PERCENT_METHOD = "J2EEMsrInfo:MSR_PROP_PERCENT_METHOD";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_TOTAL_VAL_CALLER = "J2EEMsrInfo:MSR_PROP_TOTAL_VAL_CALLER";
		
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string MSR_PROP_TOTAL_VAL_CALLED = "J2EEMsrInfo:MSR_PROP_TOTAL_VAL_CALLED";
		
		/// <summary>
		/// AddValMsrTreeItem treats any Val at or below this value as empty, so a real measure has
		/// to stay above -1e100.
		/// </summary>
		public const double NOVAL = -1.0E+100;	 // No measure !! 
		
		/// <summary>
		/// This runs once, before the class is first used, so the three creators are already
		/// registered before any J2EEMsrInfo member is touched.
		/// </summary>
		static J2EEMsrInfo()
		{
			RegisterMsrDataCreators();
		}
		
		/// <summary>
		/// Dst.MsrData must already exist, because it is filled through Assign and not replaced.
		/// Loaded is forced to true whatever the state of Src.
		/// </summary>
		internal static void AssignBasicMsrTreeItem(TMsrTreeItem Dst, TMsrTreeItem Src)
		{
			Dst.MsrData.Assign(Src.MsrData);
			// When Src has no MsrData2, Dst keeps the MsrData2 it already had; it is not cleared.
			if (Src.MsrData2 != null)
			Dst.MsrData2 = Src.MsrData2.Clone();
			Dst.MsrID = Src.MsrID;
			Dst.MsrTypeCode = Src.MsrTypeCode;
			Dst.Loaded = true;
			Dst.EventType = Src.EventType;
		}
		
		/// <summary>
		/// Copies only the Val statistics. It silently does nothing when either item lacks
		/// MsrData2, and the casts throw if MsrData2 is not IJ2EEMsrData.
		/// </summary>
		internal static void AssignValMsrTreeItem(TMsrTreeItem ToMsr, TMsrTreeItem FromMsr)
		{
			IJ2EEMsrData ToMsrData;
			IJ2EEMsrData FromMsrData;
			
			ToMsrData = (IJ2EEMsrData)ToMsr.MsrData2;
			FromMsrData = (IJ2EEMsrData)FromMsr.MsrData2;
			if (ToMsrData == null || FromMsrData == null)
			return;
			ToMsrData.Val = FromMsrData.Val;
		}
		
		internal static void AddValMsrTreeItem(TMsrTreeItem ToMsr, TMsrTreeItem FromMsr)
		{
			IJ2EEMsrData ToMsrData;
			IJ2EEMsrData FromMsrData;
			
			ToMsrData = (IJ2EEMsrData)ToMsr.MsrData2;
			FromMsrData = (IJ2EEMsrData)FromMsr.MsrData2;
			if (ToMsrData == null || FromMsrData == null)
			return;
			{
				TJ2EEValStats ToStats;
				
				ToStats = ToMsrData.Val;
				{
					TJ2EEValStats FromStats;
					
					FromStats = FromMsrData.Val;
					// An empty target takes the source statistics whole. An empty source, with Val
					// at or below NOVAL, leaves the target as it was.
					if (ToStats.Val <= NOVAL)
					ToStats = FromStats;
					else
					if (FromStats.Val > NOVAL)
					{
						// Count, Sum and SS add; Min and Max keep the extremes of both sides.
						ToStats.Count += FromStats.Count;
						ToStats.Sum += FromStats.Sum;
						if (ToStats.Min > FromStats.Min)
						ToStats.Min = FromStats.Min;
						if (ToStats.Max < FromStats.Max)
						ToStats.Max = FromStats.Max;
						ToStats.SS += FromStats.SS;
						if (ToStats.Count > 0.0f)
						{
							// Example: values 3 and 7 (Count 2, Sum 10, SS 58) merged with 5
							// (Count 1, Sum 5, SS 25) give Count 3, Sum 15 and SS 83. Val is then
							// 5 and the mean of squares is 27.667. The variance is 27.667 - 25 =
							// 2.667, so Std is 1.633.
							ToStats.Val = ToStats.Sum/ToStats.Count;
							{
								double MeanOfSquares;
								
								MeanOfSquares = ToStats.SS/ToStats.Count;
								{
									double Mean;
									
									Mean = ToStats.Val;
									ToStats.Std = MeanOfSquares - Mean*Mean;
								}
							}
							
							// Rounding can make the mean of squares minus the squared mean
							// slightly negative, so it is clamped to 0 before Sqrt is taken.
							if (ToStats.Std > 0.0f)
							ToStats.Std = System.Sqrt(ToStats.Std);
							else
							ToStats.Std = 0.0f;
						}
						else
						{
							// With a count of zero or less the mean cannot be formed, so Val falls
							// back to the raw Sum and Std becomes 0.
							ToStats.Val = ToStats.Sum;
							ToStats.Std = 0.0f;
						}
					}
				}
				
				// The result is stored through the Val setter in every branch, including the case
				// where the target took the source statistics whole.
				ToMsrData.Val = ToStats;
			}
		}
		
		/// <summary>
		/// TreeProps is copied into the config's own FTreeProps via Assign, while the ChartDatas
		/// array reference is shared. Refresh runs only after both are set, so it sees them.
		/// </summary>
		public static IJ2EEMsrInfosCfg CreateJ2EEMsrInfosCfg(TTreeProps TreeProps, TLra_ChartData[] ChartDatas)
		{
			IJ2EEMsrInfosCfg Result;
			
			{
				TJ2EEMsrInfosCfg MsrInfosCfg;
				
				MsrInfosCfg = new TJ2EEMsrInfosCfg();
				MsrInfosCfg.FTreeProps.Assign(TreeProps);
				MsrInfosCfg.FChartDatas = ChartDatas;
				MsrInfosCfg.Refresh();
				Result = MsrInfosCfg;
			}
			
			return Result;
		}
		
		/// <summary>
		/// Data built here is marked as a method (the J2EE map's plain value measures).
		/// </summary>
		internal static IMsrData CreateJ2EEMsrData()
		{
			IMsrData Result;
			TJ2EEMsrData tmpData;
			
			{
				tmpData = new TJ2EEMsrData();
				tmpData.FMeaning = TJ2EEValMeaning.METHOD;
				Result = tmpData;
			}
			
			return Result;
		}
		
		/// <summary>
		/// Same as CreateJ2EEMsrData but tagged TRANSACTION. It is registered for GeneralTrx items
		/// named J2EE Transaction.
		/// </summary>
		internal static IMsrData CreateJ2EETrxData()
		{
			IMsrData Result;
			
			{
				TJ2EEMsrData tmpData;
				
				tmpData = new TJ2EEMsrData();
				tmpData.FMeaning = TJ2EEValMeaning.TRANSACTION;
				Result = tmpData;
			}
			
			return Result;
		}
		
		/// <summary>
		/// Tagged TRX_REQUEST and registered for UrlRoutine items named URL Request.
		/// </summary>
		internal static IMsrData CreateJ2EETrxReqData()
		{
			IMsrData Result;
			TJ2EEMsrData tmpData;
			
			{
				tmpData = new TJ2EEMsrData();
				tmpData.FMeaning = TJ2EEValMeaning.TRX_REQUEST;
				Result = tmpData;
			}
			
			return Result;
		}
		
		/// <summary>
		/// The static constructor also calls this. Every call repeats the three Add calls on the
		/// shared registry, which maps a type code and item name to the factory that builds that
		/// item's data.
		/// </summary>
		public static void RegisterMsrDataCreators()
		{
			// Register the initial types of measure
			// No sub type and empty name for normal val measures, not case sensitive
			MsrsTree.GRegisteredCreateMsrData.Add(TMsrTypeCode.NoSubType, "", new TPCreateMsrData(CreateJ2EEMsrData));
			// General trx type and Name for start trx measures, not case sensitive
			MsrsTree.GRegisteredCreateMsrData.Add(TMsrTypeCode.GeneralTrx, "J2EE Transaction", new TPCreateMsrData(CreateJ2EETrxData));
			// Specific URL rutine and Name for Url requests, not case sensitive
			MsrsTree.GRegisteredCreateMsrData.Add(TMsrTypeCode.UrlRoutine, "URL Request", new TPCreateMsrData(CreateJ2EETrxReqData));
		}
	}
}
