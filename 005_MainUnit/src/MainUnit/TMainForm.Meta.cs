/*
 * Gives TMainForm, an LraBaseForm.TAForm subclass that implements MainUnitInf.IMainForm, a
 * metaclass that builds it through Create or CreateNew. Unlike its siblings, this metaclass stores
 * its single object in an internal field, FFactory, and declares no Instance of its own.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace MainUnit
{
	[Borland.Delphi.TUnitName("MainUnit")]
	public partial class TMainForm : LraBaseForm.TAForm, MainUnitInf.IMainForm
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTMainForm : LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb
		{
			/// <summary>
			/// Because no hiding Instance is declared, MetaTMainForm.Instance names the field
			/// inherited from the base metaclass; the object built here is reachable only as
			/// FFactory, and only inside this assembly.
			/// </summary>
			internal static MetaTMainForm FFactory;
			
			public MetaTMainForm()
			{
				this.FInstanceTypeHandle = typeof(TMainForm).TypeHandle;
				base.FClassParent = LraBaseForm.TAForm.__n04db1b7e743ef8a0956531cb.Instance;
			} //Create
			
			static MetaTMainForm()
			{
				FFactory = new TMainForm.MetaTMainForm();
				// FFactory is set before this call, so the form's static constructor can read it
				// without getting null.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMainForm).TypeHandle);
			} //_cctor
			
			public override object Create(System.ComponentModel.Component AOwner)
			{
				return new TMainForm(AOwner);
			} //Create
			
			public override object CreateNew(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.DefaultParameterValue(Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 p2)
			{
				// Dummy and p2 go through unchanged, with declared defaults of 0 and wpDefault.
				return new TMainForm(AOwner, Dummy, p2);
			} //CreateNew
		} //MetaTMainForm
	} //TMainForm
} //MainUnit
