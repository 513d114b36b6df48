/*
 * Declares the resource-string keys of the MsrsTreeItemPropsSARM unit and sets the unit up when
 * its type loads. The layout matches the J2EE_SR unit: four percentage keys, one seconds key, then
 * CALLER/CALLED pairs of VAL, SUM and COUNT. Here the groups are METHOD, TRX and URL. Each key is
 * turned into text by passing this type and the key to LoadResString. The static constructor
 * initializes the runtime, VCL, MsrInfo and SARMMsrInfo units in order, then calls the empty
 * InitializeUnit.
 */
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using MsrInfo.Units;
using SARMMsrInfo.Units;
using MsrsTreeProps.Units;
using Workarounds.Units;
using LraResult.Units;
using LraConstants.Units;
using Borland.Wrapper.TreeListWrapperLib.Units;
using MsrsTreeItemProps.Units;
namespace MsrsTreeItemPropsSARM.Units
{
	public sealed class MsrsTreeItemPropsSARM
	{
		/// <summary>
		/// Each key begins with "MsrsTreeItemPropsSARM:". The J2EE_SR unit uses the same
		/// identifiers, such as PCT_CALLER, but its keys have a different prefix, so the two look
		/// up different entries.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_CALLER = "MsrsTreeItemPropsSARM:PCT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_CALLED = "MsrsTreeItemPropsSARM:PCT_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_OF_TRANS = "MsrsTreeItemPropsSARM:PCT_OF_TRANS";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_OF_ROOT_METHOD = "MsrsTreeItemPropsSARM:PCT_OF_ROOT_METHOD";
		/// <summary>
		/// SECONDS_STR has no CALLER/CALLED partner.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string SECONDS_STR = "MsrsTreeItemPropsSARM:SECONDS_STR";
		/// <summary>
		/// From here on, keys come in pairs that differ only in the CALLER or CALLED suffix.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_VAL_CALLER = "MsrsTreeItemPropsSARM:METHOD_VAL_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_VAL_CALLED = "MsrsTreeItemPropsSARM:METHOD_VAL_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_SUM_CALLER = "MsrsTreeItemPropsSARM:METHOD_SUM_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_SUM_CALLED = "MsrsTreeItemPropsSARM:METHOD_SUM_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_COUNT_CALLER = "MsrsTreeItemPropsSARM:METHOD_COUNT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_COUNT_CALLED = "MsrsTreeItemPropsSARM:METHOD_COUNT_CALLED";
		/// <summary>
		/// The TRX group uses the same VAL, SUM, COUNT layout as the METHOD group above.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_VAL_CALLER = "MsrsTreeItemPropsSARM:TRX_VAL_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_VAL_CALLED = "MsrsTreeItemPropsSARM:TRX_VAL_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_SUM_CALLER = "MsrsTreeItemPropsSARM:TRX_SUM_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_SUM_CALLED = "MsrsTreeItemPropsSARM:TRX_SUM_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_COUNT_CALLER = "MsrsTreeItemPropsSARM:TRX_COUNT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_COUNT_CALLED = "MsrsTreeItemPropsSARM:TRX_COUNT_CALLED";
		/// <summary>
		/// The URL group sits where the J2EE_SR unit has its REQ group. The other two groups match
		/// that unit by name.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string URL_VAL_CALLER = "MsrsTreeItemPropsSARM:URL_VAL_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string URL_VAL_CALLED = "MsrsTreeItemPropsSARM:URL_VAL_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string URL_SUM_CALLER = "MsrsTreeItemPropsSARM:URL_SUM_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string URL_SUM_CALLED = "MsrsTreeItemPropsSARM:URL_SUM_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string URL_COUNT_CALLER = "MsrsTreeItemPropsSARM:URL_COUNT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string URL_COUNT_CALLED = "MsrsTreeItemPropsSARM:URL_COUNT_CALLED";
		/// <summary>
		/// Runs once, before the class is first used. The dependency units below are initialized in
		/// the order listed.
		/// </summary>
		static MsrsTreeItemPropsSARM()
		{
			// Calling this while the class's own constructor is already running returns at once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemPropsSARM).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrInfo.Units.MsrInfo).TypeHandle);
			// SARMMsrInfo is initialized after MsrInfo, which is the only order this list gives
			// them.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SARMMsrInfo.Units.SARMMsrInfo).TypeHandle);
			// The body is empty, so this final call changes no state.
			InitializeUnit();
		}
		public static void InitializeUnit()
		{}
		/// <summary>
		/// Private holder whose only member is a static field typed TFrameMsrsTreeItemPropsSARM.
		/// </summary>
		private static class UnitTypes
		{
			private static TFrameMsrsTreeItemPropsSARM TFrameMsrsTreeItemPropsSARM;
		}
	}
}
