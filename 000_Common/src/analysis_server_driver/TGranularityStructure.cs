namespace analysis_server_driver
{
    /// <summary>A continuous axis of the query grouped in steps of Scale (seconds for time).</summary>
    public struct TGranularityStructure
    {
        public string Dimension;
        public string Scale;
        public string ResultSetColumnName;
    }
}
