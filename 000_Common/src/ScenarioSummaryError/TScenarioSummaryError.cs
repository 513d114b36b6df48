namespace ScenarioSummaryError
{
    /// <summary>The messages of one error code: its template, counts and (when fetched) the messages.</summary>
    [System.Serializable]
    public partial class TScenarioSummaryError
    {
        public int Type;
        public int ErrorCode;
        public string ErrorTemplate = "";
        public int TotalMessages;
        public string Area = "";
        public int CountOfVusers;
        public int CountOfScripts;
        public int CountOfGenerators;
        public int HelpType;
        public ScenarioErrors.TScenarioErrors ErrorsList = new ScenarioErrors.TScenarioErrors();

        /// <summary>The error type as text (its number).</summary>
        public string TypeName { get { return Type.ToString(); } }
    }
}
