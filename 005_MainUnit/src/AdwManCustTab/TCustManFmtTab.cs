/*
 * Provides one shared class-reference object for the TCustManFmtTab form, through which the form
 * can be constructed generically. The static constructor creates it, the instance constructor
 * fills in the form's type handle and the TAForm-level parent, and Create or CreateNew build a
 * form for a given owner.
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
namespace AdwManCustTab
{
   [Borland.Delphi.TUnitName("AdwManCustTab")]
   public partial class TCustManFmtTab : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTCustManFmtTab : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         public static new MetaTCustManFmtTab Instance;
         public MetaTCustManFmtTab()
         {
            // The type handle ties this object to TCustManFmtTab, while FClassParent points at the
            // base form's shared object.
            FInstanceTypeHandle = typeof(TCustManFmtTab).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTCustManFmtTab()
         {
            Instance = new TCustManFmtTab.MetaTCustManFmtTab();
            // Runs after Instance is assigned, so the form's type initializer can rely on it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustManFmtTab).TypeHandle);
         }
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TCustManFmtTab(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e are forwarded unchanged to the form's matching constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TCustManFmtTab(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
