namespace RefConverter.Units
{
    public sealed partial class RefConverter
    {
    }
}
