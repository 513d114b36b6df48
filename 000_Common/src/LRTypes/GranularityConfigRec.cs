namespace LRTypes
{
    /// <summary>A granularity the loader offers: its name, shown name and length in seconds.</summary>
    public struct GranularityConfigRec
    {
        public string Name;
        public string UIName;
        public int GranularyTime;
    }
}
