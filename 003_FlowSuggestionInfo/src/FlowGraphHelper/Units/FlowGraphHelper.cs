namespace FlowGraphHelper.Units {
using Borland.Delphi;
using Borland.Delphi.Classes;
using LraChart.Units;
using TeeTools.Units;
using LRView.Units;
using Chart.Units;
using TeEngine.Units;
using LraChartForm.Units;
using TeeProcs.Units;
using Borland.Vcl;
using Borland.Vcl.Classes;
using Borland.Vcl.Graphics;
using Borland.Vcl.Controls;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.ExtCtrls;
using Series.Units;
using Borland.Vcl.ToolWin;
using LraResult.Units;


using Borland.Vcl.Db;
using Borland.Vcl.Menus;
using FlowSettings.Units;
using PCLoggerFactory.Units;
using FlowException.Units;
using LraConstants.Units;
using LraHelpDefs.Units;
using Borland.Vcl.Mask;
using Borland.Vcl.NetControl;
using Borland.Vcl.NetControlWrapper;
using TriStateTreeView.Controls;
using TreeListWrapperLib;
using DevExpress.XtraTreeList;
using Borland.Vcl.StdCtrls;
using DevExpress.XtraTreeListWrapper;
using DevExpress.Utils;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using DevExpress.XtraEditorsWrapper;
using WebBrowserWrapperLib.Controls;
using SHDocVw;
using mshtml;
using Borland.Wrapper;
using cxDBData.Units;
using DevExpress.XtraEditorsWrapper.Repository;
using Borland.Vcl.Samples.Spin;
using cxGridWrapperLib;
using cxGridWrapperLib.cxControls;
using cxGridWrapperLib.cxTL;
using cxGridWrapperLib.cxCustomData;
using FlowFactories.Units;
using FlowFormattingHelper.Units;
using SLARulesInf.Units;
using SLASupervisorInf.Units;
using MainUnitInf.Units;
using SLARules.Units;
using FlowConstants.Units;


/// <summary>
/// Unit holder for the graph helper. Despite its many dependencies on charts, grids, tree lists and
/// service-level rules, loading it sets up nothing itself.
/// </summary>
public sealed class FlowGraphHelper {
	/// <summary>
	/// Runs Initialization once, on first static access. Unlike the observation unit, no
	/// Finalization is passed on here, so nothing is released at shutdown.
	/// </summary>
	static FlowGraphHelper() {
		Initialization();
	}

	class TypeReferences {
		TFlowGraphHelper TFlowGraphHelper;
	}
	/// <summary>
	/// Empty: any shared state the helper needs is not created here.
	/// </summary>
	public static void Initialization() {
	}
}
} // End of FlowGraphHelper.Units namespace
