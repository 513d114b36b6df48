using System.Windows.Forms;

namespace LRView.Units
{
    using Borland.Delphi;
using Borland.Vcl;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LraChart.Units;
using LRTypes.Units;
using Borland.Delphi.Classes;
using Borland.Delphi.Forms;
using Borland.Delphi.Graphics;
using Borland.Vcl.MFC;
using Borland.Vcl.Classes;
using Borland.Delphi.SysUtils;
using Borland.Vcl.ComCtrls;
using Borland.Vcl.Controls;
using PCLoggerFactory.Units;
using LraConstants.Units;
using LraBaseForm.Units;
using Borland.Vcl.Graphics;

    public sealed class LRView
    {
/// <summary>
/// Empty static constructor. This type holds no static state to set up.
/// </summary>
static LRView()
        {
        }
        public static void xp()
        {
        }
    }
}
