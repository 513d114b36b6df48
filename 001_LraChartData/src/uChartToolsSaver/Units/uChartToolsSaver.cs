/*
 * Initializes the static dependencies of the tool handler types named in UnitTypes, which cover
 * the annotation, page number, draw line and colour line tools plus a handler list. The static
 * constructor runs eleven class constructors in order, ending with the objects saver and
 * uChartStreamSaver, and then calls the empty InitializeUnit. uChartStreamSaver's own static
 * constructor asks for this class in turn. A static constructor already in progress on the same
 * thread is not re-entered, so that cycle stops.
 */
using System.Runtime.CompilerServices;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _Contnrs = Borland.Vcl.Units.Contnrs;
using _System = Borland.Delphi.Units.System;
using _TeEngine = TeEngine.Units.TeEngine;
using _Chart = Chart.Units.Chart;
using _TeeProcs = TeeProcs.Units.TeeProcs;
using _TeeTools = TeeTools.Units.TeeTools;
using _Classes = Borland.Vcl.Units.Classes;
using _Controls = Borland.Vcl.Units.Controls;
using _TeCanvas = TeCanvas.Units.TeCanvas;
using _ExtCtrls = Borland.Vcl.Units.ExtCtrls;
using _TeePageNumTool = TeePageNumTool.Units.TeePageNumTool;
using _uChartObjectsSaver = uChartObjectsSaver.Units.uChartObjectsSaver;
using _uStreamReaderWriter = uStreamReaderWriter.Units.uStreamReaderWriter;
using _uChartStreamSaver = uChartStreamSaver.Units.uChartStreamSaver;

namespace uChartToolsSaver.Units
{
    public sealed class uChartToolsSaver
    {
        private static class UnitTypes
        {
            private static TChartToolsHandler TChartToolsHandler;
            private static TAnnotationToolHandler TAnnotationToolHandler;
            private static TPageNumToolHandler TPageNumToolHandler;
            private static TDrawLineToolHandler TDrawLineToolHandler;
            private static TColorLineToolHandler TColorLineToolHandler;
            private static TChartToolsHandlerList TChartToolsHandlerList;
        }

        /// <summary>
        /// The order of these calls decides which dependency completes its static setup first. The
        /// program's stream reader/writer comes ahead of the controls, chart procedures and page
        /// number tool, and the two saver classes come last.
        /// </summary>
        static uChartToolsSaver()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeEngine).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Chart).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uStreamReaderWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeProcs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeePageNumTool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartObjectsSaver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartStreamSaver).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Empty hook called after the eleven dependencies are initialized.
        /// </summary>
        public static void InitializeUnit()
        {
        }

    }
}
