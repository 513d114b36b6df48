/*
 * Sets up a single class-reference object for the TAdwTimeRangeDlg form so the form can be created
 * through it. A static constructor makes the object and forces the form's type initializer; the
 * instance constructor records the form's type handle and the TAForm parent; Create and CreateNew
 * then construct forms.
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
namespace AdwTimeRange
{
   [Borland.Delphi.TUnitName("AdwTimeRange")]
   public partial class TAdwTimeRangeDlg : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTAdwTimeRangeDlg : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         public static new MetaTAdwTimeRangeDlg Instance;
         public MetaTAdwTimeRangeDlg()
         {
            FInstanceTypeHandle = typeof(TAdwTimeRangeDlg).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTAdwTimeRangeDlg()
         {
            // The order matters: Instance must exist before the next line triggers the form's type
            // initializer, which may read it.
            Instance = new TAdwTimeRangeDlg.MetaTAdwTimeRangeDlg();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAdwTimeRangeDlg).TypeHandle);
         }
         /// <summary>
         /// Builds a form owned by AOwner and returns it as object.
         /// </summary>
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TAdwTimeRangeDlg(AOwner);
            return result;
         }
         /// <summary>
         /// Same as Create, but passes Dummy and e to the three-argument constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TAdwTimeRangeDlg(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
