namespace LraHelpDefs.Units
{
    public sealed partial class LraHelpDefs
    {
    }
}
