/*
 * Declares an empty sealed class in namespace DisplayOptionsDlg.Units, under alias directives that
 * bind short unit names such as Chart, LraChart, TeeMyPenDlg and the VCL units to their full
 * namespaces.
 */
using System.Drawing;
using Borland.Vcl;
using TeeProcs.Units;
using Borland.Vcl.Units;
using System.Windows.Forms;
using Borland.Delphi.Units;
using Borland.Delphi;
using TeeMyPenDlg.Units;


namespace DisplayOptionsDlg.Units
{
	using Buttons = Borland.Vcl.Units.Buttons;
	using Chart = Chart.Units.Chart;
	using Classes = Borland.Vcl.Units.Classes;
	using Controls = Borland.Vcl.Units.Controls;
	using DisplayValuesForm = DisplayValuesForm.Units.DisplayValuesForm;
	using Dialogs = Borland.Vcl.Units.Dialogs;
	using ExtCtrls = Borland.Vcl.Units.ExtCtrls;
	using Forms = Borland.Vcl.Units.Forms;
	using GeneralClasses = GeneralClasses.Units.GeneralClasses;
	using Graphics = Borland.Vcl.Units.Graphics;
	using LraBaseForm = LraBaseForm.Units.LraBaseForm;
	using LraChart = LraChart.Units.LraChart;
	using LraChartData = LraChartData.Units.LraChartData;
	using LraChartForm = LraChartForm.Units.LraChartForm;
	using LraConstants = LraConstants.Units.LraConstants;
	using LRTypes = LRTypes.Units.LRTypes;
	using LRView = LRView.Units.LRView;
	using LraResult = LraResult.Units.LraResult;
	using MainUnitInf = MainUnitInf.Units.MainUnitInf;
	using Messages = Borland.Vcl.Units.Messages;
	using ActnList = Borland.Vcl.Units.ActnList;
	using ComCtrls = Borland.Vcl.Units.ComCtrls;
	using StdCtrls = Borland.Vcl.Units.StdCtrls;
	using SysUtils = Borland.Vcl.Units.SysUtils;
	using System = Borland.Delphi.Units.System;
	using TeCanvas = TeCanvas.Units.TeCanvas;
	using TeeMyPenDlg = TeeMyPenDlg.Units.TeeMyPenDlg;
	using TeeProcs = TeeProcs.Units.TeeProcs;
	using TeEngine = TeEngine.Units.TeEngine;
	using TeeTools = TeeTools.Units.TeeTools;
	using Windows = Borland.Vcl.Units.Windows;
	
	/// <summary>
	/// The class is sealed and has no members, so it holds no state and has nothing to call or
	/// instantiate. Changes to it do not affect the alias directives above, which only shape how
	/// names resolve inside this namespace block.
	/// </summary>
	public sealed class DisplayOptionsDlg
	{
	}
}
