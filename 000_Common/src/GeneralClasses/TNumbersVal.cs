namespace GeneralClasses
{
    /// <summary>An element of TNumbersHashTable.</summary>
    public partial class TNumbersVal
    {
        public string sData;
    }
}
