namespace LRTypes
{
    public struct GranularityConfigRec
    {
    }
}
