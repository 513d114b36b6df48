/*
 * Wraps a System.ComponentModel.Component as a VCL-style component by forwarding its members to
 * the static Borland.Vcl TComponentHelper and TPersistentHelper routines and Borland.Delphi
 * TObjectHelper routines, passing this (or the metaclass) as the first argument. The class
 * declares no fields of its own, so name, tag, owner and child data are read and written only
 * through those helpers. Protected virtual methods hold the forwarding calls. Explicit
 * IComponentVirtuals and IPersistentVirtuals members call those virtuals through this, so helper
 * code that calls back through the interfaces reaches any subclass override. The nested ap class
 * is the metaclass: it records the type handle, holds one shared Instance and builds new
 * components through its Create methods.
 */
using System;
using Borland.Delphi;
using System.Windows.Forms;
using System.ComponentModel;
using Borland.Vcl;
using Lra_Functions.Units;
using System.Runtime.InteropServices;
using LraGlobals.Units;
using Workarounds.Units;
using Borland.Vcl.Units;
using TClass = Borland.Delphi.TClass;

namespace LraUpdateVer {
[Borland.Delphi.TUnitNameAttribute("LraUpdateVer")]
public partial class TLra_ConvertHelper : System.ComponentModel.Component, IComponentVirtuals, IPersistentVirtuals {
  /// <summary>
  /// Name is read through the helper because this class has no name field; get_Name routes here as
  /// well.
  /// </summary>
  protected internal string GetName() {
    string Result;
    Result = Borland.Vcl.TComponentHelper.GetName(this);
    return Result;
  }
  
  /// <summary>
  /// Accessor-style getter paired with set_Name, so callers using get_/set_ method names reach the
  /// same helper-held name.
  /// </summary>
  public string get_Name() {
    string Result = GetName();
    return Result;
  }
  
  /// <summary>
  /// Virtual so a subclass can intercept renames; both set_Name and the IComponentVirtuals entry
  /// below funnel into this method.
  /// </summary>
  protected internal virtual void SetName([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName] string NewName) {
    Borland.Vcl.TComponentHelper.SetName(this, NewName);
  }
  
  /// <summary>
  /// Explicit interface entry that calls the virtual method through this, so a subclass override of
  /// SetName is the one that runs when code calls through IComponentVirtuals.
  /// </summary>
  void IComponentVirtuals.SetName( string NewName) { 
    this.SetName(NewName);
  }
  
  public void set_Name([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName] string NewName) {
    SetName(NewName);
  }
  
  public bool stored_Name() {
    bool Result;
    Result = Borland.Vcl.TComponentHelper.stored_Name(this);
    return Result;
  }
  
  protected internal object GetTag() {
    object Result;
    Result = Borland.Vcl.TComponentHelper.GetTag(this);
    return Result;
  }
  
  /// <summary>
  /// Browsable(true) keeps Tag visible in property browsers; both accessors go through GetTag and
  /// SetTag, so the value is not kept in a field of this class.
  /// </summary>
  [System.ComponentModel.Browsable(true)]
  public object Tag {
    get {
      object Result = GetTag();
      return Result;
    }
    set {
      SetTag(value);
    }
  }
  
  protected internal void SetTag(object Value) {
    Borland.Vcl.TComponentHelper.SetTag(this, Value);
  }
  
  /// <summary>
  /// Unlike SetName, this is neither virtual nor reachable through an interface entry, so a
  /// subclass cannot hook it by overriding.
  /// </summary>
  protected internal void ChangeName([System.Runtime.InteropServices.In][Borland.Vcl.TComponentName] string NewName) {
    Borland.Vcl.TComponentHelper.ChangeName(this, NewName);
  }
  
  /// <summary>
  /// Same virtual-plus-explicit-interface pattern as SetName, here wired to IPersistentVirtuals
  /// instead of IComponentVirtuals.
  /// </summary>
  protected internal virtual void DefineProperties( Borland.Vcl.TFiler Filer) {
    Borland.Vcl.TComponentHelper.DefineProperties(this, Filer);
  }
  
  void IPersistentVirtuals.DefineProperties( Borland.Vcl.TFiler Filer) { 
    this.DefineProperties(Filer);
  }
  
