/*
 * Maintains one shared class-reference object for the TBuildDelDlg form, used to construct the
 * form. The static constructor creates the object and then triggers the form's type initializer;
 * the instance constructor records the form's type handle and the TAForm-level parent; Create and
 * CreateNew build new forms.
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
namespace BuildSepDlg
{
   [Borland.Delphi.TUnitName("BuildSepDlg")]
   public partial class TBuildDelDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTBuildDelDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the inherited Instance; filled by the static constructor.
         /// </summary>
         public static new MetaTBuildDelDlg Instance;
         public MetaTBuildDelDlg()
         {
            FInstanceTypeHandle = typeof(TBuildDelDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTBuildDelDlg()
         {
            Instance = new TBuildDelDlg.MetaTBuildDelDlg();
            // Follows the assignment so the form's type initializer finds Instance set.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TBuildDelDlg).TypeHandle);
         }
         /// <summary>
         /// Builds a form owned by AOwner, returned as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TBuildDelDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e reach the three-argument constructor unchanged.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TBuildDelDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
