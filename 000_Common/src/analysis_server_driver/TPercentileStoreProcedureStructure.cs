namespace analysis_server_driver
{
    /// <summary>A percentile graph: the value field, its result column, a divisor applied to
    /// the values, and the field counting the samples each row stands for.</summary>
    public struct TPercentileStoreProcedureStructure
    {
        public string ValueField;
        public string ResultSetColumnName;
        public string DivideInQuery;
        public string CountField;
    }
}
