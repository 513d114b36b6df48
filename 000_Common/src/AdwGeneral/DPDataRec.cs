namespace AdwGeneral
{
    /// <summary>One measurement (data point) found in an imported file.</summary>
    public struct DPDataRec
    {
        public string Machine;
        public string MeName;
        public string DPType;
        public string DPName;
    }

    /// <summary>Column titles of one SiteScope monitor (SiteScopeInfo.ini section: GroupName, MonitorName, Msr0..Msr39).</summary>
    public struct TSSMonDataRec
    {
        public const int MAX_MSR = 40;
        public string sGroupName;
        public string sMonitorName;
        public string[] sMesuerments;

        public void __Initialize__()
        {
            sGroupName = "";
            sMonitorName = "";
            sMesuerments = new string[MAX_MSR];
            for (int i = 0; i < MAX_MSR; i++)
                sMesuerments[i] = "";
        }
    }

    /// <summary>A value cell of a SiteScope log line: the number it starts with and the text after it.</summary>
    public struct SiteScopeMsrRec
    {
        public string NumberStr;
        public string AddInfo;
        public bool bValid;
    }

    /// <summary>Column-to-data-point map of a custom format file.</summary>
    public struct ExtNumbersListRec
    {
        public const int MAX_NUMBERS = 1024;
        public int Count;
        public int[] Values;

        public void __Initialize__()
        {
            Count = 0;
            Values = new int[MAX_NUMBERS];
        }
    }

    /// <summary>One imported sample as the loader inserts it into the session database.</summary>
    public struct TExternalDataPointRec
    {
        public string MachineName;
        public string DpType;
        public string Name;
        public string Description;
        public double dValue;
        public int iTime;
        public int iStartTime;
    }
}
