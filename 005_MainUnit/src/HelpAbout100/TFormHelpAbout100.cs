/*
 * Declares an about form as a page control of tab sheets holding images, labels and memos, plus a
 * bottom panel with a close button. Every component is a public field that starts as null. The
 * class adds no behavior beyond its constructors.
 */
namespace HelpAbout100
{
	using Borland.Delphi;
	using Borland.Delphi.Units;
	using Borland.Vcl;
	
	[TUnitNameAttribute("HelpAbout100")]
	public class TFormHelpAbout100 : Borland.Vcl.TForm
	{
		/// <summary>
		/// The shown code never links these sheet, image, label and memo fields to one another.
		/// </summary>
		public Borland.Vcl.TPageControl Pages = null;
		public Borland.Vcl.TTabSheet     tsEldenexK = null;
		public Borland.Vcl.TTabSheet     tsRalrizo = null;
		public Borland.Vcl.TTabSheet     tsEldenex = null;
		public Borland.Vcl.TPanel        panBottom = null;
		public Borland.Vcl.TButton       btnClose = null;
		public Borland.Vcl.TImage        imgEldenexK = null;
		public Borland.Vcl.TLabel        labEldenexK = null;
		public Borland.Vcl.TTabSheet tsPeldadex = null;
		public Borland.Vcl.TTabSheet tsRenrivo = null;
		public Borland.Vcl.TTabSheet tsMelrator = null;
		public Borland.Vcl.TTabSheet tsDradaria = null;
		public Borland.Vcl.TLabel        labRalrizo = null;
		public Borland.Vcl.TImage        imgRalrizo = null;
		public Borland.Vcl.TLabel        labEldenex = null;
		public Borland.Vcl.TImage        imgEldenex = null;
		public Borland.Vcl.TLabel        labPeldadex = null;
		public Borland.Vcl.TImage        imgPeldadex = null;
		public Borland.Vcl.TLabel        labRenrivo = null;
		public Borland.Vcl.TImage        imgRenrivo = null;
		public Borland.Vcl.TLabel        labMelrator = null;
		public Borland.Vcl.TImage        imgMelrator = null;
		public Borland.Vcl.TLabel        labDradaria = null;
		public Borland.Vcl.TImage        imgDradaria = null;
		public Borland.Vcl.TTabSheet tsDravobex = null;
		public Borland.Vcl.TMemo         memDradaria = null;
		public Borland.Vcl.TMemo         memRalrizo = null;
		public Borland.Vcl.TMemo         memEldenex = null;
		public Borland.Vcl.TMemo         memPeldadex = null;
		public Borland.Vcl.TMemo         memRenrivo = null;
		public Borland.Vcl.TMemo         memDravobex = null;
		public Borland.Vcl.TMemo         memMelrator = null;
		public Borland.Vcl.TMemo         memEldenexK = null;
		/// <summary>
		/// Forces the type initializer of HelpAbout100.Units.HelpAbout100 to run before this form
		/// class is first used.
		/// </summary>
		static TFormHelpAbout100()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(HelpAbout100.Units.HelpAbout100).TypeHandle);
		}
		
		/// <summary>
		/// Adds no work of its own; the base form constructor does everything.
		/// </summary>
		public TFormHelpAbout100(global::System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}
		
		/// <summary>
		/// Forwards AOwner, Dummy and e unchanged to the base form constructor.
		/// </summary>
		[TIdentifierAttribute("CreateNew")]
		public TFormHelpAbout100(global::System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.DefaultParameterValue((Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310) 0)] Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 e) : base(AOwner, Dummy, e)
		{
		}
	}
}
