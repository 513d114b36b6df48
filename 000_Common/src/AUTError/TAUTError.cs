namespace AUTError
{
    /// <summary>One error of the application under test (from the raw error data).</summary>
    [System.Serializable]
    public partial class TAUTError
    {
        public string ErrorCode = "";
        public string ErrorMessage = "";
        public string ActionName = "";
        public string GroupName = "";
        public string HostName = "";
        public string LineNumber = "";
        public string ScriptName = "";
        public string Transaction = "";
        public string VuserID = "";
        public int Count;
        public System.DateTime ScenarioElapsedTime;
        public string FormattedTime = "";
    }
}
