// Stand-in for VCL for .NET's TComponent support for plain System.ComponentModel.Component classes
// (Borland.Vcl.Classes: TComponentHelper, the component-virtuals interface, TComponentSite, TComponentEnumerator):
// name, tag, owner and owned components kept beside the component; designer-only calls do nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Borland.Vcl
{
    /// <summary>The virtual methods a component overrides (TComponent's protected virtuals).</summary>
    public partial interface IComponentVirtuals
    {
        Component GetChildOwner();
        Component GetChildParent();
        void GetChildren(TGetChildProc Proc, Component Root);
        void Loaded();
        void Notification(Component AComponent, TOperation Operation);
        void PaletteCreated();
        void ReadState(TReader Reader);
        void SetChildOrder(Component Child, int Order);
        void SetName(string NewName);
        void Updated();
        void Updating();
        void ValidateContainer(Component AComponent);
        void ValidateInsert(Component AComponent);
        void ValidateRename(Component AComponent, string CurName, string NewName);
        void WriteState(TWriter Writer);
    }

    /// <summary>A component's site (design-time host); none at run time.</summary>
    public partial class TComponentSite : ISite
    {
        public IComponent Component { get; set; }
        public IContainer Container { get { return null; } }
        public bool DesignMode { get { return false; } }
        public string Name { get; set; }
        public object GetService(Type serviceType) { return null; }
    }

    /// <summary>Enumerates the components a component owns.</summary>
    public partial class TComponentEnumerator : IEnumerator
    {
        readonly List<Component> FList; int FIndex = -1;
        internal TComponentEnumerator(List<Component> AList) { FList = AList; }
        public object Current { get { return FList[FIndex]; } }
        public Component GetCurrent() { return FList[FIndex]; }
        public bool MoveNext() { return ++FIndex < FList.Count; }
        public void Reset() { FIndex = -1; }
    }

    public static partial class TComponentHelper
    {
        sealed class TInfo { public string Name = ""; public object Tag; public Component Owner; public readonly List<Component> Owned = new List<Component>(); }
        static readonly ConditionalWeakTable<Component, TInfo> FInfo = new ConditionalWeakTable<Component, TInfo>();
        static TInfo Info(Component C) { return FInfo.GetOrCreateValue(C); }

        /// <summary>Joins the component to its owner (the owner frees it).</summary>
        public static void Create(Component Self, Component AOwner) { if (AOwner != null) InsertComponent(AOwner, Self); }
        public static string GetName(Component Self) { TComponent T = Self as TComponent; return T != null ? T.Name : Info(Self).Name; }
        public static void SetName(Component Self, string NewName) { TComponent T = Self as TComponent; if (T != null) T.Name = NewName; else Info(Self).Name = NewName ?? ""; }
        public static void ChangeName(Component Self, string NewName) { SetName(Self, NewName); }
        public static void ChangeComponentName(Component Instance, string NewName) { SetName(Instance, NewName); }
        public static bool stored_Name(Component Self) { return true; }
        public static object GetTag(Component Self) { TComponent T = Self as TComponent; return T != null ? T.Tag : Info(Self).Tag; }
        public static void SetTag(Component Self, object Value) { TComponent T = Self as TComponent; if (T != null) T.Tag = Value; else Info(Self).Tag = Value; }
        public static MarshalByRefObject GetOwner(Component Self) { TComponent T = Self as TComponent; return T != null ? T.Owner : Info(Self).Owner; }
        public static Component GetChildOwner(Component Self) { return null; }
        public static Component GetChildParent(Component Self) { return Self; }
        public static Component GetParentComponent(Component Self) { return null; }
        public static bool HasParent(Component Self) { return false; }
        public static string GetNamePath(Component Self) { return GetName(Self); }
        public static TComponentSite GetSiteObject(Component Self) { return null; }
        static List<Component> Owned(Component Self)
        {
            TComponent T = Self as TComponent;
            if (T == null) return Info(Self).Owned;
            List<Component> L = new List<Component>(); for (int i = 0; i < T.ComponentCount; i++) L.Add(T.get_Components(i)); return L;
        }
        public static void GetChildren(Component Self, TGetChildProc Proc, Component Root) { foreach (Component C in Owned(Self)) Proc(C); }
        public static TComponentEnumerator GetEnumerator(Component Self) { return new TComponentEnumerator(Owned(Self)); }
        public static void InsertComponent(Component Self, Component AComponent)
        {
            if (Self is TComponent && AComponent is TComponent) { ((TComponent)Self).InsertComponent((TComponent)AComponent); return; }
            RemoveFromOwner(AComponent);
            Info(Self).Owned.Add(AComponent);
            Info(AComponent).Owner = Self;
            Self.Disposed += (s, e) => { if (Info(AComponent).Owner == Self) AComponent.Dispose(); };
        }
        static void RemoveFromOwner(Component C)
        {
            TInfo I = Info(C);
            if (I.Owner != null) { Info(I.Owner).Owned.Remove(C); I.Owner = null; }
        }
        public static void RemoveComponent(Component Self, Component AComponent)
        {
            if (Self is TComponent && AComponent is TComponent) { ((TComponent)Self).RemoveComponent((TComponent)AComponent); return; }
            Info(Self).Owned.Remove(AComponent);
            if (Info(AComponent).Owner == Self) Info(AComponent).Owner = null;
        }
        public static Component FindComponent(Component Self, string AName)
        {
            foreach (Component C in Owned(Self)) if (string.Equals(GetName(C), AName, StringComparison.OrdinalIgnoreCase)) return C;
            return null;
        }
        public static void DestroyComponents(Component Self) { foreach (Component C in Owned(Self).ToArray()) { RemoveComponent(Self, C); C.Dispose(); } }
        /// <summary>
        /// Does nothing here, whereas the VCL's Destroying marks the component, and the components
        /// it owns, with csDestroying.
        /// </summary>
        public static void Destroying(Component Self) { }
        public static void HandleDisposed(Component Self, object Sender, EventArgs Args) { DestroyComponents(Self); RemoveFromOwner(Self); }
        /// <summary>
        /// Always false here, even for an action that handles this component. The VCL's
        /// TComponent.ExecuteAction runs the action on the component when the action handles it as
        /// a target, and then returns true. UpdateAction below works the same way here.
        /// </summary>
        public static bool ExecuteAction(Component Self, TBasicAction Action) { return false; }
        public static bool UpdateAction(Component Self, TBasicAction Action) { return false; }
        /// <summary>
        /// Registers nothing here, so no Notification comes when AComponent is freed, unlike the
        /// VCL, where FreeNotification asks for exactly that call.
        /// </summary>
        public static void FreeNotification(Component Self, Component AComponent) { }
        public static void RemoveFreeNotification(Component Self, Component AComponent) { }
        public static void Notification(Component Self, Component AComponent, TOperation Operation) { }
        public static bool IsImplementorOf(Component Self, object I) { return ReferenceEquals(I, Self); }
        public static bool ReferenceInterface(Component Self, object I, TOperation Operation) { return I != null; }
        public static void Loaded(Component Self) { }
        public static void PaletteCreated(Component Self) { }
        public static void Updating(Component Self) { }
        public static void Updated(Component Self) { }
        public static void ReadState(Component Self, TReader Reader) { }
        public static void WriteState(Component Self, TWriter Writer) { }
        public static void DefineProperties(Component Self, TFiler Filer) { }
        public static void SetAncestor(Component Self, bool Value) { }
        public static void SetInline(Component Self, bool Value) { }
        public static void SetDesignInstance(Component Self, bool Value) { }
        public static void SetDesigning(Component Self, bool Value, bool SetChildren) { }
        public static void SetSubComponent(Component Self, bool IsSubComponent) { }
        public static void SetChildOrder(Component Self, Component Child, int Order) { }
        public static void SetParentComponent(Component Self, Component Value) { }
        public static void SetComponentParent(Component Instance, Component Parent) { }
        public static int get_ComponentIndex(Component Self)
        {
            TComponent T = Self as TComponent; if (T != null) return T.ComponentIndex;
            TInfo I = Info(Self); return I.Owner == null ? -1 : Info(I.Owner).Owned.IndexOf(Self);
        }
        public static void set_ComponentIndex(Component Self, int Value)
        {
            TComponent T = Self as TComponent; if (T != null) { T.ComponentIndex = Value; return; }
            TInfo I = Info(Self); if (I.Owner == null) return;
            List<Component> L = Info(I.Owner).Owned; L.Remove(Self); L.Insert(Math.Max(0, Math.Min(Value, L.Count)), Self);
        }
        public static void UpdateRegistry(Component Self, bool Register, string ClassID, string ProgID) { }
        public static void ValidateContainer(Component Self, Component AComponent) { }
        public static void ValidateInsert(Component Self, Component AComponent) { }
        /// <summary>A name must be unique among the owner's components.</summary>
        public static void ValidateRename(Component Self, Component AComponent, string CurName, string NewName)
        {
            // Raises a plain Exception here, where the VCL raises EComponentError, so a handler
            // for EComponentError will not catch it.
            if (!string.IsNullOrEmpty(NewName) && !string.Equals(CurName, NewName, StringComparison.OrdinalIgnoreCase) && FindComponent(Self, NewName) != null)
                throw new Exception("A component named " + NewName + " already exists");
        }
    }
}
