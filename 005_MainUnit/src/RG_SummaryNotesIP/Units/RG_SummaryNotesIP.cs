/*
 * Declares an empty sealed class that has no members or state.
 */
using Borland.Vcl;


namespace RG_SummaryNotesIP.Units
{
    public sealed class RG_SummaryNotesIP
    {
    }
}
