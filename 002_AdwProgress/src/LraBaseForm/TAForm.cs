/*
 * Base form for the other forms here: when the system default language ID is 1041, it reads the
 * charset of stock object 17 and pushes it into the fonts of its child controls before normal show
 * handling. The nested metaclass links TAForm into the VCL class chain, and callDoShow lets
 * outside code run the same show step.
 */
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm.Units;

namespace LraBaseForm
{
	[Borland.Delphi.TUnitName("LraBaseForm")]
	public class TAForm : Borland.Vcl.TForm
	{
		/// <summary>
		/// TAForm's metaclass; the metaclasses of the forms derived from TAForm derive from it.
		/// </summary>
		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class __n04db1b7e743ef8a0956531cb : Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public static readonly __n04db1b7e743ef8a0956531cb Instance = new __n04db1b7e743ef8a0956531cb();

			public __n04db1b7e743ef8a0956531cb()
			{
				// Points the metaclass at TAForm's type and at TForm's metaclass as its parent,
				// mirroring the class inheritance.
				this.FInstanceTypeHandle = typeof(TAForm).TypeHandle;
				this.FClassParent = Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.Instance;
			}
		}

		protected override void DoShow()
		{
			Borland.Vcl.TFont GUIFont;
			if (Borland.Vcl.Units.Windows.GetSystemDefaultLangID() == 1041)
			{
				GUIFont = new Borland.Vcl.TFont();
				try
				{
					// Assigning the stock handle makes the TFont report that object's charset; the
					// TFont is freed in the finally block even if the update throws.
					GUIFont.Handle = Borland.Vcl.Units.Windows.GetStockObject(17);
					Units.LraBaseForm.RecursiveUpdateFontCharSet(this, GUIFont.Charset);
				}
				finally
				{
					((Borland.Vcl.TGraphicsObject)GUIFont).Free();
				}
			}
			// Runs after the charset update, so later show handling sees the adjusted fonts.
			base.DoShow();
		}
		public void callDoShow()
		{
			this.DoShow();
		}
		static TAForm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraBaseForm.Units.LraBaseForm).TypeHandle);
		}
		public TAForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TAForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310)0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 u) : base(AOwner, Dummy, u)
		{
		}
	}
}