  protected internal virtual void GetChildren( Borland.Vcl.TGetChildProc Proc,  System.ComponentModel. Component Root) {
    Borland.Vcl.TComponentHelper.GetChildren(this, Proc, Root);
  }
  
  void IComponentVirtuals.GetChildren( Borland.Vcl.TGetChildProc Proc,  System.ComponentModel. Component Root) { 
    this.GetChildren(Proc, Root);
  }
  
  protected internal virtual System.ComponentModel.Component GetChildOwner() {
    System.ComponentModel.Component Result;
    Result = Borland.Vcl.TComponentHelper.GetChildOwner(this);
    return Result;
  }
  
  System.ComponentModel. Component IComponentVirtuals.GetChildOwner() {
    System.ComponentModel. Component Result = this.GetChildOwner();
    return Result;
  }
  
  protected internal virtual System.ComponentModel.Component GetChildParent() {
    System.ComponentModel.Component Result;
    Result = Borland.Vcl.TComponentHelper.GetChildParent(this);
    return Result;
  }
  
  System.ComponentModel. Component IComponentVirtuals.GetChildParent() {
    System.ComponentModel. Component Result = this.GetChildParent();
    return Result;
  }
  
  /// <summary>
  /// Typed as MarshalByRefObject because that is the return type the explicit
  /// IPersistentVirtuals.GetOwner entry below hands back.
  /// </summary>
  protected internal virtual MarshalByRefObject GetOwner() {
    MarshalByRefObject Result;
    Result = Borland.Vcl.TComponentHelper.GetOwner(this);
    return Result;
  }
  
  MarshalByRefObject IPersistentVirtuals.GetOwner() {
    MarshalByRefObject Result = this.GetOwner();
    return Result;
  }
  
  protected internal Borland.Vcl.TComponentSite GetSiteObject() {
    Borland.Vcl.TComponentSite Result;
    Result = Borland.Vcl.TComponentHelper.GetSiteObject(this);
    return Result;
  }
  
  /// <summary>
  /// Has the (sender, EventArgs) event-handler shape, so it can be attached to an
  /// EventHandler-typed event; the helper gets this as the component along with both arguments.
  /// </summary>
  protected internal void HandleDisposed( object Sender,  System.EventArgs Args) {
    Borland.Vcl.TComponentHelper.HandleDisposed(this, Sender, Args);
  }
  
  /// <summary>
  /// Loaded and the hooks after it, down to WriteState, each pair a forwarding virtual with an
  /// explicit IComponentVirtuals entry; to change behaviour, override the virtual, not the
  /// interface member.
  /// </summary>
  protected internal virtual void Loaded() {
    Borland.Vcl.TComponentHelper.Loaded(this);
  }
  
  void IComponentVirtuals.Loaded() { 
    this.Loaded();
  }
  
  protected internal virtual void Notification( System.ComponentModel. Component AComponent,  Borland.Vcl.TOperation Operation) {
    Borland.Vcl.TComponentHelper.Notification(this, AComponent, Operation);
  }
  
  void IComponentVirtuals.Notification( System.ComponentModel. Component AComponent,  Borland.Vcl.TOperation Operation) { 
    this.Notification(AComponent, Operation);
  }
  
  protected internal virtual void PaletteCreated() {
    Borland.Vcl.TComponentHelper.PaletteCreated(this);
  }
  
  void IComponentVirtuals.PaletteCreated() { 
    this.PaletteCreated();
  }
  
  protected internal virtual void ReadState( Borland.Vcl.TReader Reader) {
    Borland.Vcl.TComponentHelper.ReadState(this, Reader);
  }
  
  void IComponentVirtuals.ReadState( Borland.Vcl.TReader Reader) { 
    this.ReadState(Reader);
  }
  
  /// <summary>
  /// SetAncestor, SetDesigning, SetInline and SetDesignInstance are non-virtual and have no
  /// interface entries; they only forward the flag to the helper.
  /// </summary>
  protected internal void SetAncestor(bool Value) {
    Borland.Vcl.TComponentHelper.SetAncestor(this, Value);
  }
  
