/*
 * Holds the one shared class-reference object for the TTScenarioForm form, letting callers
 * construct it through that object. The static constructor creates the object, then runs the
 * form's type initializer; the instance constructor stores the form's type handle and the TAForm
 * parent; Create and CreateNew construct new forms.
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
namespace ScenarioForm
{
   [Borland.Delphi.TUnitName("ScenarioForm")]
   public partial class TTScenarioForm : LraBaseForm.TAForm
   {
      [System.CLSCompliant(false), ComVisible(false)]
      public class MetaTTScenarioForm : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
      {
         /// <summary>
         /// Hides the base Instance; the static constructor assigns it.
         /// </summary>
         public static new MetaTTScenarioForm Instance;
         public MetaTTScenarioForm()
         {
            FInstanceTypeHandle = typeof(TTScenarioForm).TypeHandle;
            // Parent is the base form's shared object.
            FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
         }
         static MetaTTScenarioForm()
         {
            Instance = new TTScenarioForm.MetaTTScenarioForm();
            // Runs after Instance is assigned, so the form's type initializer can use it.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTScenarioForm).TypeHandle);
         }
         public override object Create(System.ComponentModel.Component AOwner)
         {
            object result = new TTScenarioForm(AOwner);
            return result;
         }
         /// <summary>
         /// Dummy and e are forwarded unchanged.
         /// </summary>
         public override object CreateNew(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)]int Dummy, [DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault), In]Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e)
         {
            object result = new TTScenarioForm(AOwner, Dummy, e);
            return result;
         }
      }
   }
}
