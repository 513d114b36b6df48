/*
 * Converts between the chart's display types, display value sets and column types and the strings
 * that name them. Every lookup goes through SameString, an ordinal comparison that treats null as
 * empty. Single display values are found by their position in a string table from LraConstants.
 * Value sets are read by splitting comma text and ORing one bit per name found by
 * DisplayValueFromStr, and written by walking the same table to build comma text. The column type
 * pair maps each named enum value to a fixed caption and back.
 */
using Borland.Vcl;
using Borland.Vcl.Units;
using System.Runtime.InteropServices;

namespace LraChart.Units
{
    /// <summary>
    ///     Represents the static class wrapper for the unit LraChart.
    /// </summary>
    public sealed class LraChart
    {
        #region Methods

        /// <summary>
        ///     Initializes the static compilation construct of the unit LraChart.
        /// </summary>
        static LraChart()
        {
            Initialize();
        }

        /// <summary>
        /// Null on either side is replaced by the empty string, so null and "" compare equal. The
        /// comparison is ordinal, so it is case-sensitive: "color" does not match "Color".
        /// </summary>
        private static bool SameString(string left, string right)
        {
            return string.CompareOrdinal(left ?? string.Empty, right ?? string.Empty) == 0;
        }

        /// <summary>
        /// The answer is the index of the first entry in DisplayTypeStrs equal to Str, cast to the
        /// enum. The table order must therefore match the enum order. With duplicate entries the
        /// earliest one wins.
        /// </summary>
        internal static LRTypes.TDisplayType DisplayTypeFromStr([In]string Str)
        {
            string[] strs = global::LraConstants.Units.LraConstants.DisplayTypeStrs;
            for (int i = 0; i < strs.Length; i++)
            {
                if (SameString(strs[i], Str))
                {
                    // For example, if Str equals the third table entry, i is 2 and the result is
                    // the enum value with ordinal 2.
                    return (LRTypes.TDisplayType)i;
                }
            }

            // Reached when no entry matches, so unknown names fall back to dtThreads rather than
            // failing.
            return LRTypes.TDisplayType.dtThreads;
        }

        /// <summary>
        /// Works like DisplayTypeFromStr, but over DisplayValuesStrs. The table order must match
        /// the TDisplayValues ordinals.
        /// </summary>
        internal static LRTypes.TDisplayValues DisplayValueFromStr([In]string Str)
        {
            string[] strs = global::LraConstants.Units.LraConstants.DisplayValuesStrs;
            for (int k = 0; k < strs.Length; k++)
            {
                if (SameString(strs[k], Str))
                {
                    return (LRTypes.TDisplayValues)k;
                }
            }

            // Unmatched names become dvAverage, so callers cannot tell an unknown name from a real
            // "average" entry.
            return LRTypes.TDisplayValues.dvAverage;
        }

        internal static LRTypes.TDisplayValuesSet DisplayValueSetFromStr([In]string Str)
        {
            // The string list is created before the try and freed in the finally, so it is
            // released even if parsing throws.
            var _l = new TStringList();
            LRTypes.TDisplayValuesSet result = default(LRTypes.TDisplayValuesSet);
            try
            {
                // Assigning CommaText splits Str into one list item per comma-separated value. An
                // empty Str gives no items, and the result stays the default empty set.
                _l.CommaText = Str;
                for (int i = 0; i < _l.Count; i++)
                {
                    // Each name's table index becomes a bit position. For example, names at
                    // indexes 0 and 2 give 1 | 4 = 5. An unknown name sets dvAverage's bit instead
                    // of being skipped. The shift is done as an int and then cast to byte, so an
                    // index of 8 or more contributes no bit: (byte)(1 << 8) is 0.
                    result = (LRTypes.TDisplayValuesSet)((byte)result |
                                                         (byte)(1 << (byte)DisplayValueFromStr(_l.get_Strings(i))));
                }
            }
            finally
            {
                _l.Free();
            }

            return result;
        }

        internal static string DisplayValueSetToStr([In]LRTypes.TDisplayValuesSet DisplayValuesSet)
        {
            var _l = new TStringList();
            try
            {
                // Walks the same table that DisplayValueFromStr uses, so the output names can be
                // parsed back by DisplayValueSetFromStr.
                string[] strs = global::LraConstants.Units.LraConstants.DisplayValuesStrs;
                for (int i = 0; i < strs.Length; i++)
                {
                    // The i < 8 guard keeps the test within the byte's eight bits, so table
                    // entries from index 8 on are never written. For example, a set value of 5
                    // emits the entries at indexes 0 and 2.
                    if (i < 8 && ((byte)DisplayValuesSet & (1 << i)) != 0)
                    {
                        _l.Add(strs[i]);
                    }
                }

                // CommaText joins the items with commas, so an empty set yields an empty string.
                // The finally block still frees the list after this value has been taken.
                return _l.CommaText;
            }
            finally
            {
                _l.Free();
            }
        }

