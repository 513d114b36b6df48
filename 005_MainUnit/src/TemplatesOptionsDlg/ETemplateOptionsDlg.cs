namespace TemplatesOptionsDlg
{
    /// <summary>Exception of the analysis template dialog (written from its raisers in TTemplateOptionsDlg).</summary>
    [Borland.Delphi.TUnitName("TemplatesOptionsDlg")]
    public class ETemplateOptionsDlg : System.Exception
    {
        public ETemplateOptionsDlg() : base() { }
        public ETemplateOptionsDlg(string message) : base(message) { }
        public ETemplateOptionsDlg(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