  /// <summary>
  /// The DefaultParameterValue attribute records true as the default for SetChildren.
  /// </summary>
  protected internal void SetDesigning(bool Value, [System.Runtime.InteropServices.DefaultParameterValue(true)] bool SetChildren) {
    Borland.Vcl.TComponentHelper.SetDesigning(this, Value, SetChildren);
  }
  
  protected internal void SetInline(bool Value) {
    Borland.Vcl.TComponentHelper.SetInline(this, Value);
  }
  
  protected internal void SetDesignInstance(bool Value) {
    Borland.Vcl.TComponentHelper.SetDesignInstance(this, Value);
  }
  
  protected internal virtual void SetChildOrder( System.ComponentModel. Component Child, int Order) {
    Borland.Vcl.TComponentHelper.SetChildOrder(this, Child, Order);
  }
  
  void IComponentVirtuals.SetChildOrder( System.ComponentModel. Component Child, int Order) { 
    this.SetChildOrder(Child, Order);
  }
  
  protected internal virtual void Updating() {
    Borland.Vcl.TComponentHelper.Updating(this);
  }
  
  void IComponentVirtuals.Updating() { 
    this.Updating();
  }
  
  protected internal virtual void Updated() {
    Borland.Vcl.TComponentHelper.Updated(this);
  }
  
  void IComponentVirtuals.Updated() { 
    this.Updated();
  }
  
  protected internal virtual void ValidateRename( System.ComponentModel. Component AComponent, [System.Runtime.InteropServices.In] string CurName, [System.Runtime.InteropServices.In] string NewName) {
    Borland.Vcl.TComponentHelper.ValidateRename(this, AComponent, CurName, NewName);
  }
  
  void IComponentVirtuals.ValidateRename( System.ComponentModel. Component AComponent,  string CurName,  string NewName) { 
    this.ValidateRename(AComponent, CurName, NewName);
  }
  
  protected internal virtual void ValidateContainer( System.ComponentModel. Component AComponent) {
    Borland.Vcl.TComponentHelper.ValidateContainer(this, AComponent);
  }
  
  void IComponentVirtuals.ValidateContainer( System.ComponentModel. Component AComponent) { 
    this.ValidateContainer(AComponent);
  }
  
  protected internal virtual void ValidateInsert( System.ComponentModel. Component AComponent) {
    Borland.Vcl.TComponentHelper.ValidateInsert(this, AComponent);
  }
  
  void IComponentVirtuals.ValidateInsert( System.ComponentModel. Component AComponent) { 
    this.ValidateInsert(AComponent);
  }
  
  protected internal virtual void WriteState( Borland.Vcl.TWriter Writer) {
    Borland.Vcl.TComponentHelper.WriteState(this, Writer);
  }
  
  void IComponentVirtuals.WriteState( Borland.Vcl.TWriter Writer) { 
    this.WriteState(Writer);
  }
  
  /// <summary>
  /// Owner constructor: hands this and AOwner to TComponentHelper.Create; the metaclass's
  /// Create(AOwner) builds instances this way.
  /// </summary>
  public TLra_ConvertHelper( System.ComponentModel. Component AOwner) {
    Borland.Vcl.TComponentHelper.Create(this, AOwner);
  }
  
  public void DestroyComponents() {
    Borland.Vcl.TComponentHelper.DestroyComponents(this);
  }
  
  public void Destroying() {
    Borland.Vcl.TComponentHelper.Destroying(this);
  }
  
  public virtual bool ExecuteAction( Borland.Vcl.TBasicAction Action) {
    bool Result;
    Result = Borland.Vcl.TComponentHelper.ExecuteAction(this, Action);
    return Result;
  }
  
  public System.ComponentModel.Component FindComponent([System.Runtime.InteropServices.In] string AName) {
    System.ComponentModel.Component Result;
    Result = Borland.Vcl.TComponentHelper.FindComponent(this, AName);
    return Result;
  }
  
  public void FreeNotification( System.ComponentModel. Component AComponent) {
    Borland.Vcl.TComponentHelper.FreeNotification(this, AComponent);
  }
  
  public void RemoveFreeNotification( System.ComponentModel. Component AComponent) {
    Borland.Vcl.TComponentHelper.RemoveFreeNotification(this, AComponent);
  }
  
