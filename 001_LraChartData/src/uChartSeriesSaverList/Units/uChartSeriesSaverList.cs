/*
 * Makes fourteen chart classes findable by name through the VCL class registry when the series
 * saver list type is first used. The static constructor first initializes twelve dependencies,
 * which include every class whose types are registered: series, arrow, Gantt, bubble, shape and
 * tools. InitializeUnit then calls RegisterSeriesClasses, so registration always happens after
 * those classes are set up.
 */
using System.Runtime.CompilerServices;
using _Stitch = uChartStreamSaver.Units.uChartStreamSaver;
using _Forms = Borland.Vcl.Units.Forms;
using _Classes = Borland.Vcl.Units.Classes;
using _Dialogs = Borland.Vcl.Units.Dialogs;
using _Contnrs = Borland.Vcl.Units.Contnrs;
using _System = Borland.Delphi.Units.System;
using _Controls = Borland.Vcl.Units.Controls;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _TeEngine = TeEngine.Units.TeEngine;
using _Chart = Chart.Units.Chart;
using _Series = Series.Units.Series;
using _TeeProcs = TeeProcs.Units.TeeProcs;
using _TeeTools = TeeTools.Units.TeeTools;
using _ExtCtrls = Borland.Vcl.Units.ExtCtrls;
using _TeeShape = TeeShape.Units.TeeShape;
using _GanttCh = GanttCh.Units.GanttCh;
using _ArrowCha = ArrowCha.Units.ArrowCha;
using _BubbleCh = BubbleCh.Units.BubbleCh;
using _uChartSeriesSaver = uChartSeriesSaver.Units.uChartSeriesSaver;
using _uStreamReaderWriter = uStreamReaderWriter.Units.uStreamReaderWriter;

namespace uChartSeriesSaverList.Units
{
    public sealed class uChartSeriesSaverList
    {
        private static class UnitTypes
        {
            private static TChartSeriesStreamSaverList TChartSeriesStreamSaverList;
        }

        /// <summary>
        /// Runs _Series, _ArrowCha, _GanttCh, _BubbleCh, _TeeShape and _TeeTools before
        /// InitializeUnit, because RegisterSeriesClasses hands their types to _Classes. A new type
        /// registered below needs its class listed here too.
        /// </summary>
        static uChartSeriesSaverList()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeEngine).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartSeriesSaver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uStreamReaderWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Series).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_ArrowCha).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_GanttCh).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_BubbleCh).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeShape).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Registers nine classes from Series, then the arrow, Gantt and bubble series, the chart
        /// shape and the colour line tool, with _Classes.RegisterClasses, one call per type. A type
        /// left out here cannot be found by name through that registry. TColorLineTool is a tool,
        /// not a series, despite the method name.
        /// </summary>
        internal static void RegisterSeriesClasses()
        {
            _Classes.RegisterClasses(typeof(Series.TLineSeries));
            _Classes.RegisterClasses(typeof(Series.TBarSeries));
            _Classes.RegisterClasses(typeof(Series.THorizBarSeries));
            _Classes.RegisterClasses(typeof(Series.TAreaSeries));
            _Classes.RegisterClasses(typeof(Series.TPointSeries));
            _Classes.RegisterClasses(typeof(Series.TPieSeries));
            _Classes.RegisterClasses(typeof(Series.TFastLineSeries));
            _Classes.RegisterClasses(typeof(Series.THorizLineSeries));
            _Classes.RegisterClasses(typeof(Series.THorizAreaSeries));
            _Classes.RegisterClasses(typeof(ArrowCha.TArrowSeries));
            _Classes.RegisterClasses(typeof(GanttCh.TGanttSeries));
            _Classes.RegisterClasses(typeof(BubbleCh.TBubbleSeries));
            _Classes.RegisterClasses(typeof(TeeShape.TChartShape));
            _Classes.RegisterClasses(typeof(TeeTools.TColorLineTool));
        }

        /// <summary>
        /// Its only work is the class registration, and it runs from the static constructor once
        /// the dependencies are ready. Calling it again repeats every RegisterClasses call.
        /// </summary>
        public static void InitializeUnit()
        {
            RegisterSeriesClasses();
        }
    }
}
