// Stand-in for VCL's TSplitter (ExtCtrls): the event raised once the user has moved the splitter.
using System.Windows.Forms;

namespace Borland.Vcl
{
    public partial class TSplitter
    {
        TNotifyEvent FOnMoved;
        public TNotifyEvent OnMoved
        {
            get { return FOnMoved; }
            set { if (FOnMoved == null) ((Splitter)FControl).SplitterMoved += (s, e) => FOnMoved?.Invoke(this); FOnMoved = value; }
        }
    }
}
