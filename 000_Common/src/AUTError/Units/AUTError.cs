namespace AUTError.Units
{
    public sealed partial class AUTError
    {
    }
}
