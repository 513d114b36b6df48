/*
 * Provides the shared class-reference object for the TfrmAppOptionsDatabase form, so the form can
 * be created through it. The static constructor builds the object before forcing the form's type
 * initializer; the instance constructor stores the form's type handle and the TAForm-level parent;
 * Create and CreateNew each construct one form per call.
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
namespace AppOptionsDatabaseDlg
{
   [Borland.Delphi.TUnitName("AppOptionsDatabaseDlg")]
   public partial class TfrmAppOptionsDatabase : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTfrmAppOptionsDatabase : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the inherited Instance; the static constructor here assigns it.
         /// </summary>
         public static new MetaTfrmAppOptionsDatabase Instance;
         public MetaTfrmAppOptionsDatabase()
         {
            FInstanceTypeHandle = typeof(TfrmAppOptionsDatabase).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTfrmAppOptionsDatabase()
         {
            Instance = new TfrmAppOptionsDatabase.MetaTfrmAppOptionsDatabase();
            // Instance is ready before this, so the form's type initializer can read it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmAppOptionsDatabase).TypeHandle);
         }
         /// <summary>
         /// Result comes back as object; callers cast it.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TfrmAppOptionsDatabase(AOwner);
            return result;
         }
         /// <summary>
         /// Passes Dummy and e unchanged to the form's matching constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TfrmAppOptionsDatabase(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
