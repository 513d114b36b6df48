namespace AUTErrors.Units
{
    public sealed partial class AUTErrors
    {
    }
}
