/*
 * Defines four byte constants, 0 to 3, that name fixed positions for an alert's time, UI context,
 * description and graph. The static constructor and xr have empty bodies.
 */
using System.Windows.Forms;

namespace DiagAlertsCalculator.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using DiagAlerts;
using LraResult.Units;
using LraConstants;
using DiagAlerts.Units;


using AlertsConstants.Units;

using Workarounds.Units;
using Lra_Functions.Units;
using LraTime.Units;
using LraConstants.Units;
using Borland.Delphi.Units;
using groupbydata.Units;
using Borland.Vcl.Units;

    public sealed class DiagAlertsCalculator
    {
        /// <summary>
        /// The values run 0 to 3 with no gaps or repeats, so they can index a four-slot container
        /// directly. Changing one can clash with another or leave a slot unused.
        /// </summary>
        public const byte ALERT_TIME_INDX = 0;
        public const byte ALERT_UI_CONTEXT_INDX = 1;
        public const byte ALERT_DSCRPT_INDX = 2;
        public const byte ALERT_GRAPH_INDX = 3;
static DiagAlertsCalculator()
        {
        }
        public static void xr()
        {
        }
    }
}
