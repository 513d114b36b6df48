/*
 * Prepares the units behind the loader thread type declared here, which touches INI settings, the
 * database and dimensions, the loader callbacks and manager, chart and summary data, XML
 * conversion and COM. The static constructor initializes each dependency in the order listed and
 * then calls the empty Initialize. Units that another listed unit already initialized return at
 * once, so each initializer still runs only once.
 */
using TDStBar.Units;
using AnalysisLoaderMgr.Units;
using LoaderCallBacksImpl.Units;
using LraBaseClasses.Units;
using Lra_Functions.Units;
using Workarounds.Units;
using LraSummaryData.Units;
using RecsToXMLConv.Units;
using LraChartFactory.Units;
using metadata_info.Units;
using LraChart.Units;
using UIGeneralClasses.Units;
using AssemblyInfoConstants.Units;
using GeneralClasses.Units;
using Borland.Vcl.Units;
using dimension.Units;
using database.Units;
using LRTypes.Units;
using LraConstants.Units;
using MyIniFiles.Units;
using DirsCollection.Units;
using LraResult.Units;
using Borland.Delphi.Units;

namespace LoaderThread.Units
{
    public sealed class LoaderThread
    {
        
        /// <summary>
        /// Empty; an outside call exists to trigger the static constructor below.
        /// </summary>
        public static void Initialize()
        {
        }
        
        private static class UnitTypes
        {
            /// <summary>
            /// Its enclosing class is private and holds no code, so this field stays at its default
            /// value.
            /// </summary>
            private static TLoaderThread TLoaderThread;
        }
        
        static LoaderThread()
        {
            // This class's initializer is already running on this thread, so this call returns at
            // once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoaderThread).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            // MyIniFiles runs well before the VCL IniFiles unit, which is initialized near the end
            // of the list.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDStBar.Units.TDStBar).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(database.Units.database).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DirsCollection.Units.DirsCollection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseClasses.Units.LraBaseClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LoaderCallBacksImpl.Units.LoaderCallBacksImpl).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AnalysisLoaderMgr.Units.AnalysisLoaderMgr).TypeHandle);
            // SyncObjs is initialized in the middle of the list, after AnalysisLoaderMgr and
            // before SysUtils.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SyncObjs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(UIGeneralClasses.Units.UIGeneralClasses).TypeHandle);
            // LraResult's own initializer also runs Variants, Dialogs, IniFiles and metadata_info.
            // Once it has finished, the later calls for those four units return without doing any
            // work.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult.Units.LraResult).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartFactory.Units.LraChartFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraSummaryData.Units.LraSummaryData).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(RecsToXMLConv.Units.RecsToXMLConv).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComObj).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ActiveX).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata_info.Units.metadata_info).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChart.Units.LraChart).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ComCtrls).TypeHandle);
            // Runs last, with every unit above initialized.
            Initialize();
        }
    }
}
