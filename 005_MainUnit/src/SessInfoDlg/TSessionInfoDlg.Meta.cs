/*
 * Keeps the single shared class-reference object for the TSessionInfoDlg form, used to construct
 * it. Static construction makes the object, then triggers the form's type initializer; the
 * instance constructor ties the object to the form's type handle and the TAForm parent; Create and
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
namespace SessInfoDlg
{
   [Borland.Delphi.TUnitName("SessInfoDlg")]
   public partial class TSessionInfoDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTSessionInfoDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; the static constructor sets it.
         /// </summary>
         public static new MetaTSessionInfoDlg Instance;
         public MetaTSessionInfoDlg()
         {
            FInstanceTypeHandle = typeof(TSessionInfoDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTSessionInfoDlg()
         {
            Instance = new TSessionInfoDlg.MetaTSessionInfoDlg();
            // Comes after the assignment, so the form's type initializer can read Instance.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSessionInfoDlg).TypeHandle);
         }
         /// <summary>
         /// Returns a new form owned by AOwner, typed as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TSessionInfoDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e are passed unchanged to the form's constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TSessionInfoDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
