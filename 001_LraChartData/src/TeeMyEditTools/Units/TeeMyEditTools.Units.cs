/*
 * Offers one stateless helper, SetHelpContextToAll, that walks a control tree depth-first and
 * stamps the same help context number on each control it reaches.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using Borland.Vcl.Units;
using Chart.Units;
using TeeProcs.Units;
using TeeProcs.Units;
using TeeConst.Units;
using TeeToolsGallery.Units;
using Borland.Vcl.Units;
using TeeTranslate.Units;
using TeeTools.Units;
using TeeProcs.Units;
using TeeProcs.Units;
using TeeToolsGallery.Units;
using TeeConst.Units;
using TeeProcs.Units;
using TeeConst.Units;
using LraBaseForm.Units;
using LraHelpDefs.Units;
using TeeAnnToolEdit.Units;
using Borland.Vcl.Units;
using Chart.Units;
using TeeProcs.Units;
using TeeProcs.Units;
using Borland.Vcl.Units;


namespace TeeMyEditTools.Units {


	public sealed class TeeMyEditTools {

	   static TeeMyEditTools() {
	   }

		/// <summary>
		/// Returns without effect on null. Children are visited before their parent, so for a form
		/// holding a panel with two buttons, the buttons get HC first, then the panel, then the
		/// form.
		/// </summary>
		public static void SetHelpContextToAll(TControl Control, ushort HC) {
			if (Control != null) {
				// An exception anywhere in this control's subtree is caught and discarded.
				// Controls already set keep HC, and the caller is not told.
				try {
					if (Control is TWinControl) {
						TWinControl wCont = (TWinControl)Control;
						for (int i = 0; i <= wCont.ControlCount - 1; i++) {
							SetHelpContextToAll(wCont.get_Controls(i), HC);
						}
					}
					Control.HelpContext = HC;
				} catch (System.Exception) {
				}
			}
		}
	} // TeeMyEditTools
} // TeeMyEditTools.Units
