/*
 * Supplies one shared class-reference object for the TScenSchDlg form, through which forms are
 * built. The static constructor creates it and then forces the form's type initializer; the
 * instance constructor records the form's type handle and the TAForm-level parent; Create and
 * CreateNew return new forms for an owner.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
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
namespace ScenarioSchDlg
{
   [Borland.Delphi.TUnitName("ScenarioSchDlg")]
   public partial class TScenSchDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTScenSchDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the inherited Instance; filled by the static constructor.
         /// </summary>
         public static new MetaTScenSchDlg Instance;
         public MetaTScenSchDlg()
         {
            FInstanceTypeHandle = typeof(TScenSchDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTScenSchDlg()
         {
            Instance = new TScenSchDlg.MetaTScenSchDlg();
            // Placed after the assignment so the form's type initializer finds Instance set.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TScenSchDlg).TypeHandle);
         }
         /// <summary>
         /// Builds a form owned by AOwner, returned as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TScenSchDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e go unchanged to the form's constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TScenSchDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
