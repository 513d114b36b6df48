/*
 * Declares a sealed class with no fields; its static constructor and xu have empty bodies.
 */
using System.Windows.Forms;

namespace LraSummaryInf.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LraSummaryData.Units;

    public sealed class LraSummaryInf
    {
static LraSummaryInf()
        {
        }
        public static void xu()
        {
        }
    }
}
