// Exceptions of the report generator (unit RG_Exception), written from their users (TMainForm's
// Word report: a cancel from the progress dialog, a document that could not be saved as asked).
namespace RG_Exception
{
    public enum TRG_SaveAsExceptionLevel { seError, seWarning }

    /// <summary>The user cancelled the report.</summary>
    public class ERG_Cancel : System.Exception
    {
        public ERG_Cancel() : base() { }
        public ERG_Cancel(string message) : base(message) { }
    }

    /// <summary>The document could not be saved under its name: Src is the file that was written
    /// instead; Level tells whether that is an error or a warning.</summary>
    public class ERG_SaveAs : System.Exception
    {
        public readonly TRG_SaveAsExceptionLevel Level;
        public readonly string Src;
        public ERG_SaveAs(string message, string Src, TRG_SaveAsExceptionLevel Level) : base(message)
        {
            this.Src = Src;
            this.Level = Level;
        }
    }
}
namespace RG_Exception.Units
{
    public sealed class RG_Exception
    {
    }
}
