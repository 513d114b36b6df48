/*
 * Publishes two constants: a limit of 40 fields per line and the label text "Result Name". Its
 * static constructor and xt are empty.
 */
using System.Windows.Forms;

namespace LraSummaryData.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LRTypes.Units;
using LraConstants.Units;

using UIGeneralClasses.Units;
using LraChart.Units;
using metadata.Units;

using LraBaseForm.Units;



    public sealed class LraSummaryData
    {
        /// <summary>
        /// This is typed as byte, so any new limit must stay within 0 to 255.
        /// </summary>
        public const byte MAX_NUMBER_FIEALDS_IN_LINE = 40;
        public const string RESULT_NAME_DIMENSION = "Result Name";
static LraSummaryData()
        {
        }
        public static void xt()
        {
        }
    }
}
