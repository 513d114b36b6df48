/*
 * Defines the single shared class-reference object for the TSQPropDlg form, used to construct it.
 * A static constructor creates the object before forcing the form's type initializer; the instance
 * constructor records the form's type handle and the TAForm-level parent; Create and CreateNew
 * build forms for an owner.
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
namespace SQSPropDlg
{
   [Borland.Delphi.TUnitName("SQSPropDlg")]
   public partial class TSQPropDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTSQPropDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the inherited Instance; set by the static constructor.
         /// </summary>
         public static new MetaTSQPropDlg Instance;
         public MetaTSQPropDlg()
         {
            FInstanceTypeHandle = typeof(TSQPropDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTSQPropDlg()
         {
            Instance = new TSQPropDlg.MetaTSQPropDlg();
            // Follows the assignment, so the form's type initializer sees Instance set.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSQPropDlg).TypeHandle);
         }
         /// <summary>
         /// Returns a new form owned by AOwner as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TSQPropDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e reach the form's constructor unchanged.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TSQPropDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
