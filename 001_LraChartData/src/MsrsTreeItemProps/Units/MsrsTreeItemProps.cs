/*
 * Sets up the MsrsTreeItemProps unit when its type loads. The static constructor makes the Delphi
 * runtime and the VCL units run their class constructors in a fixed order. It then runs MsrInfo
 * and the three item-properties units for J2EE, J2EE_SR and SARM. Last, it calls the empty
 * InitializeUnit.
 */
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using MsrInfo.Units;
using MsrsTreeProps.Units;
using LraConstants.Units;
using LRTypes.Units;
using LraBaseForm.Units;
using Workarounds.Units;
namespace MsrsTreeItemProps.Units
{
	public sealed class MsrsTreeItemProps
	{
		static MsrsTreeItemProps()
		{
			// The constructor is already running, so this self-call returns at once.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemProps).TypeHandle);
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
			// The J2EE, J2EE_SR and SARM item-properties units are initialized here, after
			// MsrInfo. Any static setup in those three units has therefore run before this class
			// is usable.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemPropsJ2EE.Units.MsrsTreeItemPropsJ2EE).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemPropsJ2EE_SR.Units.MsrsTreeItemPropsJ2EE_SR).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemPropsSARM.Units.MsrsTreeItemPropsSARM).TypeHandle);
			// The body is empty, so this final call changes no state.
			InitializeUnit();
		}
		public static void InitializeUnit()
		{}
		/// <summary>
		/// Private holder whose only member is a static field typed TFrameMsrsTreeItemProps.
		/// </summary>
		private static class UnitTypes
		{
			private static TFrameMsrsTreeItemProps TFrameMsrsTreeItemProps;
		}
	}
}
