/*
 * Holds the single class-reference object for the TCustFormatDlg form, letting callers that have
 * only this object create the form. Its static constructor makes the object; the instance
 * constructor stores the form's type handle and sets the parent to the TAForm-level object; Create
 * and CreateNew construct new forms.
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
namespace AdwCustFormatFrm
{
   [Borland.Delphi.TUnitName("AdwCustFormatFrm")]
   public partial class TCustFormatDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTCustFormatDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Replaces the base Instance for this type; assigned by the static constructor.
         /// </summary>
         public static new MetaTCustFormatDlg Instance;
         public MetaTCustFormatDlg()
         {
            FInstanceTypeHandle = typeof(TCustFormatDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTCustFormatDlg()
         {
            Instance = new TCustFormatDlg.MetaTCustFormatDlg();
            // Forces the form's type initializer, which the runtime runs at most once; Instance is
            // already set by then.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustFormatDlg).TypeHandle);
         }
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TCustFormatDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Result is typed object, so callers cast it back to TCustFormatDlg.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TCustFormatDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
