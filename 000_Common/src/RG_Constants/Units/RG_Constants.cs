namespace RG_Constants.Units
{
    /// <summary>The report generator's texts: resource strings, looked up by key ("RG_Constants:NAME").</summary>
    public sealed partial class RG_Constants
    {
        private static string Res(string Name)
        {
            return Borland.Delphi.Units.System.LoadResString(typeof(RG_Constants), "RG_Constants:" + Name);
        }

        public static string rgMsrCol { get { return Res("rgMsrCol"); } }
    }
}
