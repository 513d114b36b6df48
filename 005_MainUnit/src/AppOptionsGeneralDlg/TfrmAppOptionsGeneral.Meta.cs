/*
 * Gives the TfrmAppOptionsGeneral form a single shared class-reference object that can build it.
 * Static construction creates that object and then runs the form's type initializer; the object's
 * constructor links it to the form's type handle and to the TAForm parent object; Create and
 * CreateNew construct forms for an owner.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;
using ADODB;
using Analysis.SLA;
using Analysis.Logger;
using Analysis.Reporting;
using Analysis.Services;
using Borland.Vcl;
using LraBaseForm;
using LraGlobals;
using Microsoft.Win32;
using Directory = System.IO.Directory;
using Path = System.IO.Path;
using StreamReader = System.IO.StreamReader;
using DirectoryInfo = System.IO.DirectoryInfo;
namespace AppOptionsGeneralDlg
{
   [Borland.Delphi.TUnitName("AppOptionsGeneralDlg")]
   public partial class TfrmAppOptionsGeneral : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTfrmAppOptionsGeneral : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; assigned in the static constructor.
         /// </summary>
         public static new MetaTfrmAppOptionsGeneral Instance;
         public MetaTfrmAppOptionsGeneral()
         {
            FInstanceTypeHandle = typeof(TfrmAppOptionsGeneral).TypeHandle;
            // The parent link is the base form's shared object.
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTfrmAppOptionsGeneral()
         {
            Instance = new TfrmAppOptionsGeneral.MetaTfrmAppOptionsGeneral();
            // Placed after the assignment above so the form's type initializer sees a set
            // Instance.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfrmAppOptionsGeneral).TypeHandle);
         }
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TfrmAppOptionsGeneral(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e pass through unchanged to the form's constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TfrmAppOptionsGeneral(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
