namespace dimension
{
    /// <summary>What a load or an import tells about its events besides their values: the
    /// machines, the monitor type and the last event id.</summary>
    public partial class TLra_RCAddInfoRec
    {
        public string MachineName = "";
        public string MonitorType = "";
        public int iEndEventID;

        public void SetMachineName(string Value) { MachineName = Value; }
        public void SetMonitorType(string Value) { MonitorType = Value; }
        public void SetMonitorType(int Value) { MonitorType = Value.ToString(); }
        public void SetiEndEventID(int Value) { iEndEventID = Value; }
    }
}
