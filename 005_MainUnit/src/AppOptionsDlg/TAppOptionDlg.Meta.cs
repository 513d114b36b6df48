/*
 * Holds one shared class-reference object for the TAppOptionDlg form, through which new forms are
 * constructed. A static constructor creates the object and then forces the form's type
 * initializer; the instance constructor records the form's type handle and the TAForm-level
 * parent; Create and CreateNew each return a new form.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using ADODB;
using Analysis.SLA;
using Analysis.Logger;
using Analysis.Reporting;
using Analysis.Services;
using Borland.Vcl;
using LraBaseForm;
using LraGlobals;
using Microsoft.Win32;
using Directory = System.IO.Directory;
using Path = System.IO.Path;
using StreamReader = System.IO.StreamReader;
using DirectoryInfo = System.IO.DirectoryInfo;
using System.Web;
using System.Windows.Forms.VisualStyles;
namespace AppOptionsDlg
{
   [Borland.Delphi.TUnitName("AppOptionsDlg")]
   public partial class TAppOptionDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTAppOptionDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; set by the static constructor below.
         /// </summary>
         public static new MetaTAppOptionDlg Instance;
         public MetaTAppOptionDlg()
         {
            FInstanceTypeHandle = typeof(TAppOptionDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTAppOptionDlg()
         {
            Instance = new TAppOptionDlg.MetaTAppOptionDlg();
            // Runs once Instance exists, so the form's type initializer finds it assigned.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAppOptionDlg).TypeHandle);
         }
         /// <summary>
         /// Builds a TAppOptionDlg owned by aOwner and returns it as object.
         /// </summary>
         public virtual object Create(System.ComponentModel.Component aOwner)
         {
            object result = new TAppOptionDlg(aOwner);
            return result;
         }
         /// <summary>
         /// Forwards Dummy and e unchanged to the three-argument constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TAppOptionDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
