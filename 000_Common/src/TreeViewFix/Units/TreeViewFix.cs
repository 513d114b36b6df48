namespace TreeViewFix.Units
{
    public sealed partial class TreeViewFix
    {
    }
}
