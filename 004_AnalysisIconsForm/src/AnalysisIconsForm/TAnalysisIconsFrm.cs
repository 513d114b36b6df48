/*
 * Holds the application's analysis icons as two image components on a form that is never shown.
 * The progress form and the wait dialog each create it briefly, copy the picture of
 * AnalysisIconLarge into their own image, and then free it.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Units;


namespace AnalysisIconsForm
{
	[Borland.Delphi.TUnitName("AnalysisIconsForm")]
	public class TAnalysisIconsFrm : Borland.Vcl.TForm
	{
		public Borland.Vcl.TImage AnalysisIconSmall;
		public Borland.Vcl.TImage AnalysisIconLarge;
		/// <summary>
		/// Forces the unit's class constructor to run before this form type is first used.
		/// </summary>
		static TAnalysisIconsFrm()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(AnalysisIconsForm.Units.AnalysisIconsForm).TypeHandle);
		}
		public TAnalysisIconsFrm(System.ComponentModel.Component AOwner) : 
			base((System.ComponentModel.Component) AOwner)
		{
		}
		[Borland.Delphi.TIdentifier("CreateNew")]
		public TAnalysisIconsFrm(System.ComponentModel.Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 e) : 
			base((System.ComponentModel.Component) AOwner, (int) Dummy, (TCustomForm.__n0be0df517a220723ab663310) e)
		{
		}
	}
		
	//TAnalysisIconsFrm		
}
