// Replaces the unit classes of Delphi's ADO units (Borland.Vcl.Units.ADODB with EmptyParam,
// Borland.Vcl.Units.ADOInt) and the ADODB / ADOInt unit namespaces the program names.
namespace Borland.Vcl.Units
{
    public sealed partial class ADODB
    {
        /// <summary>The "no value" passed for optional ADO arguments.</summary>
        public static readonly object EmptyParam = global::System.Reflection.Missing.Value;
    }

    public sealed partial class ADOInt
    {
    }
}

namespace ADODB.Units
{
    public sealed partial class ADODB
    {
    }
}

namespace ADOInt.Units
{
    public sealed partial class ADOInt
    {
    }
}
