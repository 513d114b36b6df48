namespace TextFileTable.Units
{
    public sealed partial class TextFileTable
    {
    }
}
