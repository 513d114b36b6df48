/*
 * Declares the resource-string keys of the MsrsTreeItemPropsJ2EE_SR unit and sets the unit up when
 * its type loads. There are four percentage keys and one seconds key. The rest come in
 * CALLER/CALLED pairs in three groups, METHOD, TRX and REQ, and each group has VAL, SUM and COUNT.
 * Text is fetched by passing this type and a key to LoadResString, the way MsrsTreeProps does with
 * its own keys. The static constructor makes the runtime, VCL and MsrInfo units initialize in
 * order, then calls the empty InitializeUnit.
 */
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using MsrInfo.Units;
using MsrsTreeProps.Units;
using Workarounds.Units;
using LraResult.Units;
using LraConstants.Units;
using Borland.Wrapper.TreeListWrapperLib.Units;
using J2EEMsrInfo.Units;
using J2EE_SR_MsrInfo.Units;
using MsrsTreeItemProps.Units;
namespace MsrsTreeItemPropsJ2EE_SR.Units
{
	public sealed class MsrsTreeItemPropsJ2EE_SR
	{
		/// <summary>
		/// Every key is the class name, a colon and the identifier. The identifier can be renamed
		/// with its users, but changing the string stops the key from matching its resource entry.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_CALLER = "MsrsTreeItemPropsJ2EE_SR:PCT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_CALLED = "MsrsTreeItemPropsJ2EE_SR:PCT_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_OF_TRANS = "MsrsTreeItemPropsJ2EE_SR:PCT_OF_TRANS";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string PCT_OF_ROOT_METHOD = "MsrsTreeItemPropsJ2EE_SR:PCT_OF_ROOT_METHOD";
		/// <summary>
		/// SECONDS_STR is the only key here without a CALLER/CALLED partner.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string SECONDS_STR = "MsrsTreeItemPropsJ2EE_SR:SECONDS_STR";
		/// <summary>
		/// From here on, each metric has two keys, for example METHOD_VAL_CALLER and
		/// METHOD_VAL_CALLED. They differ only in the CALLER or CALLED suffix.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_VAL_CALLER = "MsrsTreeItemPropsJ2EE_SR:METHOD_VAL_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_VAL_CALLED = "MsrsTreeItemPropsJ2EE_SR:METHOD_VAL_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_SUM_CALLER = "MsrsTreeItemPropsJ2EE_SR:METHOD_SUM_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_SUM_CALLED = "MsrsTreeItemPropsJ2EE_SR:METHOD_SUM_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_COUNT_CALLER = "MsrsTreeItemPropsJ2EE_SR:METHOD_COUNT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string METHOD_COUNT_CALLED = "MsrsTreeItemPropsJ2EE_SR:METHOD_COUNT_CALLED";
		/// <summary>
		/// The TRX group repeats the VAL, SUM, COUNT layout of the METHOD group.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_VAL_CALLER = "MsrsTreeItemPropsJ2EE_SR:TRX_VAL_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_VAL_CALLED = "MsrsTreeItemPropsJ2EE_SR:TRX_VAL_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_SUM_CALLER = "MsrsTreeItemPropsJ2EE_SR:TRX_SUM_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_SUM_CALLED = "MsrsTreeItemPropsJ2EE_SR:TRX_SUM_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_COUNT_CALLER = "MsrsTreeItemPropsJ2EE_SR:TRX_COUNT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string TRX_COUNT_CALLED = "MsrsTreeItemPropsJ2EE_SR:TRX_COUNT_CALLED";
		/// <summary>
		/// REQ is this unit's third group. The SARM unit has URL keys in the same position.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string REQ_VAL_CALLER = "MsrsTreeItemPropsJ2EE_SR:REQ_VAL_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string REQ_VAL_CALLED = "MsrsTreeItemPropsJ2EE_SR:REQ_VAL_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string REQ_SUM_CALLER = "MsrsTreeItemPropsJ2EE_SR:REQ_SUM_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string REQ_SUM_CALLED = "MsrsTreeItemPropsJ2EE_SR:REQ_SUM_CALLED";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string REQ_COUNT_CALLER = "MsrsTreeItemPropsJ2EE_SR:REQ_COUNT_CALLER";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string REQ_COUNT_CALLED = "MsrsTreeItemPropsJ2EE_SR:REQ_COUNT_CALLED";
		/// <summary>
		/// Runs once, before the class is first used. The dependency units below are initialized in
		/// the order listed.
		/// </summary>
		static MsrsTreeItemPropsJ2EE_SR()
		{
			// This class's constructor is already running on this thread, so this returns at once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemPropsJ2EE_SR).TypeHandle);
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
			// J2EEMsrInfo is initialized before J2EE_SR_MsrInfo, so static code in the second
			// already sees the first set up.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(J2EEMsrInfo.Units.J2EEMsrInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo).TypeHandle);
			// The body is empty, so this final call changes no state.
			InitializeUnit();
		}
		public static void InitializeUnit()
		{}
		/// <summary>
		/// Private holder whose only member is a static field typed TFrameMsrsTreeItemPropsJ2EE_SR.
		/// </summary>
		private static class UnitTypes
		{
			private static TFrameMsrsTreeItemPropsJ2EE_SR TFrameMsrsTreeItemPropsJ2EE_SR;
		}
	}
}