  public Borland.Vcl.TComponentEnumerator GetEnumerator() {
    Borland.Vcl.TComponentEnumerator Result;
    Result = Borland.Vcl.TComponentHelper.GetEnumerator(this);
    return Result;
  }
  
  public virtual System.ComponentModel.Component GetParentComponent() {
    System.ComponentModel.Component Result;
    Result = Borland.Vcl.TComponentHelper.GetParentComponent(this);
    return Result;
  }
  
  public virtual string GetNamePath() {
    string Result;
    Result = Borland.Vcl.TComponentHelper.GetNamePath(this);
    return Result;
  }
  
  public virtual bool HasParent() {
    bool Result;
    Result = Borland.Vcl.TComponentHelper.HasParent(this);
    return Result;
  }
  
  public void InsertComponent( System.ComponentModel. Component AComponent) {
    Borland.Vcl.TComponentHelper.InsertComponent(this, AComponent);
  }
  
  public void RemoveComponent( System.ComponentModel. Component AComponent) {
    Borland.Vcl.TComponentHelper.RemoveComponent(this, AComponent);
  }
  
  public virtual void SetParentComponent( System.ComponentModel. Component Value) {
    Borland.Vcl.TComponentHelper.SetParentComponent(this, Value);
  }
  
  public void SetSubComponent(bool IsSubComponent) {
    Borland.Vcl.TComponentHelper.SetSubComponent(this, IsSubComponent);
  }
  
  public virtual bool UpdateAction( Borland.Vcl.TBasicAction Action) {
    bool Result;
    Result = Borland.Vcl.TComponentHelper.UpdateAction(this, Action);
    return Result;
  }
  
  public bool IsImplementorOf( [System.Runtime.InteropServices.In][Borland.Delphi.IInterface] object I) {
    bool Result;
    Result = Borland.Vcl.TComponentHelper.IsImplementorOf(this, I);
    return Result;
  }
  
  public bool ReferenceInterface( [System.Runtime.InteropServices.In][Borland.Delphi.IInterface] object I,  Borland.Vcl.TOperation Operation) {
    bool Result;
    Result = Borland.Vcl.TComponentHelper.ReferenceInterface(this, I, Operation);
    return Result;
  }
  
  /// <summary>
  /// Static, so it can rename any Component instance passed in, not only a TLra_ConvertHelper.
  /// </summary>
  public static void ChangeComponentName( System.ComponentModel. Component Instance, [System.Runtime.InteropServices.In] string NewName) {
    Borland.Vcl.TComponentHelper.ChangeComponentName(Instance, NewName);
  }
  
  public static void SetComponentParent( System.ComponentModel. Component Instance,  System.ComponentModel. Component Parent) {
    Borland.Vcl.TComponentHelper.SetComponentParent(Instance, Parent);
  }
  
  /// <summary>
  /// AssignTo and Assign forward to TPersistentHelper rather than TComponentHelper; only AssignTo
  /// has an IPersistentVirtuals entry for overrides.
  /// </summary>
  protected internal virtual void AssignTo( System.MarshalByRefObject Dest) {
    Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
  }
  
  void IPersistentVirtuals.AssignTo( System.MarshalByRefObject Dest) { 
    this.AssignTo(Dest);
  }
  
  public virtual void Assign( System.MarshalByRefObject Source) {
    Borland.Vcl.TPersistentHelper.Assign(this, Source);
  }
  
  public virtual Borland.Vcl.IDesignerNotify GetRootDesigner() {
    Borland.Vcl.IDesignerNotify Result;
    Result = Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
    return Result;
  }
  
  /// <summary>
  /// Free and ClassType go to TObjectHelper with this as the object.
  /// </summary>
  public void Free() {
    Borland.Delphi.TObjectHelper.Free(this);
  }
  
  public TClass ClassType() {
    TClass Result;
    Result = Borland.Delphi.TObjectHelper.ClassType(this);
    return Result;
  }
  
