using Borland.Vcl;

namespace TimeRangeFunction
{
    /// <summary>
    /// A from/to pair of time edits ("hhh:mm:ss", seconds from the scenario start) kept within
    /// the allowed range [Min, Max] and in order. The Do*EditExit checks take what the user typed:
    /// an empty string means it was accepted; else the edit is set back and the error is returned.
    /// </summary>
    public partial class TUITimeRange
    {
        private TCustomEdit FFromEdit, FToEdit;
        private double FMin, FMax, FFromTime, FToTime;

        public void Init(TCustomEdit FromEdit, TCustomEdit ToEdit, double Min, double Max, double Start, double End)
        {
            FFromEdit = FromEdit;
            FToEdit = ToEdit;
            Reset(Min, Max, Start, End);
        }

        public void Reset(double Min, double Max, double Start, double End)
        {
            FMin = Min;
            FMax = Max;
            FromTime = Start;
            ToTime = End;
        }

        public double FromTime
        {
            get { return FFromTime; }
            set { FFromTime = value; if (FFromEdit != null) FFromEdit.Text = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(value); }
        }

        public double ToTime
        {
            get { return FToTime; }
            set { FToTime = value; if (FToEdit != null) FToEdit.Text = Lra_Functions.Units.Lra_Functions.GetHHHTimeString(value); }
        }

        private static bool TryParse(TCustomEdit Edit, out double Seconds)
        {
            Seconds = 0;
            try
            {
                Seconds = LraTime.Units.LraTime.TimeStrToSeconds(Edit.Text);
                return true;
            }
            catch (System.FormatException)
            {
                return false;
            }
            catch (System.OverflowException)
            {
                return false;
            }
        }

        public string DoFromEditExit()
        {
            double V;
            if (!TryParse(FFromEdit, out V)) { FromTime = FFromTime; return LraConstants.Units.LraConstants.NOT_VALID_NUMBER; }
            if (V < FMin || V > FToTime) { FromTime = FFromTime; return LraConstants.Units.LraConstants.ANA_TIME_FARME_WRONG; }
            FromTime = V;
            return "";
        }

        public string DoToEditExit()
        {
            double V;
            if (!TryParse(FToEdit, out V)) { ToTime = FToTime; return LraConstants.Units.LraConstants.NOT_VALID_NUMBER; }
            if (V > FMax || V < FFromTime) { ToTime = FToTime; return LraConstants.Units.LraConstants.ANA_TIME_FARME_WRONG; }
            ToTime = V;
            return "";
        }

        /// <summary>Checks both edits as typed; empty when both are valid and in order (then they are taken).</summary>
        public string CheckFromTo()
        {
            double F, T;
            if (!TryParse(FFromEdit, out F) || !TryParse(FToEdit, out T)) return LraConstants.Units.LraConstants.NOT_VALID_NUMBER;
            if (F < FMin || T > FMax || F > T) return LraConstants.Units.LraConstants.ANA_TIME_FARME_WRONG;
            FromTime = F;
            ToTime = T;
            return "";
        }

        public void Free()
        {
            FFromEdit = null;
            FToEdit = null;
        }
    }
}
