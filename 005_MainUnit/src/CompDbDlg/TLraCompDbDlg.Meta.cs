/*
 * Sets up the single shared class-reference object for the TLraCompDbDlg form, through which forms
 * are constructed. A static constructor builds the object before forcing the form's type
 * initializer; the instance constructor holds the form's type handle and the TAForm parent; Create
 * and CreateNew return new forms.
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
namespace CompDbDlg
{
   [Borland.Delphi.TUnitName("CompDbDlg")]
   public partial class TLraCompDbDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTLraCompDbDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; the static constructor assigns it.
         /// </summary>
         public static new MetaTLraCompDbDlg Instance;
         public MetaTLraCompDbDlg()
         {
            // Links this object to TLraCompDbDlg and, through FClassParent, to the base form's
            // shared object.
            FInstanceTypeHandle = typeof(TLraCompDbDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTLraCompDbDlg()
         {
            Instance = new TLraCompDbDlg.MetaTLraCompDbDlg();
            // Instance is set before this runs, so the form's type initializer can use it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLraCompDbDlg).TypeHandle);
         }
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TLraCompDbDlg(AOwner);
            return result;
         }
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TLraCompDbDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
