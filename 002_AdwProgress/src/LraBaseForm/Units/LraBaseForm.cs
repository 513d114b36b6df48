/*
 * Applies one font charset to the controls below a windowed control, walking the whole control
 * tree. RecursiveUpdateFontCharSet decides per control through NeedToUpdateFontCharSet, then
 * UpdateControlsFontCharSet reads the font by RTTI through SafeGetControlFont and writes the
 * charset only when a font was found.
 */
using Borland.Vcl.Units;


namespace LraBaseForm.Units
{
	public sealed partial class LraBaseForm
	{
		static LraBaseForm()
		{
			// Both class lists are built once, when the type is first used.
			ExcludeClassList = new Borland.Delphi.TClass[] { Borland.Vcl.TBitBtn.__n1b5a4640948e13a4e780c698.Instance, Borland.Vcl.TButton.__n83d918592905676aaf8a239e.Instance, Borland.Vcl.TCheckBox.__n0f88f974a697c0c66d749be4.Instance, Borland.Vcl.TRadioButton.__neeb37b7ea3ee471d7c232c20.Instance, Borland.Vcl.TForm.__n5b1e0a34e8ae09a62a0eb5a3.Instance };
			IncludeClassList = new Borland.Delphi.TClass[] { Borland.Vcl.TEdit.__nf879fcaef5ed11a2535ec8ac.Instance, Borland.Vcl.TMemo.__n89bab51e7b029a15624f0e55.Instance, Borland.Vcl.TLabel.__n29524f62e61f484d5a4c28e4.Instance };
		}
		
		public static void RecursiveUpdateFontCharSet(Borland.Vcl.TWinControl WC, Borland.Vcl.TFontCharset inCharset)
		{
			int i;
			bool DoUpdate;

			// Only children are visited, so WC's own font is left alone. Each windowed child is
			// recursed into whether or not it was updated itself, which lets a form reach edits
			// inside a scroll box: form, then sbFilesInfo, then edFileName1.
			for (i = 0; i<=WC.ControlCount - 1; i+= 1)
			{
				DoUpdate = NeedToUpdateFontCharSet(WC.get_Controls(i));
				if (DoUpdate)
				{
					UpdateControlsFontCharSet(WC.get_Controls(i), inCharset);
				}
				if (WC.get_Controls(i) is Borland.Vcl.TWinControl)
				{
					
					RecursiveUpdateFontCharSet((WC.get_Controls(i) as Borland.Vcl.TWinControl), inCharset);
				}
			}
		}
		
		
		public static Borland.Vcl.TFont SafeGetControlFont(Borland.Vcl.TControl WC)
		{
			Borland.Vcl.TFont Result;
			Result = null;
			// A control without a published Font property gives null with no read attempt; a read
			// that throws is swallowed and also gives null.
			if (Borland.Vcl.Units.TypInfo.GetPropInfo(WC, "Font", default(Borland.Vcl.TTypeKinds)) != null)
			{
				try
				{
					Result = (Borland.Vcl.TFont)(Borland.Vcl.Units.TypInfo.GetObjectProp(WC, "Font"));
				}
				catch (System.Exception E)
				{
				}
			}
			return Result;
		}
		
		public static void UpdateControlsFontCharSet(Borland.Vcl.TControl Cntrl, Borland.Vcl.TFontCharset inCharset)
		{
			Borland.Vcl.TFont CntrlFnt;
			CntrlFnt = SafeGetControlFont(Cntrl);
			if (CntrlFnt != null)
			{
				CntrlFnt.Charset = inCharset;
			}
		}
	}
}
