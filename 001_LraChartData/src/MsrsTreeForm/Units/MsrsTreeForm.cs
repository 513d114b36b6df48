/*
 * Declares the resource keys, one message constant and one global flag of the MsrsTreeForm unit,
 * and sets the unit up when the type loads. The static constructor first sets
 * GMsrsTreeShowRangeMoved. It then makes the class constructors of the Delphi runtime, the VCL
 * units and the related project units run one after another in a fixed order. Last, it calls
 * InitializeUnit, which is empty. No text is stored here: each TResourceKeyStringAttribute
 * constant is only a key, and LoadResString looks that key up at run time.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Drawing;
using Borland.Delphi.Units;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using LRTypes.Units;
using MsrInfo.Units;
using MsrsTreeProps.Units;
using LraBaseForm.Units;
using MsrsTreeFrame.Units;
using Workarounds.Units;
using LraConstants.Units;
using Borland.Wrapper.TreeListWrapperLib.Units;
using Borland.Wrapper.SQLSynEditWrapperLib.Units;
using FormFloat.Units;
using J2EEMsrInfo.Units;
using SessionMgr.Units;
using LraResult.Units;
using J2EE_SR_MsrInfo.Units;
using MsrsTreeItemProps.Units;
namespace MsrsTreeForm.Units
{
	public sealed class MsrsTreeForm
	{
		/// <summary>
		/// Each key has the form unit name, colon, identifier. A lookup passes the owning type and
		/// the key, for example LoadResString(typeof(MsrsTreeForm), RFC_NAME). The key text is what
		/// gets matched, so editing the string stops the lookup from finding its entry, even though
		/// the code still compiles.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string RFC_NAME = "MsrsTreeForm:RFC_NAME";
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string SQL_QUERY = "MsrsTreeForm:SQL_QUERY";
		/// <summary>
		/// This is a C# const, so each assembly that uses it compiles in the value 1025. If the
		/// value changes, those assemblies must be rebuilt to see the new number.
		/// </summary>
		public const System.UInt16 MSG_SHOW_MSG_AFTER_SHOW = 1025;
		/// <summary>
		/// This flag is process-wide and is read or written directly, with no locking. It is true
		/// from type initialization until some code sets it to false.
		/// </summary>
		public static bool GMsrsTreeShowRangeMoved;
		/// <summary>
		/// This has the same identifier as MsrsTreeProps.VALS_TREE_INFO_CAPTION. Its key has a
		/// different unit prefix, so the two resolve to separate resource entries.
		/// </summary>
		[Borland.Delphi.TResourceKeyStringAttribute]
		public const string VALS_TREE_INFO_CAPTION = "MsrsTreeForm:VALS_TREE_INFO_CAPTION";
		/// <summary>
		/// The runtime runs this once, before the class is first used. Each RunClassConstructor
		/// call runs that type's static constructor only if it has not run yet, and otherwise
		/// returns. The listed units are therefore initialized in exactly this order.
		/// </summary>
		static MsrsTreeForm()
		{
			// This class's own constructor is already running on this thread, so the runtime
			// returns at once instead of entering it again.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeForm).TypeHandle);
			// The flag is set before any dependent unit is initialized, so static code run by the
			// calls below already sees true.
			GMsrsTreeShowRangeMoved = true;
			// The Delphi runtime unit comes first, then the VCL units that build on it.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Messages).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Controls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
			// Project units such as MsrsTreeFrame are mixed in with the VCL units. A unit whose
			// static setup reads another unit's state must appear later in this list than that
			// unit.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeFrame.Units.MsrsTreeFrame).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ExtCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.StdCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Menus).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActnList).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Buttons).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FormFloat.Units.FormFloat).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeItemProps.Units.MsrsTreeItemProps).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrsTreeProps.Units.MsrsTreeProps).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.SQLSynEditWrapperLib.Units.SQLSynEditWrapper).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MsrInfo.Units.MsrInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(J2EEMsrInfo.Units.J2EEMsrInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(J2EE_SR_MsrInfo.Units.J2EE_SR_MsrInfo).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ToolWin).TypeHandle);
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.NetControlContainer).TypeHandle);
			// This runs after every listed dependency has been initialized. Its body is empty, so
			// it changes no state.
			InitializeUnit();
		}
		public static void InitializeUnit()
		{}
		/// <summary>
		/// Private holder whose only member is a static field typed TMsrsTreeFrm. Because the class
		/// is private, only this class can reach that field.
		/// </summary>
		private static class UnitTypes
		{
			private static TMsrsTreeFrm TMsrsTreeFrm;
		}
	}
}
