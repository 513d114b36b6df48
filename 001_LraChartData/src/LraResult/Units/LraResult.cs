/*
 * Declares the granularity table and its two byte constants, and initializes the large set of
 * units the result type depends on. Those units cover the database, metadata, filtering and
 * grouping, SLA and error-data interfaces, session and scenario documents, logging and alerts. The
 * static constructor fills the Granularities array before it initializes any dependency, then
 * calls them in order and ends with the empty Initialize. Because the array is set first, any
 * dependency that reads LraResult.Granularities while this chain is running on the same thread
 * sees the array and not null.
 */
using PCLoggerFactory.Units;
using DiagAlerts.Units;
using AlertsConstants.Units;
using ADOWorkarounds.Units;
using loader_metadata.Units;
using LRTypes.Units;
using LraBaseClasses.Units;
using LoaderCallBacksImpl.Units;
using LraChartFactory.Units;
using Workarounds.Units;
using LraSummaryData.Units;
using Lra_Functions.Units;
using metadata.Units;
using ScenarioDoc.Units;
using LraTime.Units;
using graphmetadatainfo.Units;
using build_num.Units;
using groupbydata.Units;
using UIGeneralClasses.Units;
using AssemblyInfoConstants.Units;
using GeneralClasses.Units;
using Borland.Vcl.Units;
using LraConstants.Units;
using filterdata.Units;
using MyIniFiles.Units;
using metadata_info.Units;
using database.Units;
using dimension.Units;
using SessionMgr.Units;
using LraDataBuilder.Units;
using DirsCollection.Units;
using LogUtils.Units;
using RecsToXMLConv.Units;
using FlowSettings.Units;
using SLASupervisorInf.Units;
using SLADataProviderInf.Units;
using SLAConfigWriterInf.Units;
using SLAEnginePersistencyInf.Units;
using SLASettings.Units;
using ErrorsDataSupervisorInf.Units;
using ErrorsDataEnginePersistencyInf.Units;
using Borland.Delphi.Units;
using System;

namespace LraResult.Units
{
    public sealed class LraResult
    {
        /// <summary>
        /// A byte const set to 9.
        /// </summary>
        public const byte NUM_GRANULARITIES = 9;
        /// <summary>
        /// A static readonly field, so only this class's static constructor assigns it. Its
        /// contents are set there, ahead of every dependency call.
        /// </summary>
        public static readonly float[] Granularities;
        /// <summary>
        /// A byte const set to 20.
        /// </summary>
        public const byte GRAN_DIVISOR = 20;
        
        /// <summary>
        /// Has no body. Calling it forces the static constructor, and with it the Granularities
        /// table and all listed dependencies, to be set up first.
        /// </summary>
        public static void Initialize()
        {
        }
        
        private static class UnitTypes
        {
            /// <summary>
            /// Sits in a private class with no code, so it is never assigned and keeps its default
            /// value.
            /// </summary>
            private static ELra_ResultError ELra_ResultError;
        }
        
        /// <summary>
        /// Because the class has an explicit static constructor, the runtime runs it before any
        /// static member is first accessed, and that includes reading Granularities.
        /// </summary>
        static LraResult()
        {
            // Names this class while its initializer is already running on this thread, so the
            // runtime returns at once and nothing is initialized twice.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraResult).TypeHandle);
            // Holds ten values in ascending order, from 0.01 up to 3600, so index 0 is the
            // smallest and index 9 the largest. This assignment comes before the dependency calls
            // below, so any of those initializers that reads the field back while this constructor
            // runs gets this array.
            Granularities = new float[] { 0.01f, 0.1f, 0.5f, 1f, 10f, 30f, 60f, 120f, 600f, 3600f };
            // From here on, each unit is initialized in the order listed; a unit that an earlier
            // unit's initializer already reached returns at once.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(database.Units.database).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata_info.Units.metadata_info).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(filterdata.Units.filterdata).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(graphmetadatainfo.Units.graphmetadatainfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(groupbydata.Units.groupbydata).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MyIniFiles.Units.MyIniFiles).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(dimension.Units.dimension).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LRTypes.Units.LRTypes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraConstants.Units.LraConstants).TypeHandle);
            // LraDataBuilder starts after the metadata, filter, grouping, dimension and constants
            // units above, so its initializer finds those ready.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraDataBuilder.Units.LraDataBuilder).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DirsCollection.Units.DirsCollection).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AlertsConstants.Units.AlertsConstants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Workarounds.Units.Workarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(GeneralClasses.Units.GeneralClasses).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Dialogs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PCLoggerFactory.Units.PCLoggerFactory).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FlowSettings.Units.FlowSettings).TypeHandle);
            // The SLA interface and settings units run together in one group, before ADODB.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLASupervisorInf.Units.SLASupervisorInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLADataProviderInf.Units.SLADataProviderInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLAConfigWriterInf.Units.SLAConfigWriterInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLAEnginePersistencyInf.Units.SLAEnginePersistencyInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SLASettings.Units.SLASettings).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.ADODB).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(loader_metadata.Units.loader_metadata).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ADOWorkarounds.Units.ADOWorkarounds).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Variants).TypeHandle);
            // The two error-data interfaces run after the ADO workarounds and Variants.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsDataSupervisorInf.Units.ErrorsDataSupervisorInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ErrorsDataEnginePersistencyInf.Units.ErrorsDataEnginePersistencyInf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Forms).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Lra_Functions.Units.Lra_Functions).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(metadata.Units.metadata).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraTime.Units.LraTime).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(build_num.Units.build_num).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SessionMgr.Units.SessionMgr).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ScenarioDoc.Units.ScenarioDoc).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LogUtils.Units.LogUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.IniFiles).TypeHandle);
            // DiagAlerts runs last of all the dependencies, after AlertsConstants, which started
            // much earlier.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DiagAlerts.Units.DiagAlerts).TypeHandle);
            // Reached only after every listed unit, and the Granularities array, are in place.
            Initialize();
        }
    }
}
