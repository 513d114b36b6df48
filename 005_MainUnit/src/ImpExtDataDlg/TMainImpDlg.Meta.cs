/*
 * Provides the single shared class-reference object for the TMainImpDlg form, so the form can be
 * built through it. Static construction creates the object and then forces the form's type
 * initializer; the object stores the form's type handle and the TAForm-level parent; Create and
 * CreateNew construct forms for an owner.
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
using ADODB;
using Borland.Vcl;
using LraBaseForm;
using LraGlobals;
using Microsoft.Win32;
using Directory = System.IO.Directory;
using Path = System.IO.Path;
using StreamReader = System.IO.StreamReader;
using DirectoryInfo = System.IO.DirectoryInfo;
namespace ImpExtDataDlg
{
   [Borland.Delphi.TUnitName("ImpExtDataDlg")]
   public partial class TMainImpDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTMainImpDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the inherited Instance; the static constructor sets it.
         /// </summary>
         public static new MetaTMainImpDlg Instance;
         public MetaTMainImpDlg()
         {
            FInstanceTypeHandle = typeof(TMainImpDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTMainImpDlg()
         {
            Instance = new TMainImpDlg.MetaTMainImpDlg();
            // Ordered after the assignment so the form's type initializer finds Instance ready.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMainImpDlg).TypeHandle);
         }
         /// <summary>
         /// Result is returned as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TMainImpDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Forwards Dummy and e unchanged to the form's constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TMainImpDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
