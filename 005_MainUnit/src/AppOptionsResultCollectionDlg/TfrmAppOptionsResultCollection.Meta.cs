/*
 * Supplies the one shared class-reference object for the TfrmAppOptionsResultCollection form,
 * letting callers construct the form through it. The static constructor makes the object, then
 * forces the form's type initializer to run; the instance constructor stores the form's type
 * handle and points its parent at the TAForm-level object; Create and CreateNew construct new
 * forms.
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
namespace AppOptionsResultCollectionDlg
{
   [Borland.Delphi.TUnitName("AppOptionsResultCollectionDlg")]
   public partial class TfrmAppOptionsResultCollection : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTfrmAppOptionsResultCollection : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the inherited Instance; the static constructor below fills it.
         /// </summary>
         public static new MetaTfrmAppOptionsResultCollection Instance;
         public MetaTfrmAppOptionsResultCollection()
         {
            FInstanceTypeHandle = typeof(TfrmAppOptionsResultCollection).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTfrmAppOptionsResultCollection()
         {
            Instance = new TfrmAppOptionsResultCollection.MetaTfrmAppOptionsResultCollection();
            // Instance is assigned first, so the form's type initializer, which runs at most once,
            // can already use it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmAppOptionsResultCollection).TypeHandle);
         }
         /// <summary>
         /// Returns a new form for AOwner, typed as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TfrmAppOptionsResultCollection(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e are forwarded as given.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TfrmAppOptionsResultCollection(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
