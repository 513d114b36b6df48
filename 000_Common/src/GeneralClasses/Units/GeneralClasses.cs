namespace GeneralClasses.Units
{
    public sealed partial class GeneralClasses
    {
        /// <summary>The named event ("AnalysisCollate") the collation check is signalled with.</summary>
        public static System.IntPtr hEvent = System.IntPtr.Zero;
    }
}
