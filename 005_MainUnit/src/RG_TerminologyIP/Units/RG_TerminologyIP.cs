/*
 * Declares an empty sealed class that has no members or state.
 */
using Borland.Delphi;
using Borland.Vcl;

namespace RG_TerminologyIP.Units
{
    public sealed class RG_TerminologyIP
    {
    }
}
