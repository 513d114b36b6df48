using System;

namespace ErrorsDataSupervisor
{
    /// <summary>
    /// Replaces the errors-data engine named in ErrorsDataConfig.ini (dat), the maker's library
    /// that can't be had; written from its callers (TLra_Result, TLra_SummaryData). It keeps the
    /// data provider, tracking period and filter it is given; SetErrorsData and SetAlertsData take
    /// the time frame the filter leaves from the provider. Its filter is kept in a .def beside
    /// the saved file, as the SLA supervisor keeps its own.
    /// </summary>
    [Borland.Delphi.TUnitName("ErrorsDataSupervisor")]
    [Serializable]
    public class TErrorsDataSupervisor : ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract
    {
        [NonSerialized]
        private SLADataProviderInf.ISLADataProvider m_DataProvider;
        [NonSerialized]
        private filterdata.TLra_FilterData m_FilterObj;
        private int m_TrackingPeriodInSec;
        private int m_StartTime = 0, m_EndTime = -1;
        private bool m_ErrorsSet, m_AlertsSet;

        public override void SetDataProvider(SLADataProviderInf.ISLADataProvider dataProvider)
        {
            m_DataProvider = dataProvider;
        }

        public override void ClearErrorsSupervisorData()
        {
            m_ErrorsSet = false;
            m_AlertsSet = false;
            m_StartTime = 0;
            m_EndTime = -1;
        }

        public override void SetTrackingPeriod(int trackingPeriodInSec)
        {
            m_TrackingPeriodInSec = trackingPeriodInSec;
        }

        public override void SetFilter(object filterObj)
        {
            m_FilterObj = filterObj as filterdata.TLra_FilterData;
        }

        private void SetTimeFrame()
        {
            if (m_DataProvider != null) m_DataProvider.GetTimeBounderies(m_FilterObj, ref m_StartTime, ref m_EndTime);
        }

        public override void SetErrorsData()
        {
            SetTimeFrame();
            m_ErrorsSet = true;
        }

        public override void SetAlertsData()
        {
            SetTimeFrame();
            m_AlertsSet = true;
        }

        public override void ReadFromFile(string fileName)
        {
            MyIniFiles.TMyMemIniFile iniFile = new MyIniFiles.TMyMemIniFile(System.IO.Path.ChangeExtension(fileName, ".def"), false);
            m_FilterObj = new filterdata.TLra_FilterData();
            m_FilterObj.ReadFromFile(iniFile, iniFile.ReadInteger("ErrorsSupervisor_BasicInfo", "NumFilters", 0), "AdditionalFilter", "DimensionFunctions");
        }
    }

    /// <summary>Gives the supervisor of a saved file (ErrorsDataConfig.ini names it); the caller
    /// then reads the file into it.</summary>
    public class TErrorsDataPersistencyHelper : ErrorsDataEnginePersistencyInf.IErrorsDataPersistencyHelper
    {
        public ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract DepersistSupervisor(string fileName)
        {
            return new TErrorsDataSupervisor();
        }
    }
}
