/*
 * Declares a callback type that receives a sender object and a font name.
 */
using Borland.Delphi;

namespace ButtonHandler
{
	[TUnitName("ButtonHandler")]
	public delegate void TSetDefaultFontNameEvent(object aSender, string aFontName);
}
