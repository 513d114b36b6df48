/*
 * Gives the TCustAdvCustTab form one shared class-reference object that can construct it without
 * naming the type. The static constructor builds that object, whose instance constructor records
 * the form's type handle and the TAForm-level parent object; Create and CreateNew then build forms
 * for an owner.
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
namespace AdwAdvCustDlg
{
   [Borland.Delphi.TUnitName("AdwAdvCustDlg")]
   public partial class TCustAdvCustTab : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTCustAdvCustTab : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the inherited Instance and is filled once, by the static constructor below.
         /// </summary>
         public static new MetaTCustAdvCustTab Instance;
         public MetaTCustAdvCustTab()
         {
            FInstanceTypeHandle = typeof(TCustAdvCustTab).TypeHandle;
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTCustAdvCustTab()
         {
            Instance = new TCustAdvCustTab.MetaTCustAdvCustTab();
            // Instance is assigned before this call, so code in the form's type initializer that
            // reads it finds it set.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustAdvCustTab).TypeHandle);
         }
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TCustAdvCustTab(AOwner);
            return result;
         }
         /// <summary>
         /// Both extra arguments are passed unchanged to the form's three-argument constructor.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TCustAdvCustTab(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
