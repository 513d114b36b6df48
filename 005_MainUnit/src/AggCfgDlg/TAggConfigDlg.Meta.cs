/*
 * Defines the one shared class-reference object for the TAggConfigDlg form, which callers can use
 * to construct it. Static construction creates the object and then runs the form's type
 * initializer; the object knows the form's type handle and its TAForm parent, and Create and
 * CreateNew return new forms.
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
namespace AggCfgDlg
{
   [Borland.Delphi.TUnitName("AggCfgDlg")]
   public partial class TAggConfigDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTAggConfigDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Declared new to hide the base Instance; the static constructor fills it.
         /// </summary>
         public static new MetaTAggConfigDlg Instance;
         public MetaTAggConfigDlg()
         {
            // FInstanceTypeHandle and FClassParent are the two links this constructor sets; it
            // initializes nothing else.
            FInstanceTypeHandle = typeof(TAggConfigDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTAggConfigDlg()
         {
            Instance = new TAggConfigDlg.MetaTAggConfigDlg();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAggConfigDlg).TypeHandle);
         }
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TAggConfigDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Forwards owner, Dummy and e unchanged to the form's three-argument constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TAggConfigDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
