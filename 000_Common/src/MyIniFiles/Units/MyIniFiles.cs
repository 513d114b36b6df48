namespace MyIniFiles.Units
{
    public sealed partial class MyIniFiles
    {
    }
}
