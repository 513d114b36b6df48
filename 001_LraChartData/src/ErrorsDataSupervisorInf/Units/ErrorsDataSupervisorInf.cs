namespace ErrorsDataSupervisorInf
{
    /// <summary>
    /// The errors-data engine of one result (the errors and alerts of the summary): its data
    /// provider, tracking period and filter are set, then it reads its data. The concrete class is
    /// named in ErrorsDataConfig.ini (dat) and saved with the session.
    /// </summary>
    [System.Serializable]
    public abstract class TErrorsDataSupervisorAbstract
    {
        public abstract void SetDataProvider(SLADataProviderInf.ISLADataProvider dataProvider);
        public abstract void ClearErrorsSupervisorData();
        public abstract void SetTrackingPeriod(int trackingPeriodInSec);
        public abstract void SetFilter(object filterObj);
        public abstract void SetErrorsData();
        public abstract void SetAlertsData();
        public abstract void ReadFromFile(string fileName);
    }
}

namespace ErrorsDataSupervisorInf.Units
{
    [Borland.Delphi.TUnitName("ErrorsDataSupervisorInf")]
    public sealed class ErrorsDataSupervisorInf
    {
    }
}
