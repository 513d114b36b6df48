// Stand-in for VCL for .NET's TPersistent helper (Borland.Vcl.Classes): the persistent-object interface that
// classes deriving from MarshalByRefObject implement, TPersistentHelper for them, TFiler and IDesignerNotify.
using System;

namespace Borland.Vcl
{
    /// <summary>What a persistent object offers Assign (the interface of TPersistent).</summary>
    public partial interface IPersistentVirtuals
    {
        void AssignTo(MarshalByRefObject Dest);
        void DefineProperties(TFiler Filer);
        MarshalByRefObject GetOwner();
    }

    /// <summary>Reads or writes extra (unpublished) properties; nothing is streamed here.</summary>
    public abstract partial class TFiler { }

    public partial interface IDesignerNotify { }

    /// <summary>TPersistent's methods for persistent objects that derive from MarshalByRefObject.</summary>
    public static partial class TPersistentHelper
    {
        public static void Create(MarshalByRefObject Self) { }
        /// <summary>Assign: the source copies itself into Self (its AssignTo), else the assignment fails.</summary>
        public static void Assign(MarshalByRefObject Self, MarshalByRefObject Source)
        {
            IPersistentVirtuals P = Source as IPersistentVirtuals;
            if (P != null) { P.AssignTo(Self); return; }
            AssignError(Source, Self);
        }
        public static void AssignTo(MarshalByRefObject Self, MarshalByRefObject Dest) { AssignError(Self, Dest); }
        static void AssignError(object Source, object Dest)
        {
            throw new EConvertError("Cannot assign a " + (Source == null ? "nil" : Source.GetType().Name) + " to a " + (Dest == null ? "nil" : Dest.GetType().Name));
        }
        public static void DefineProperties(MarshalByRefObject Self, TFiler Filer) { }
        public static MarshalByRefObject GetOwner(MarshalByRefObject Self) { return null; }
        /// <summary>The owner chain's path, ending with the class name.</summary>
        public static string GetNamePath(MarshalByRefObject Self)
        {
            IPersistentVirtuals P = Self as IPersistentVirtuals;
            MarshalByRefObject O = P?.GetOwner();
            string S = Self.GetType().Name;
            return O == null ? S : GetNamePath(O) + "." + S;
        }
        /// <summary>No designer is ever attached at run time.</summary>
        public static IDesignerNotify GetRootDesigner(MarshalByRefObject Self) { return null; }
    }
}
