/*
 * Gives each of several classes a singleton class-reference object of the Borland.Delphi.TClass
 * kind, so that code can build an instance through a reference whose concrete type is chosen at
 * run time. Every nested *Class type stores the type handle of its outer class and, where it has
 * one, the Instance of its parent's class-reference type in FClassParent. Together these form a
 * chain that mirrors the inheritance of the outer classes. The chains run through
 * TExternalDataFileClass, through TAdw_Loader75Class and loader_6.TLra_DbLoader6, and through
 * TMainDataImportClass, which stands alone. Each CreateInstance override calls the matching outer
 * constructor, so a call through a variable typed as a parent class reference still yields the
 * derived object.
 */
namespace AdwEngine
{
 /// <summary>
 /// TAdw_Loader75
 /// </summary>
 [Borland.Delphi.TUnitName("AdwEngine")]
 public partial class TAdw_Loader75 : loader_6.TLra_DbLoader6
 {
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.CLSCompliant(false)]
  public partial class TAdw_Loader75Class : loader_6.TLra_DbLoader6.__nb132cccbeb3e1e84d41e7942
  {
   /// <summary>
   /// The shared class-reference object for TAdw_Loader75, assigned once by the static constructor
   /// below.
   /// </summary>
   public static TAdw_Loader75Class Instance;
   /// <summary>
   /// Records which outer type this class reference creates and links it to the parent's class
   /// reference, the way each nested *Class constructor here does.
   /// </summary>
   public TAdw_Loader75Class()
   {
    FInstanceTypeHandle = typeof(TAdw_Loader75).TypeHandle;
    // The parent link uses the nested type of loader_6.TLra_DbLoader6 by its name as it stands.
    // Reading its Instance runs that type's static constructor first if it has not run yet.
    FClassParent = loader_6.TLra_DbLoader6.__nb132cccbeb3e1e84d41e7942.Instance;
   }
   /// <summary>
   /// The singleton is assigned before the outer type's class constructor is forced to run, so code
   /// in that constructor already finds Instance set.
   /// </summary>
   static TAdw_Loader75Class()
   {
    Instance = new TAdw_Loader75.TAdw_Loader75Class();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAdw_Loader75).TypeHandle);
   }
   /// <summary>
   /// Declared virtual here with its own parameter list (a database module and a dirs collection),
   /// so it starts a separate overridable creation method and does not override the
   /// OutPutLocation-based one used by the file classes.
   /// </summary>
   public virtual object CreateInstance(database.TLra_DatabaseDataModule DatabaseDataModule, DirsCollection.TLra_DirsCollection DirsCollection)
   {
    object result = new TAdw_Loader75(DatabaseDataModule, DirsCollection);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TExternalDataFile
 /// </summary>
 [Borland.Delphi.TUnitName("AdwEngine")]
 public partial class TExternalDataFile
 {
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TExternalDataFileClass : Borland.Delphi.TClass
  {
   /// <summary>
   /// The root class reference of the external-file chain, which every OutPutLocation-based
   /// CreateInstance below overrides.
   /// </summary>
   public static TExternalDataFileClass Instance;
   /// <summary>
   /// No FClassParent is assigned here, unlike the derived class references. This type therefore
   /// sits directly under Borland.Delphi.TClass with whatever parent that base gives it.
   /// </summary>
   public TExternalDataFileClass()
   {
    FInstanceTypeHandle = typeof(TExternalDataFile).TypeHandle;
   }
   static TExternalDataFileClass()
   {
    Instance = new TExternalDataFile.TExternalDataFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TExternalDataFile).TypeHandle);
   }
   /// <summary>
   /// Virtual root of the file chain. A caller holding a TExternalDataFileClass reference that
   /// points at, say, TConvExcelFileClass.Instance gets a TConvExcelFile from this call.
   /// </summary>
   public virtual object CreateInstance(string OutPutLocation)
   {
    object result = new TExternalDataFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TExternalTextFile
 /// </summary>
 [Borland.Delphi.TUnitName("AdwEngine")]
 public partial class TExternalTextFile : TExternalDataFile, System.IDisposable
 {
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TExternalTextFileClass : TExternalDataFile.TExternalDataFileClass
  {
   public static TExternalTextFileClass Instance;
   /// <summary>
   /// Links to TExternalDataFileClass.Instance, so walking FClassParent from here reaches the root
   /// file class reference in one step.
   /// </summary>
   public TExternalTextFileClass()
   {
    FInstanceTypeHandle = typeof(TExternalTextFile).TypeHandle;
    FClassParent = TExternalDataFile.TExternalDataFileClass.Instance;
   }
   static TExternalTextFileClass()
   {
    Instance = new TExternalTextFile.TExternalTextFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TExternalTextFile).TypeHandle);
   }
   /// <summary>
   /// Overrides the root creation method so that the same OutPutLocation argument builds a
   /// TExternalTextFile.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TExternalTextFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TNTPrefMonitorFile
 /// </summary>
 [Borland.Delphi.TUnitName("AdwEngine")]
 public partial class TNTPrefMonitorFile : TExternalTextFile
 {
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.CLSCompliant(false)]
  public partial class TNTPrefMonitorFileClass : TExternalTextFile.TExternalTextFileClass
  {
   public static TNTPrefMonitorFileClass Instance;
   /// <summary>
   /// The parent is the text-file class reference, matching TNTPrefMonitorFile deriving from
   /// TExternalTextFile.
   /// </summary>
   public TNTPrefMonitorFileClass()
   {
    FInstanceTypeHandle = typeof(TNTPrefMonitorFile).TypeHandle;
    FClassParent = TExternalTextFile.TExternalTextFileClass.Instance;
   }
   static TNTPrefMonitorFileClass()
   {
    Instance = new TNTPrefMonitorFile.TNTPrefMonitorFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TNTPrefMonitorFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TNTPrefMonitorFile for the given output location.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TNTPrefMonitorFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TW2KPrefMonitorFile
 /// </summary>
 public partial class TW2KPrefMonitorFile : TExternalTextFile
 {
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TW2KPrefMonitorFileClass : TExternalTextFile.TExternalTextFileClass
  {
   public static TW2KPrefMonitorFileClass Instance;
   /// <summary>
   /// Also hangs under TExternalTextFileClass, as a sibling of the NT variant.
   /// </summary>
   public TW2KPrefMonitorFileClass()
   {
    FInstanceTypeHandle = typeof(TW2KPrefMonitorFile).TypeHandle;
    FClassParent = TExternalTextFile.TExternalTextFileClass.Instance;
   }
   static TW2KPrefMonitorFileClass()
   {
    Instance = new TW2KPrefMonitorFile.TW2KPrefMonitorFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TW2KPrefMonitorFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TW2KPrefMonitorFile for the given output location.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TW2KPrefMonitorFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TConvCSVFile
 /// </summary>
 [Borland.Delphi.TUnitName("AdwEngine")]
 public partial class TConvCSVFile : TExternalTextFile
 {
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TConvCSVFileClass : TExternalTextFile.TExternalTextFileClass
  {
   public static TConvCSVFileClass Instance;
   /// <summary>
   /// TConvCSVFileClass is itself the parent of TConvExcelFileClass further down, so this Instance
   /// must exist before that constructor reads it.
   /// </summary>
   public TConvCSVFileClass()
   {
    FInstanceTypeHandle = typeof(TConvCSVFile).TypeHandle;
    FClassParent = TExternalTextFile.TExternalTextFileClass.Instance;
   }
   static TConvCSVFileClass()
   {
    Instance = new TConvCSVFile.TConvCSVFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConvCSVFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TConvCSVFile. The Excel subclass overrides this method again.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TConvCSVFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TMultipalCSVFile
 /// </summary>
 public partial class TMultipalCSVFile : TExternalTextFile
 {
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.CLSCompliant(false)]
  public partial class TMultipalCSVFileClass : TExternalTextFile.TExternalTextFileClass
  {
   public static TMultipalCSVFileClass Instance;
   /// <summary>
   /// Parent of TMultipalExcelFileClass, with names used as they stand.
   /// </summary>
   public TMultipalCSVFileClass()
   {
    FInstanceTypeHandle = typeof(TMultipalCSVFile).TypeHandle;
    FClassParent = TExternalTextFile.TExternalTextFileClass.Instance;
   }
   static TMultipalCSVFileClass()
   {
    Instance = new TMultipalCSVFile.TMultipalCSVFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMultipalCSVFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TMultipalCSVFile for the given output location.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TMultipalCSVFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TConvExcelFile
 /// </summary>
 public partial class TConvExcelFile : TConvCSVFile
 {
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TConvExcelFileClass : TConvCSVFile.TConvCSVFileClass
  {
   public static TConvExcelFileClass Instance;
   /// <summary>
   /// Links to the CSV class reference rather than the text one, so the chain from here is
   /// TConvExcelFile, then TConvCSVFile, then TExternalTextFile, then TExternalDataFile.
   /// </summary>
   public TConvExcelFileClass()
   {
    FInstanceTypeHandle = typeof(TConvExcelFile).TypeHandle;
    FClassParent = TConvCSVFile.TConvCSVFileClass.Instance;
   }
   static TConvExcelFileClass()
   {
    Instance = new TConvExcelFile.TConvExcelFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConvExcelFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TConvExcelFile, overriding the CSV variant's creation.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TConvExcelFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TMultipalExcelFile
 /// </summary>
 public partial class TMultipalExcelFile : TMultipalCSVFile
 {
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.CLSCompliant(false)]
  public partial class TMultipalExcelFileClass : TMultipalCSVFile.TMultipalCSVFileClass
  {
   public static TMultipalExcelFileClass Instance;
   /// <summary>
   /// The chain from here is TMultipalExcelFile, then TMultipalCSVFile, then TExternalTextFile,
   /// then TExternalDataFile.
   /// </summary>
   public TMultipalExcelFileClass()
   {
    FInstanceTypeHandle = typeof(TMultipalExcelFile).TypeHandle;
    FClassParent = TMultipalCSVFile.TMultipalCSVFileClass.Instance;
   }
   static TMultipalExcelFileClass()
   {
    Instance = new TMultipalExcelFile.TMultipalExcelFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMultipalExcelFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TMultipalExcelFile for the given output location.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TMultipalExcelFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TCustomeExtFile
 /// </summary>
 public partial class TCustomeExtFile : TExternalTextFile
 {
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.CLSCompliant(false)]
  public partial class TCustomeExtFileClass : TExternalTextFile.TExternalTextFileClass
  {
   public static TCustomeExtFileClass Instance;
   /// <summary>
   /// A direct child of the text-file class reference.
   /// </summary>
   public TCustomeExtFileClass()
   {
    FInstanceTypeHandle = typeof(TCustomeExtFile).TypeHandle;
    FClassParent = TExternalTextFile.TExternalTextFileClass.Instance;
   }
   static TCustomeExtFileClass()
   {
    Instance = new TCustomeExtFile.TCustomeExtFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomeExtFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TCustomeExtFile for the given output location.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TCustomeExtFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TSiteScopeLogFile
 /// </summary>
 [Borland.Delphi.TUnitName("AdwEngine")]
 public partial class TSiteScopeLogFile : TExternalTextFile
 {
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TSiteScopeLogFileClass : TExternalTextFile.TExternalTextFileClass
  {
   public static TSiteScopeLogFileClass Instance;
   /// <summary>
   /// A direct child of the text-file class reference.
   /// </summary>
   public TSiteScopeLogFileClass()
   {
    FInstanceTypeHandle = typeof(TSiteScopeLogFile).TypeHandle;
    FClassParent = TExternalTextFile.TExternalTextFileClass.Instance;
   }
   static TSiteScopeLogFileClass()
   {
    Instance = new TSiteScopeLogFile.TSiteScopeLogFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSiteScopeLogFile).TypeHandle);
   }
   /// <summary>
   /// Returns a TSiteScopeLogFile for the given output location.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new TSiteScopeLogFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// THPOpenViewFile
 /// </summary>
 public partial class THPOpenViewFile : TExternalTextFile
 {
  [System.Runtime.InteropServices.ComVisible(false)]
  [System.CLSCompliant(false)]
  public partial class THPOpenViewFileClass : TExternalTextFile.TExternalTextFileClass
  {
   public static THPOpenViewFileClass Instance;
   /// <summary>
   /// A direct child of the text-file class reference.
   /// </summary>
   public THPOpenViewFileClass()
   {
    FInstanceTypeHandle = typeof(THPOpenViewFile).TypeHandle;
    FClassParent = TExternalTextFile.TExternalTextFileClass.Instance;
   }
   static THPOpenViewFileClass()
   {
    Instance = new THPOpenViewFile.THPOpenViewFileClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(THPOpenViewFile).TypeHandle);
   }
   /// <summary>
   /// Returns a THPOpenViewFile for the given output location.
   /// </summary>
   public override object CreateInstance(string OutPutLocation)
   {
    object result = new THPOpenViewFile(OutPutLocation);
    return result;
   }
  }
 }
 
 /// <summary>
 /// TMainDataImport
 /// </summary>
 public partial class TMainDataImport : System.IDisposable
 {
  [System.CLSCompliant(false)]
  [System.Runtime.InteropServices.ComVisible(false)]
  public partial class TMainDataImportClass : Borland.Delphi.TClass
  {
   /// <summary>
   /// A root class reference outside the file chain, since TMainDataImport does not derive from any
   /// of the file classes.
   /// </summary>
   public static TMainDataImportClass Instance;
   public TMainDataImportClass()
   {
    FInstanceTypeHandle = typeof(TMainDataImport).TypeHandle;
   }
   static TMainDataImportClass()
   {
    Instance = new TMainDataImport.TMainDataImportClass();
    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMainDataImport).TypeHandle);
   }
   /// <summary>
   /// Virtual with a string parameter named sCustMonDeFile. It is not an override, so calls through
   /// the file chain's CreateInstance never reach it.
   /// </summary>
   public virtual object CreateInstance(string sCustMonDeFile)
   {
    object result = new TMainDataImport(sCustMonDeFile);
    return result;
   }
  }
 }
}
