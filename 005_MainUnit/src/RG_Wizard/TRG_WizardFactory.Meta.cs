namespace RG_Wizard
{
  public partial class TRG_WizardFactory
  {
    /// <summary>Class reference of TRG_WizardFactory (Borland.Delphi.TClass: instance type, class parent).</summary>
    public class MetaClass : Borland.Delphi.TClass
    {
      public static readonly MetaClass Instance = new MetaClass();
      public MetaClass()
      {
        this.FInstanceTypeHandle = typeof(TRG_WizardFactory).TypeHandle;
      }
    }
  }
}
