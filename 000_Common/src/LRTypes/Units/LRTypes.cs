/*
 * Display-type helpers. OverTimeDisplayTypes is a bit mask of the display types drawn over time.
 * DisplayOptionsSame compares two TDisplayOptions field by field and returns at the first
 * difference.
 */
namespace LRTypes.Units
{
    public sealed partial class LRTypes
    {
        /// <summary>Display types drawn over time (x axis = time), as a bit mask indexed by TDisplayType.</summary>
        public const int OverTimeDisplayTypes =
            (1 << (int)global::LRTypes.TDisplayType.dtLine) | (1 << (int)global::LRTypes.TDisplayType.dtPoint) |
            (1 << (int)global::LRTypes.TDisplayType.dtBar) | (1 << (int)global::LRTypes.TDisplayType.dtArea) |
            (1 << (int)global::LRTypes.TDisplayType.dt3D) | (1 << (int)global::LRTypes.TDisplayType.dtMULTILINE);

        public static bool DisplayOptionsSame(global::LRTypes.TDisplayOptions Opt1, global::LRTypes.TDisplayOptions Opt2)
        {
            // Compares the scalar fields first. DisplayValuesSet is compared as a whole byte, so
            // two sets that differ in any single display value are unequal.
            if (Opt1.DisplayType != Opt2.DisplayType || Opt1.DisplayValuesSet != Opt2.DisplayValuesSet ||
                Opt1.DisplayValIsMsr != Opt2.DisplayValIsMsr || Opt1.BDMsrShow != Opt2.BDMsrShow || Opt1.AbsoluteTime != Opt2.AbsoluteTime)
                return false;
            // A null DisplayTypesArray counts as length 0. So null and an empty array compare
            // equal: LraConstants.EmptyDisplayOptions, with its new TDisplayType[0], matches a
            // default TDisplayOptions, whose array is null.
            int n1 = Opt1.DisplayTypesArray == null ? 0 : Opt1.DisplayTypesArray.Length;
            int n2 = Opt2.DisplayTypesArray == null ? 0 : Opt2.DisplayTypesArray.Length;
            if (n1 != n2)
                return false;
            // Compares position by position, so order counts: {dtLine, dtBar} and {dtBar, dtLine}
            // are not the same.
            for (int i = 0; i < n1; i++)
                if (Opt1.DisplayTypesArray[i] != Opt2.DisplayTypesArray[i])
                    return false;
            return true;
        }
    }
}
