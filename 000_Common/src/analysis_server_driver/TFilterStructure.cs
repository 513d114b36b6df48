namespace analysis_server_driver
{
    /// <summary>A condition of the query on one dimension.</summary>
    public struct TFilterStructure
    {
        public string Dimension;
        public string Statement;
    }
}
