/*
 * Makes a fixed set of runtime, VCL and application types finish their static initialization
 * before Desc is used, then calls Initialize. All of this work is in the static constructor, which
 * the runtime runs once, on first access to a static member of Desc. The RunClassConstructor calls
 * run from top to bottom, and each one runs that type's static constructor unless it has already
 * run.
 */
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Desc.Units
{
	public sealed class Desc
	{
		static Desc()
		{
		// Running Desc's own class constructor from inside itself does not recurse. The runtime
		// sees that this type is already being initialized on the current thread and returns at
		// once.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Desc).TypeHandle);
		// If any listed constructor throws, the error surfaces as a TypeInitializationException.
		// Desc then fails to initialize, and every later access to Desc throws again.
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Graphics).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Dialogs).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRView.Units.LRView).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExtCtrls).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Grids).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlContainer).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControl).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummary.Units.LraSummary).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(NetControlWrapper).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Wrapper.PropertiesLib.Units.PropertiesPanel).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartData.Units.LraChartData).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowReportForm.Units.FlowReportForm).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MainUnitInf.Units.MainUnitInf).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionDocument.Units.SessionDocument).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowDocument.Units.FlowDocument).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLAResultsData.Units.SLAResultsData).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Clipbrd).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraReportViewFormObject.Units.LraReportViewFormObject).TypeHandle);
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DockContentWrapper.Units.DockContentWrapper).TypeHandle);
		// Runs only after all the calls above have returned, so Initialize can rely on every
		// listed type being set up.
		Initialize();
		}
		/// <summary>
		/// Initialize is public, so outside code can call it. The first such call triggers the
		/// static constructor, which runs Initialize once, and then the outside call runs it again.
		/// Any body added here must cope with running twice.
		/// </summary>
		public static void Initialize()
		{
		}

		/// <summary>
		/// Holds one private field of type Desc_Items and one of type TDescForm, each named after
		/// its type, which ties those types to this class.
		/// </summary>
		private sealed class UnitTypes
		{
			private Desc_Items Desc_Items;
			private TDescForm TDescForm;
		}
	}
}
