/*
 * Converts aggregation kinds to and from the names that graph definition files use, where each
 * array position is the enum value with that number. The FromStr methods search an array without
 * regard to case and cast the position found to the enum, so a name that is missing, misspelled or
 * null gives agMethNone or agResNone.
 */
using System;

namespace analysis_server_driver.Units
{
    /// <summary>Unit class of analysis_server_driver: the names of the aggregation kinds as
    /// graph definition files write them.</summary>
    public sealed partial class analysis_server_driver
    {
        /// <summary>Indexed by TAggMethod.</summary>
        public static readonly string[] AggMethodToStr = new string[] {
            "None", "Sum", "Avg", "Count", "Min", "Max", "SSqr", "CountVal", "SumPerTime", "CountPerTime", "Describe" };

        /// <summary>Indexed by TAggResult.</summary>
        public static readonly string[] AggResultToStr = new string[] {
            "None", "Sum", "Min", "Max", "Count", "SSqr", "Sample", "FieldRef" };

        public static global::analysis_server_driver.TAggMethod AggMethodFromStr(string Value)
        {
            int i = Array.FindIndex(AggMethodToStr, s => string.Compare(s, Value, StringComparison.OrdinalIgnoreCase) == 0);
            // For example, "countval" is found at index 7 and becomes the TAggMethod with value 7,
            // while FindIndex gives -1 when no name matches.
            return i < 0 ? global::analysis_server_driver.TAggMethod.agMethNone : (global::analysis_server_driver.TAggMethod)i;
        }

        public static global::analysis_server_driver.TAggResult AggResultFromStr(string Value)
        {
            int i = Array.FindIndex(AggResultToStr, s => string.Compare(s, Value, StringComparison.OrdinalIgnoreCase) == 0);
            // The result names run in a different order: "Count" is 4 here but 3 among the method
            // names.
            return i < 0 ? global::analysis_server_driver.TAggResult.agResNone : (global::analysis_server_driver.TAggResult)i;
        }
    }
}
