namespace analysis_server_driver
{
    /// <summary>How the rows of a group are aggregated into a value column. The later names are
    /// the callers' other spellings of the same values.</summary>
    public enum TAggMethod
    {
        agMethNone,
        agMethSum,
        agMethAvg,
        agMethCount,
        agMethMinVal,
        agMethMaxVal,
        agMethSSqrVal,
        agMethCountVal,
        agMethSumPerTime,
        agMethCountPerTime,
        agMethDescribe,

        AGG_MIN = agMethMinVal, AggMin = agMethMinVal, AggMax = agMethMaxVal, amSum = agMethSum
    }
}
