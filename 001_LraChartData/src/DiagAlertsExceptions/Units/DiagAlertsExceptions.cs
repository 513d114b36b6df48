namespace DiagAlertsExceptions
{
    /// <summary>A search into a measurement data set started outside its values.</summary>
    public class TIndexOutOfBoundException : System.Exception
    {
        public TIndexOutOfBoundException() { }
        public TIndexOutOfBoundException(string Msg) : base(Msg) { }
    }
}

namespace DiagAlertsExceptions.Units
{
    [Borland.Delphi.TUnitName("DiagAlertsExceptions")]
    public sealed class DiagAlertsExceptions
    {
    }
}

namespace DiagAlertsExceptions
{
    /// <summary>The alert rules file can't be read (not well-formed XML).</summary>
    public class TInvalidAlertsConfigFileException : System.Exception
    {
        public TInvalidAlertsConfigFileException() { }
        public TInvalidAlertsConfigFileException(string Msg) : base(Msg) { }
        public TInvalidAlertsConfigFileException(string Msg, System.Exception Inner) : base(Msg, Inner) { }
    }
}
