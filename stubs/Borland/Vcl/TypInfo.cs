// Stand-in for Delphi's TypInfo unit (Borland.Vcl.TypInfo / Borland.Vcl.Units.TypInfo): published-property
// lookup by name, through .NET reflection.
using System;
using System.Linq;
using System.Reflection;

namespace Borland.Vcl
{
    public enum TTypeKind { tkUnknown, tkInteger, tkChar, tkEnumeration, tkFloat, tkString, tkSet, tkClass, tkMethod, tkWChar, tkLString, tkWString, tkVariant, tkArray, tkRecord, tkInterface, tkInt64, tkDynArray }
    /// <summary>A set of type kinds; empty (default) means any kind.</summary>
    [Flags] public enum TTypeKinds : long { }
}

namespace Borland.Vcl
{
    /// <summary>Type data of an ordinal type: its lowest and highest value.</summary>
    public partial class TTypeData
    {
        readonly Type FType;
        internal TTypeData(Type AType) { FType = AType; }
        public long MinValue() { return FType.IsEnum ? System.Linq.Enumerable.Min(Enum.GetValues(FType).Cast<object>().Select(Convert.ToInt64)) : Convert.ToInt64(FType.GetField("MinValue").GetValue(null)); }
        public long MaxValue() { return FType.IsEnum ? System.Linq.Enumerable.Max(Enum.GetValues(FType).Cast<object>().Select(Convert.ToInt64)) : Convert.ToInt64(FType.GetField("MaxValue").GetValue(null)); }
    }
}

namespace Borland.Vcl.Units
{
    public sealed partial class TypInfo
    {
        const BindingFlags Pub = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;

        /// <summary>The object's public property of that name (of one of the kinds, when any are given); null when it has none.</summary>
        public static PropertyInfo GetPropInfo(object Instance, string PropName, TTypeKinds AKinds)
        {
            if (Instance == null) return null;
            PropertyInfo P = Instance.GetType().GetProperty(PropName, Pub);
            if (P == null || P.GetIndexParameters().Length != 0) return null;
            if (AKinds != 0 && ((long)AKinds & (1L << (int)KindOf(P.PropertyType))) == 0) return null;
            return P;
        }
        static TTypeKind KindOf(Type T)
        {
            if (T == typeof(string)) return TTypeKind.tkWString;
            if (T == typeof(char)) return TTypeKind.tkWChar;
            if (T.IsEnum) return T.IsDefined(typeof(FlagsAttribute), false) ? TTypeKind.tkSet : TTypeKind.tkEnumeration;
            if (T == typeof(long) || T == typeof(ulong)) return TTypeKind.tkInt64;
            if (T.IsPrimitive) return T == typeof(double) || T == typeof(float) ? TTypeKind.tkFloat : TTypeKind.tkInteger;
            if (typeof(Delegate).IsAssignableFrom(T)) return TTypeKind.tkMethod;
            if (T.IsInterface) return TTypeKind.tkInterface;
            if (T.IsArray) return TTypeKind.tkDynArray;
            if (T.IsClass) return TTypeKind.tkClass;
            return TTypeKind.tkRecord;
        }
        public static TTypeData GetTypeData(Type AType) { return new TTypeData(AType); }
        /// <summary>The value of the object's class-typed property of that name.</summary>
        public static object GetObjectProp(object Instance, string PropName)
        {
            PropertyInfo P = GetPropInfo(Instance, PropName, 0);
            if (P == null) throw new Exception("Property " + PropName + " does not exist");
            return P.GetValue(Instance, null);
        }
    }
}
