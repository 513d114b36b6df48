/*
 * Orders the static initialization needed by the TChartObjectsSaver type. The static constructor
 * forces twelve classes through their static constructors: Borland's System and Classes, the chart
 * engine and series classes, the canvas class, the program's stream reader/writer, then chart
 * procedures, chart, tools, graphics, extra controls and controls. It finishes with the empty
 * InitializeUnit.
 */
using System.Runtime.CompilerServices;
using _Graphics = Borland.Vcl.Units.Graphics;
using _Dialogs = Borland.Vcl.Units.Dialogs;
using _Contnrs = Borland.Vcl.Units.Contnrs;
using _System = Borland.Delphi.Units.System;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _Classes = Borland.Vcl.Units.Classes;
using _Controls = Borland.Vcl.Units.Controls;
using _Forms = Borland.Vcl.Units.Forms;
using _TeEngine = TeEngine.Units.TeEngine;
using _Chart = Chart.Units.Chart;
using _Series = Series.Units.Series;
using _TeeProcs = TeeProcs.Units.TeeProcs;
using _TeeTools = TeeTools.Units.TeeTools;
using _ExtCtrls = Borland.Vcl.Units.ExtCtrls;
using _TeeShape = TeeShape.Units.TeeShape;
using _TeCanvas = TeCanvas.Units.TeCanvas;
using _uStreamReaderWriter = uStreamReaderWriter.Units.uStreamReaderWriter;
using _LraBaseForm = LraBaseForm.Units.LraBaseForm;           
using _LraConstants = LraConstants.Units.LraConstants;
using _LraHelpDefs = LraHelpDefs.Units.LraHelpDefs;
using _Lra_Functions = Lra_Functions.Units.Lra_Functions;

namespace uChartObjectsSaver.Units
{
    public sealed class uChartObjectsSaver
    {
        private static class UnitTypes
        {
            private static TChartObjectsSaver TChartObjectsSaver;
        }

        /// <summary>
        /// Each RunClassConstructor finishes one class's static constructor before moving on, so
        /// _uStreamReaderWriter is ready before the chart, tool and graphics classes. A class
        /// already initialized is not initialized again.
        /// </summary>
        static uChartObjectsSaver()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeEngine).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Series).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeCanvas).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uStreamReaderWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeProcs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Chart).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Controls).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Empty hook that runs after all twelve dependencies. Calling it directly runs its body
        /// again.
        /// </summary>
        public static void InitializeUnit()
        {
        }

    }
}
