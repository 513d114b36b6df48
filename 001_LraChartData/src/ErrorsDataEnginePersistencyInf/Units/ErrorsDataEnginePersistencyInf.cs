namespace ErrorsDataEnginePersistencyInf
{
    /// <summary>Reads a saved errors-data supervisor back (the concrete class is named in ErrorsDataConfig.ini).</summary>
    public interface IErrorsDataPersistencyHelper
    {
        ErrorsDataSupervisorInf.TErrorsDataSupervisorAbstract DepersistSupervisor(string fileName);
    }
}

namespace ErrorsDataEnginePersistencyInf.Units
{
    [Borland.Delphi.TUnitName("ErrorsDataEnginePersistencyInf")]
    public sealed class ErrorsDataEnginePersistencyInf
    {
    }
}
