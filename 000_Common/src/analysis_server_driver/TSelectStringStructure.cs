/*
 * Holds one query value column: statement, result column, count field, two aggregation kinds and
 * an active flag.
 */
namespace analysis_server_driver
{
    /// <summary>A value column of the query.</summary>
    public struct TSelectStringStructure
    {
        public string Statement;
        public string ResultSetColumnName;
        public string CountField;
        public TAggMethod AggregateFunction;
        public TAggResult ResultSetAggregateFunction;
        public bool ActiveState;
    }
}
