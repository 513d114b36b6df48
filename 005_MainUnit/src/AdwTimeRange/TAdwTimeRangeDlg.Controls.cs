// The time offset dialog of the import source dialog (TSrcInputDlg): written from its callers, no
// file held it. The offset is kept in seconds; subtracting gives a negative value.
using Borland.Vcl;
namespace AdwTimeRange
{
   public partial class TAdwTimeRangeDlg
   {
      public TSpinEdit seHours = null;
      public TSpinEdit seMinutes = null;
      public TSpinEdit seSeconds = null;
      public TRadioButton rbAdd = null;
      public TRadioButton rbSub = null;
      public TButton btnOk = null;
      public TButton btnCancel = null;
      internal int m_StartTime;

      public TAdwTimeRangeDlg(System.ComponentModel.Component AOwner) : base(AOwner) { }
      public TAdwTimeRangeDlg(System.ComponentModel.Component AOwner, int Dummy, Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e) { }

      public void SetStartTime(int StartTime)
      {
         m_StartTime = StartTime;
      }

      public bool IsSub()
      {
         return rbSub.Checked;
      }

      public int GetTimeValue()
      {
         int Value = seHours.Value * 3600 + seMinutes.Value * 60 + seSeconds.Value;
         return IsSub() ? -Value : Value;
      }

      public string GetTimeValueAsString()
      {
         return Borland.Vcl.Units.SysUtils.IntToStr(System.Math.Abs(GetTimeValue()));
      }
   }
}
