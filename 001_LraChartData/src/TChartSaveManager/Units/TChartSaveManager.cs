/*
 * Prepares the static dependencies of the TTChartSaveManager type. The static constructor runs
 * eighteen class constructors in order: Borland system and VCL classes, the chart engine, series,
 * Gantt, tool, shape and storage classes, the logger factory, the program's constants and helpers,
 * its ini-file wrapper, logging utilities and chart stream saver, and the Borland ini-file class
 * last. It then calls the empty InitializeUnit.
 */
using System.Runtime.CompilerServices;
using _Classes = Borland.Vcl.Units.Classes;
using _System = Borland.Delphi.Units.System;
using _Controls = Borland.Vcl.Units.Controls;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _TeEngine = TeEngine.Units.TeEngine;
using _Chart = Chart.Units.Chart;
using _Series = Series.Units.Series;
using _TeeTools = TeeTools.Units.TeeTools;
using _TeeShape = TeeShape.Units.TeeShape;
using _GanttCh = GanttCh.Units.GanttCh;
using _TeeStore = TeeStore.Units.TeeStore;
using _PCLoggerFactory = PCLoggerFactory.Units.PCLoggerFactory;
using _LogUtils = LogUtils.Units.LogUtils;
using _LraConstants = LraConstants.Units.LraConstants;
using _Lra_Functions = Lra_Functions.Units.Lra_Functions;
using _MyIniFiles = MyIniFiles.Units.MyIniFiles;
using _uChartStreamSaver = uChartStreamSaver.Units.uChartStreamSaver;
using _IniFiles = Borland.Vcl.Units.IniFiles;

namespace TChartSaveManager.Units
{
    public sealed partial class TChartSaveManager
    {
        private static class UnitTypes
        {
            private static TTChartSaveManager TTChartSaveManager;
        }

        /// <summary>
        /// Runs once, on first use of TChartSaveManager. The order of these calls is the order in
        /// which the dependencies finish their static setup. _TeEngine is run after _Chart, _Series
        /// and the other chart classes, so any of those that reach into _TeEngine while they
        /// initialize trigger its static constructor themselves at that point.
        /// </summary>
        static TChartSaveManager()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Chart).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Series).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_GanttCh).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeShape).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeStore).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeEngine).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_PCLoggerFactory).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LraConstants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Lra_Functions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_MyIniFiles).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LogUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartStreamSaver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_IniFiles).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Empty hook called after all eighteen dependencies are initialized; anything added here
        /// may rely on them.
        /// </summary>
        public static void InitializeUnit()
        {
        }

    }
}
