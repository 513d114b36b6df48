namespace analysis_server_driver
{
    /// <summary>A group-by column of the query.</summary>
    public struct TGroupByStructure
    {
        public string Dimension;
        public string Statement;
        public string ResultSetColumnName;
    }
}
