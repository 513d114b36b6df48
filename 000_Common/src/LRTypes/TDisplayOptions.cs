/*
 * Describes how a graph displays: one TDisplayType, an optional per-series array, a
 * TDisplayValuesSet and three flags. LRTypes.DisplayOptionsSame compares two of them.
 */
namespace LRTypes
{
    public struct TDisplayOptions
    {
        public TDisplayType DisplayType;
        public TDisplayType[] DisplayTypesArray;
        public TDisplayValuesSet DisplayValuesSet;
        public bool DisplayValIsMsr;
        public bool BDMsrShow;
        public bool AbsoluteTime;
    }
}
