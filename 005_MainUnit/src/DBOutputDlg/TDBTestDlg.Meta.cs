/*
 * Holds one shared class-reference object for the TDBTestDlg form, which callers use to construct
 * the form. The static constructor creates that object, then runs the form's type initializer; the
 * instance constructor records the form's type handle and its TAForm parent; Create and CreateNew
 * construct new forms.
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
namespace DBOutputDlg
{
   [Borland.Delphi.TUnitName("DBOutputDlg")]
   public partial class TDBTestDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTDBTestDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; assigned by the static constructor.
         /// </summary>
         public static new MetaTDBTestDlg Instance;
         public MetaTDBTestDlg()
         {
            FInstanceTypeHandle = typeof(TDBTestDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTDBTestDlg()
         {
            Instance = new TDBTestDlg.MetaTDBTestDlg();
            // Comes after the assignment, so the form's type initializer already sees Instance.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBTestDlg).TypeHandle);
         }
         /// <summary>
         /// Returns a new form for AOwner as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TDBTestDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e pass unchanged to the form's constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TDBTestDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
