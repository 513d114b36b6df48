/*
 * Holds a single option flag, bUseURLLogicalName.
 */
namespace LRTypes
{
    public struct TTBDCfgInfo
    {
        public bool bUseURLLogicalName;
    }
}
