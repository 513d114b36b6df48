// Replaces Borland.Vcl.Classes.TStream (VCL for .NET): Write of a 16-bit value writes its two bytes,
// as Delphi's Write(const Buffer; Count) does (the chart stream saver writes string lengths so).
namespace Borland.Vcl
{
    public partial class TStream
    {
        public int Write(ushort Value, int Count) { return Write(System.BitConverter.GetBytes(Value), 2); }
    }
}
