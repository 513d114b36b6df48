namespace ChartSupplierInf.Units {
using Borland.Delphi;
using Borland.Delphi.Classes;
using LraChart.Units;
using Borland.Vcl.Controls;
using Borland.Vcl.Samples.Gauges;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.CustomCombo;
using Borland.Vcl.Db;
using filterdata.Units;
using Borland.Vcl.Dialogs;
using Borland.Vcl.ExtCtrls;
using FlowObservation.Units;
using Borland.Vcl.Menus;
using Borland.Vcl.Imaging.GIFImg;
using Borland.Vcl.Classes;
using FlowAnalysisInputs.Units;


/// <summary>
/// Unit holder for the chart-supplier interface; it keeps no state of its own.
/// </summary>
public sealed class ChartSupplierInf {
	static ChartSupplierInf() {
		Initialization();
	}

	class TypeReferences {
		IChartSupplier IChartSupplier;
	}
	/// <summary>
	/// Empty: nothing is built at load, unlike the observation unit, which creates a shared
	/// template tree in its Initialization.
	/// </summary>
	public static void Initialization() {
	}
}
} // End of ChartSupplierInf.Units namespace
