namespace GeneralClasses
{
    /// <summary>A position in a map's entries (in insertion order); ItIsEnd tells when it is past the last.</summary>
    public struct THashTableIter
    {
        public int Index;

        public THashTableIter(int AIndex)
        {
            Index = AIndex;
        }
    }
}
