/*
 * Keeps one shared class-reference object for the TSrcInputDlg form, through which the form can be
 * constructed. The static constructor builds the object, then triggers the form's type
 * initializer; the instance constructor stores the form's type handle and the TAForm parent;
 * Create and CreateNew each return a new form.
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
namespace ImpSrcDlg
{
   [Borland.Delphi.TUnitName("ImpSrcDlg")]
   public partial class TSrcInputDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTSrcInputDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; filled in the static constructor.
         /// </summary>
         public static new MetaTSrcInputDlg Instance;
         public MetaTSrcInputDlg()
         {
            FInstanceTypeHandle = typeof(TSrcInputDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTSrcInputDlg()
         {
            Instance = new TSrcInputDlg.MetaTSrcInputDlg();
            // Instance already exists here, so the form's type initializer can read it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSrcInputDlg).TypeHandle);
         }
         /// <summary>
         /// Creates a form owned by AOwner, typed as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TSrcInputDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e pass through unchanged.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TSrcInputDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
