/*
 * Declares a sealed class with no state; its static constructor and xp contain no statements at
 * all.
 */
using System.Windows.Forms;

namespace LRView.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LraChart.Units;
using LRTypes.Units;
using PCLoggerFactory.Units;
using LraConstants.Units;
using LraBaseForm.Units;

    public sealed class LRView
    {
static LRView()
        {
        }
        public static void xp()
        {
        }
    }
}
