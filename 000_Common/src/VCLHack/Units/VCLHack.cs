namespace VCLHack.Units
{
    public sealed partial class VCLHack
    {
        /// <summary>The two strings are equal, ignoring case.</summary>
        public static bool IsStringsEqu(string S1, string S2)
        {
            return string.Compare(S1 ?? "", S2 ?? "", System.StringComparison.CurrentCultureIgnoreCase) == 0;
        }
    }
}
