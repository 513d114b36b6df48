namespace ScenarioError
{
    /// <summary>One error message of the scenario (from the errors database).</summary>
    [System.Serializable]
    public partial class TScenarioError
    {
        public int ErrorCode;
        public string Message = "";
        public string Script = "";
        public string Action = "";
        public int LineNumber;
        public System.DateTime Time;
        public int Iteration;
        public string Vuser = "";
        public string Generator = "";
        public string FormattedTime = "";
    }
}
