/*
 * Error-copy consolidation choices 0..2, as held in DataCollectionCfgRec.ErrCopyMode.
 */
namespace LRTypes
{
    public enum TConsolidationMode
    {
        cmNever, cmIF, cmAlways
    }
}
