/*
 * Keeps the single shared class-reference object for the TfrmAppOptionsWebPageBreakdown form, so
 * the form can be built through that object. Its static constructor creates the object and
 * afterwards forces the form's type initializer; the instance constructor ties the object to the
 * form's type handle and to the TAForm parent; Create and CreateNew construct forms for an owner.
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
namespace AppOptionsWebPageBreakdownDlg
{
   [Borland.Delphi.TUnitName("AppOptionsWebPageBreakdownDlg")]
   public partial class TfrmAppOptionsWebPageBreakdown : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTfrmAppOptionsWebPageBreakdown : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; set by the static constructor.
         /// </summary>
         public static new MetaTfrmAppOptionsWebPageBreakdown Instance;
         public MetaTfrmAppOptionsWebPageBreakdown()
         {
            FInstanceTypeHandle = typeof(TfrmAppOptionsWebPageBreakdown).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTfrmAppOptionsWebPageBreakdown()
         {
            Instance = new TfrmAppOptionsWebPageBreakdown.MetaTfrmAppOptionsWebPageBreakdown();
            // Runs after Instance is assigned, so the form's type initializer can read it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmAppOptionsWebPageBreakdown).TypeHandle);
         }
         /// <summary>
         /// Creates one form owned by AOwner and returns it as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TfrmAppOptionsWebPageBreakdown(AOwner);
            return result;
         }
         /// <summary>
         /// Passes Dummy and e unchanged to the form's constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TfrmAppOptionsWebPageBreakdown(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