  /// <summary>
  /// Class-level methods are static and take the ap metaclass as Self instead of an instance, so
  /// they can be called as ClassName(ap.Instance) without any TLra_ConvertHelper object.
  /// </summary>
  [Borland.Delphi.TMethodAttribute(4u)]
  public static string ClassName(TLra_ConvertHelper.ap Self) {
    string Result;
    Result = Borland.Delphi.TObjectHelper.ClassName(Self);
    return Result;
  }
  
  [Borland.Delphi.TMethodAttribute(4u)]
  public static bool ClassNameIs(TLra_ConvertHelper.ap Self, [System.Runtime.InteropServices.In] string Name) {
    bool Result;
    Result = Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    return Result;
  }
  
  [Borland.Delphi.TMethodAttribute(4u)]
  public static TClass ClassParent(TLra_ConvertHelper.ap Self) {
    TClass Result;
    Result = Borland.Delphi.TObjectHelper.ClassParent(Self);
    return Result;
  }
  
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Type ClassInfo(TLra_ConvertHelper.ap Self) {
    System.Type Result;
    Result = Borland.Delphi.TObjectHelper.ClassInfo(Self);
    return Result;
  }
  
  [Borland.Delphi.TMethodAttribute(4u)]
  public static bool InheritsFrom(TLra_ConvertHelper.ap Self, TClass AClass) {
    bool Result;
    Result = Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    return Result;
  }
  
  [Borland.Delphi.TMethodAttribute(4u)]
  public static System.Reflection.MemberInfo MethodAddress(TLra_ConvertHelper.ap Self, [System.Runtime.InteropServices.In] string AName) {
    System.Reflection.MemberInfo Result;
    Result = Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    return Result;
  }
  
  [Borland.Delphi.TMethodAttribute(4u)]
  public static string MethodName(TLra_ConvertHelper.ap Self, System.Reflection.MemberInfo ACode) {
    string Result;
    Result = Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    return Result;
  }
  
  /// <summary>
  /// FieldAddress and Dispatch are instance-level again and pass this; because Message is passed by
  /// ref, the helper can replace it.
  /// </summary>
  public object FieldAddress([System.Runtime.InteropServices.In] string AName) {
    object Result;
    Result = Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    return Result;
  }
  
  public void Dispatch( ref object Message) {
    Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
  }
  
  /// <summary>
  /// Unlike the owner constructor, this one makes no TComponentHelper.Create call, so no owner is
  /// passed; the metaclass's parameterless Create builds instances this way.
  /// </summary>
  public TLra_ConvertHelper() {
  }
  
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class ap : TClass {
      /// <summary>
      /// Single shared metaclass object, set by the static constructor; the new modifier hides the
      /// Instance member inherited from TClass.
      /// </summary>
      public static new ap Instance;
    /// <summary>
    /// Stores TLra_ConvertHelper's type handle in FInstanceTypeHandle, which ties this metaclass to
    /// that class.
    /// </summary>
    public ap() {
      FInstanceTypeHandle = typeof(TLra_ConvertHelper).TypeHandle;
    }
    
    /// <summary>
    /// Creates Instance first, then forces TLra_ConvertHelper's static constructor to run, so
    /// class-level setup is done before the metaclass is used.
    /// </summary>
    static ap() {
      Instance = new TLra_ConvertHelper.ap();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_ConvertHelper).TypeHandle);
    }
    
    /// <summary>
    /// Passes a null component because this runs at class level, with no instance to hand the
    /// helper.
    /// </summary>
    protected internal virtual void UpdateRegistry(bool Register, [System.Runtime.InteropServices.In] string ClassID, [System.Runtime.InteropServices.In] string ProgID) {
      Borland.Vcl.TComponentHelper.UpdateRegistry((System.ComponentModel.Component)null, Register, ClassID, ProgID);
    }
    
    /// <summary>
    /// Factory used through the metaclass; it returns the new component typed as object, so callers
    /// must cast it.
    /// </summary>
    public virtual object Create( System.ComponentModel. Component AOwner) {
      object Result = new TLra_ConvertHelper(AOwner);
      return Result;
    }
    
    /// <summary>
    /// Uses the parameterless constructor, so the new component gets no owner.
    /// </summary>
    public virtual object Create() {
      object Result = new TLra_ConvertHelper();
      return Result;
    }
  }
}
}