        /// <summary>
        /// Maps a column caption to its column type by exact, case-sensitive match. Null and any
        /// unrecognised caption give ctString.
        /// </summary>
        public static LRTypes.TColumnTypes ColumnTypeFromStr(string Str)
        {
            if (SameString(Str, "Color"))
                return LRTypes.TColumnTypes.ctColor;
            if (SameString(Str, "Measurement"))
                return LRTypes.TColumnTypes.ctMeasurement;
            if (SameString(Str, "Scale"))
                return LRTypes.TColumnTypes.ctScale;
            if (SameString(Str, "Min"))
                return LRTypes.TColumnTypes.ctMin;
            if (SameString(Str, "Max"))
                return LRTypes.TColumnTypes.ctMax;
            if (SameString(Str, "Avg"))
                return LRTypes.TColumnTypes.ctAverage;
            if (SameString(Str, "Med"))
                return LRTypes.TColumnTypes.ctMedian;
            if (SameString(Str, "Std"))
                return LRTypes.TColumnTypes.ctStdev;
            if (SameString(Str, "Real Min"))
                return LRTypes.TColumnTypes.ctRealMin;
            if (SameString(Str, "Real Max"))
                return LRTypes.TColumnTypes.ctRealMax;
            if (SameString(Str, "Real Avg"))
                return LRTypes.TColumnTypes.ctRealAverage;
            if (SameString(Str, "Real Std"))
                return LRTypes.TColumnTypes.ctRealStdev;
            if (SameString(Str, "Corr Val"))
                return LRTypes.TColumnTypes.ctCorrelation;
            if (SameString(Str, "Corr Dir"))
                return LRTypes.TColumnTypes.ctCorrDirection;
            if (SameString(Str, "Machine Name"))
                return LRTypes.TColumnTypes.ctMachineName;
            if (SameString(Str, "Monitor Type"))
                return LRTypes.TColumnTypes.ctMonitorType;
            if (SameString(Str, "Real Count"))
                return LRTypes.TColumnTypes.ctRealCount;
            if (SameString(Str, "Real Sum"))
                return LRTypes.TColumnTypes.ctRealSum;
            if (SameString(Str, "Graph Name"))
                return LRTypes.TColumnTypes.ctGraphName;
            return LRTypes.TColumnTypes.ctString;
        }

        /// <summary>
        /// Each caption here is the one ColumnTypeFromStr accepts for the same value, so converting
        /// to a string and back returns the original type.
        /// </summary>
        public static string ColumnTypeToStr(LRTypes.TColumnTypes ColumnType)
        {
            string tmp0_return;
            switch (ColumnType)
            {
                case LRTypes.TColumnTypes.ctColor:
                    {
                        tmp0_return = "Color";
                        break;
                    }
                case LRTypes.TColumnTypes.ctMeasurement:
                    {
                        tmp0_return = "Measurement";
                        break;
                    }
                case LRTypes.TColumnTypes.ctScale:
                    {
                        tmp0_return = "Scale";
                        break;
                    }
                case LRTypes.TColumnTypes.ctMin:
                    {
                        tmp0_return = "Min";
                        break;
                    }
                case LRTypes.TColumnTypes.ctMax:
                    {
                        tmp0_return = "Max";
                        break;
                    }
                case LRTypes.TColumnTypes.ctAverage:
                    {
                        tmp0_return = "Avg";
                        break;
                    }
                case LRTypes.TColumnTypes.ctMedian:
                    {
                        tmp0_return = "Med";
                        break;
                    }
                case LRTypes.TColumnTypes.ctStdev:
                    {
                        tmp0_return = "Std";
                        break;
                    }
                case LRTypes.TColumnTypes.ctRealMin:
                    {
                        tmp0_return = "Real Min";
                        break;
                    }
                case LRTypes.TColumnTypes.ctRealMax:
                    {
                        tmp0_return = "Real Max";
                        break;
                    }
                case LRTypes.TColumnTypes.ctRealAverage:
                    {
                        tmp0_return = "Real Avg";
                        break;
                    }
                case LRTypes.TColumnTypes.ctRealStdev:
                    {
                        tmp0_return = "Real Std";
                        break;
                    }
                case LRTypes.TColumnTypes.ctCorrelation:
                    {
                        tmp0_return = "Corr Val";
                        break;
                    }
                case LRTypes.TColumnTypes.ctCorrDirection:
                    {
                        tmp0_return = "Corr Dir";
                        break;
                    }
                case LRTypes.TColumnTypes.ctMachineName:
                    {
                        tmp0_return = "Machine Name";
                        break;
                    }
                case LRTypes.TColumnTypes.ctMonitorType:
                    {
                        tmp0_return = "Monitor Type";
                        break;
                    }
                case LRTypes.TColumnTypes.ctRealCount:
                    {
                        tmp0_return = "Real Count";
                        break;
                    }
                case LRTypes.TColumnTypes.ctRealSum:
                    {
                        tmp0_return = "Real Sum";
                        break;
                    }
                case LRTypes.TColumnTypes.ctGraphName:
                    {
                        tmp0_return = "Graph Name";
                        break;
                    }
                default:
                    {
                        // Covers ctString and any value without its own case. Passing "" back to
                        // ColumnTypeFromStr yields ctString, which keeps the round trip for
                        // ctString.
                        tmp0_return = "";
                        break;
                    }
            }
            return tmp0_return;
        }

        /// <summary>
        ///     Body for static initializer of unit "LraChart".
        /// </summary>
        public static void Initialize()
        {
        }

        #endregion

        /// <summary>
        ///     Represents the type containing symbols that are private to the unit implementation section.
        /// </summary>
        private static class ImplementationSymbols
        {
            #region Fields

            private static ILra_Document ILra_Document;
            private static TLra_ChartTemplateTree TLra_ChartTemplateTree;

            #endregion
        }
    }
}
