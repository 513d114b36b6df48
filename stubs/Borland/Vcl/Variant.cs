// Stand-in for VCL for .NET's Variant support (Borland.Vcl.Variant, VariantHelper, OleVariantHelper) and
// THandleHelper: a value of any type that converts implicitly to the type its user needs.
using System;
using System.Globalization;

namespace Borland.Vcl
{
    /// <summary>A variant: holds any value and converts to int, bool, double, string ... as used.</summary>
    public partial struct Variant
    {
        public readonly object Value;
        public Variant(object AValue) { Value = AValue is Variant ? ((Variant)AValue).Value : AValue; }
        public static implicit operator Variant(int V) { return new Variant(V); }
        public static implicit operator Variant(bool V) { return new Variant(V); }
        public static implicit operator Variant(double V) { return new Variant(V); }
        public static implicit operator Variant(string V) { return new Variant(V); }
        public static implicit operator int(Variant V) { return Convert.ToInt32(V.Value ?? 0, CultureInfo.InvariantCulture); }
        public static implicit operator long(Variant V) { return Convert.ToInt64(V.Value ?? 0, CultureInfo.InvariantCulture); }
        public static implicit operator bool(Variant V) { return V.Value is string ? bool.Parse((string)V.Value) : Convert.ToBoolean(V.Value ?? false, CultureInfo.InvariantCulture); }
        public static implicit operator double(Variant V) { return Convert.ToDouble(V.Value ?? 0, CultureInfo.InvariantCulture); }
        public static implicit operator string(Variant V) { return V.Value == null || V.Value is DBNull ? "" : Convert.ToString(V.Value, CultureInfo.CurrentCulture); }
        public override string ToString() { return (string)this; }
    }

    public static partial class VariantHelper
    {
        /// <summary>Any value as a variant (a variant stored in an object is unwrapped).</summary>
        public static Variant op_Implicit(object V) { return new Variant(V); }
        /// <summary>An element of a variant array.</summary>
        public static object get_Items(object V, params int[] Indices) { object A = V is Variant ? ((Variant)V).Value : V; return ((Array)A).GetValue(Indices); }
    }

    public static partial class OleVariantHelper
    {
        public static Variant op_Implicit(object V) { return new Variant(V); }
    }

    /// <summary>Handles as integers and back.</summary>
    public static partial class THandleHelper
    {
        public static IntPtr op_Implicit(int V) { return new IntPtr(V); }
        public static int op_Implicit(IntPtr V) { return V.ToInt32(); }
    }
}
