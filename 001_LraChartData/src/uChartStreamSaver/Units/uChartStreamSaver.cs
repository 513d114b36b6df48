/*
 * Holds the shared settings and version numbers used by the chart stream saver types, and fixes
 * their static initialization order. The static constructor forces nineteen classes through their
 * static constructors, among them the series, series-list, tools and objects saver classes, and
 * then calls the empty InitializeUnit. uChartSeriesSaver and uChartToolsSaver each ask for this
 * class in their own static constructors. A static constructor already in progress on the same
 * thread is not re-entered, so those cycles stop. SaveSeriesClearStep and the two flags are public
 * static fields shared by every user in the process. CheckSaveSeriesClearStep keeps the step at 10
 * or more.
 */
using System.Runtime.CompilerServices;
using _Dialogs = Borland.Vcl.Units.Dialogs;
using _Contnrs = Borland.Vcl.Units.Contnrs;
using _System = Borland.Delphi.Units.System;
using _Windows = Borland.Vcl.Units.Windows;
using _SysUtils = Borland.Vcl.Units.SysUtils;
using _Classes = Borland.Vcl.Units.Classes;
using _Controls = Borland.Vcl.Units.Controls;
using _Chart = Chart.Units.Chart;
using _TeEngine = TeEngine.Units.TeEngine;
using _TeeProcs = TeeProcs.Units.TeeProcs;
using _Series = Series.Units.Series;
using _TeeTools = TeeTools.Units.TeeTools;
using _Graphics = Borland.Vcl.Units.Graphics;
using _TeeShape = TeeShape.Units.TeeShape;
using _TeCanvas = TeCanvas.Units.TeCanvas;
using _ExtCtrls = Borland.Vcl.Units.ExtCtrls;
using _TeeStore = TeeStore.Units.TeeStore;
using _uChartSeriesSaver = uChartSeriesSaver.Units.uChartSeriesSaver;
using _uChartSeriesSaverList = uChartSeriesSaverList.Units.uChartSeriesSaverList;
using _TeePageNumTool = TeePageNumTool.Units.TeePageNumTool;
using _uChartToolsSaver = uChartToolsSaver.Units.uChartToolsSaver;
using _uChartObjectsSaver = uChartObjectsSaver.Units.uChartObjectsSaver;
using _uStreamReaderWriter = uStreamReaderWriter.Units.uStreamReaderWriter;
using _LogUtils = LogUtils.Units.LogUtils;

namespace uChartStreamSaver.Units
{
    public sealed class uChartStreamSaver
    {
        private static class UnitTypes
        {
            private static EChartStreamSaver EChartStreamSaver;
            private static TChartStreamSaver TChartStreamSaver;
        }

        /// <summary>
        /// Byte-sized version values 1 to 4. As const fields they are copied into any compiled code
        /// that uses them, so changing one needs that code rebuilt.
        /// </summary>
        public const byte TCHARTSTREAMSAVER_VERSION_1 = 1;
        public const byte TCHARTSTREAMSAVER_VERSION_2 = 2;
        public const byte TCHARTSTREAMSAVER_VERSION_3 = 3;
        public const byte TCHARTSTREAMSAVER_VERSION_4 = 4;
        /// <summary>
        /// Shared, writable setting; its start value of 1000 passes the floor that
        /// CheckSaveSeriesClearStep enforces.
        /// </summary>
        public static int SaveSeriesClearStep = 1000;
        public static bool CanSeriesClearStep = false;
        public static bool CanSeriesClearAfter = false;
        /// <summary>
        /// Runs once, on first use. _uChartSeriesSaverList is initialized here, and its
        /// InitializeUnit performs the series class registration, so that registration is done
        /// before this class's InitializeUnit.
        /// </summary>
        static uChartStreamSaver()
        {
            RuntimeHelpers.RunClassConstructor(typeof(_System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Chart).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeEngine).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeProcs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeCanvas).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Series).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uStreamReaderWriter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeStore).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeeTools).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_TeePageNumTool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartSeriesSaver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartSeriesSaverList).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartToolsSaver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_uChartObjectsSaver).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(_LogUtils).TypeHandle);
            InitializeUnit();
        }

        /// <summary>
        /// Raises any value below 10 to 10 and leaves larger ones alone, with no upper limit. For
        /// example, 0 or -5 becomes 10, while 10 and 1000 stay as they are. It changes the shared
        /// static field, so the change is seen by every user.
        /// </summary>
        internal static void CheckSaveSeriesClearStep()
        {
            if (SaveSeriesClearStep < 10)
            {
                SaveSeriesClearStep = 10;
            }
        }

        /// <summary>
        /// Empty hook called after all nineteen dependencies are initialized.
        /// </summary>
        public static void InitializeUnit()
        {
        }
    }
}
