namespace DirsCollection.Units
{
    public sealed partial class DirsCollection
    {
    }
}
