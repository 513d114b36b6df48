/*
 * Declares three resource key strings and, in the static constructor, makes runtime, VCL and
 * application types finish static initialization in the listed order before calling Initialize.
 * The constructor runs once, on first access to a static member other than a constant. Const
 * values are copied into the code that reads them, so reading them does not touch the class.
 */
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace OverlayDialog.Units
{
	public sealed class OverlayDialog
	{
		/// <summary>
		/// Each key is the class name, a colon and the constant name; for example, OverlayInfo
		/// holds "OverlayDialog:OverlayInfo". Renaming a constant without changing its string
		/// breaks that pattern.
		/// </summary>
		[TResourceKeyString()]
public const string OverlayInfo = "OverlayDialog:OverlayInfo";
		[TResourceKeyString()]
public const string TileInfo = "OverlayDialog:TileInfo";
		[TResourceKeyString()]
public const string CorrelateInfo = "OverlayDialog:CorrelateInfo";
		static OverlayDialog()
		{
		// Returns immediately, since this type's initialization is already under way on the
		// current thread.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(OverlayDialog).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Buttons).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraHelpDefs.Units.LraHelpDefs).TypeHandle);
		// Runs after every listed constructor has returned. A direct outside call to the public
		// Initialize triggers this constructor first, so the body runs twice on that first call.
		Initialize();
		}
		public static void Initialize()
		{
		}

		/// <summary>
		/// Holds one private field of type TOverlayDlg, named after its type, which ties that type
		/// to this class.
		/// </summary>
		private sealed class UnitTypes
		{
			private TOverlayDlg TOverlayDlg;
		}
	}
}
