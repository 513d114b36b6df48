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
    /// <summary>
    /// Unit wrapper for the saver list. At start-up it registers the chart classes so the class
    /// registry can find them by name.
    /// </summary>
    public sealed class uChartSeriesSaverList
    {
        private static class UnitTypes
        {
            private static TChartSeriesStreamSaverList TChartSeriesStreamSaverList;
        }

        /// <summary>
        /// Every unit that defines a registered class is started here before InitializeUnit runs
        /// the registration.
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
        /// Registers the line, bar, area, point, pie, fast-line, arrow, Gantt, bubble and shape
        /// series types, plus the colour-line tool. Streams that name a class not on this list
        /// cannot be read back through the registry.
        /// </summary>
        internal static void RegisterSeriesClasses()
        {
            _Classes.RegisterClass(Series.TLineSeries.__ndfb1072fa2fd437686d75a17.Instance);
            _Classes.RegisterClass(Series.TBarSeries.__ne8f550c14513d257ab6afa3e.Instance);
            _Classes.RegisterClass(Series.THorizBarSeries.__n4e73517d2cf06058fce90fea.Instance);
            _Classes.RegisterClass(Series.TAreaSeries.__nf155177d69e88f2a8c347533.Instance);
            _Classes.RegisterClass(Series.TPointSeries.__n5f0b34e94db629e874a06be9.Instance);
            _Classes.RegisterClass(Series.TPieSeries.__nb064e506c2619616907155ed.Instance);
            _Classes.RegisterClass(Series.TFastLineSeries.__na3b86b78cefc219027cd37c0.Instance);
            _Classes.RegisterClass(Series.THorizLineSeries.__n72cf77947b5ee7251662fc7e.Instance);
            _Classes.RegisterClass(Series.THorizAreaSeries.__n84880dba66aa193513a97ebe.Instance);
            _Classes.RegisterClass(ArrowCha.TArrowSeries.__n2b761bb94212cb5b67f5cebb.Instance);
            _Classes.RegisterClass(GanttCh.TGanttSeries.__n3bbfb28aba96b3975fba9e12.Instance);
            _Classes.RegisterClass(BubbleCh.TBubbleSeries.__n16525fb200e77ce55fa33145.Instance);
            _Classes.RegisterClass(TeeShape.TChartShape.__ndbe9e7f99a28b4dce00fed41.Instance);
            _Classes.RegisterClass(TeeTools.TColorLineTool.__nd486f6f29ec837ef35e234ce.Instance);
        }

        /// <summary>
        /// Runs only once, from the static constructor, so the registration happens exactly once
        /// per process.
        /// </summary>
        public static void InitializeUnit()
        {
            RegisterSeriesClasses();
        }
    }
}
