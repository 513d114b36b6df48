namespace AUTSummaryError
{
    /// <summary>The errors of one error code of the application under test.</summary>
    [System.Serializable]
    public partial class TAUTSummaryError
    {
        public string ErrorCode = "";
        public string ErrorTemplate = "";
        public string TypeName = "";
        public int TotalMessages;
        public AUTErrors.TAUTErrors ErrorsList = new AUTErrors.TAUTErrors();
    }
}
