/*
 * Declares a sealed class with no fields; its static constructor and xv have empty bodies.
 */
using System.Windows.Forms;

namespace FrameMsrNameProps.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;

using LraSeries.Units;

    public sealed class FrameMsrNameProps
    {
static FrameMsrNameProps()
        {
        }
        public static void xv()
        {
        }
    }
}
