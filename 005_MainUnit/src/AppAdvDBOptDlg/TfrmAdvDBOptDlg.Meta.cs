/*
 * Keeps a single class-reference object for the TfrmAdvDBOptDlg form, through which the form can
 * be built. The static constructor creates the object and triggers the form's type initializer;
 * the instance constructor links the object to the form type and to the TAForm parent; Create and
 * CreateNew make the forms.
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
namespace AppAdvDBOptDlg
{
   [Borland.Delphi.TUnitName("AppAdvDBOptDlg")]
   public partial class TfrmAdvDBOptDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTfrmAdvDBOptDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         public static new MetaTfrmAdvDBOptDlg Instance;
         public MetaTfrmAdvDBOptDlg()
         {
            FInstanceTypeHandle = typeof(TfrmAdvDBOptDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTfrmAdvDBOptDlg()
         {
            Instance = new TfrmAdvDBOptDlg.MetaTfrmAdvDBOptDlg();
            // Called after Instance is set, so the form's type initializer, run at most once, sees
            // a ready object.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmAdvDBOptDlg).TypeHandle);
         }
         /// <summary>
         /// Returns a new form owned by AOwner, typed as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TfrmAdvDBOptDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e go straight through to the form's constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TfrmAdvDBOptDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
