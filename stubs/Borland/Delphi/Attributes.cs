// Stand-in for the Delphi for .NET compiler's attribute types (Borland.Delphi.System / Borland.Vcl):
// metadata markers the compiler put on units, class methods, resource strings and aliases. Nothing reads them.
using System;

namespace Borland.Delphi
{
    /// <summary>Names the Delphi unit a class came from.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TUnitNameAttribute : Attribute
    {
        public readonly string UnitName;
        public TUnitNameAttribute(string AUnitName) { UnitName = AUnitName; }
    }

    /// <summary>Marks a static method that was a Delphi class method (its first parameter is the metaclass).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TMethodAttribute : Attribute
    {
        public readonly uint Kind;
        public TMethodAttribute(uint AKind) { Kind = AKind; }
    }

    /// <summary>Marks a resourcestring constant.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TResourceKeyStringAttribute : Attribute
    {
        public readonly string Key;
        public TResourceKeyStringAttribute() { }
        public TResourceKeyStringAttribute(string AKey) { Key = AKey; }
    }

    /// <summary>Names the Delphi type (e.g. TClass) that a .NET parameter or return value stands for.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TAliasTypeAttribute : Attribute
    {
        public readonly Type AliasType;
        public TAliasTypeAttribute(Type AType) { AliasType = AType; }
    }

    /// <summary>The Delphi name of a renamed member (e.g. the CreateNew constructor).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TIdentifierAttribute : Attribute
    {
        public readonly string Name;
        public TIdentifierAttribute(string AName) { Name = AName; }
    }

    /// <summary>Marks a Delphi message method: Dispatch calls it for message id Msg.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public partial class MessageMethodAttribute : Attribute
    {
        public readonly int Msg;
        public MessageMethodAttribute(int AMsg) { Msg = AMsg; }
    }
}

namespace Borland.Vcl
{
    /// <summary>Marks an IntPtr that holds a Win32 handle.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class THandleAttribute : Attribute { }

    /// <summary>Marks a string that holds a component name.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TComponentNameAttribute : Attribute { }

    /// <summary>Run-time type information the compiler stored for a published class.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class TRunTimeInfoAttribute : Attribute
    {
        public readonly string Info;
        public TRunTimeInfoAttribute(string AInfo) { Info = AInfo; }
    }
}

namespace Borland.Delphi
{
    /// <summary>Marks a double that was a Delphi Extended (80-bit real).</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class ExtendedAttribute : Attribute { }
}

namespace Borland.Vcl
{
    /// <summary>Marks an int that is a COM HRESULT.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public partial class HRESULTAttribute : Attribute { }
}
