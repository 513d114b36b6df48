/*
 * Shows a picture stored as a .dat file in the data directory. FormShow copies the file to a
 * temporary .bmp, loads it into Image1 and deletes the copy. It then sizes the form around the
 * image and posts message 1125 to itself. MyMsgDraw handles that message by drawing the bitmap
 * onto the form canvas, so drawing runs from the message queue after FormShow returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LraBaseForm;
using Lra_Functions.Units;
using zForm.Units;

namespace zForm
{
	[TUnitName("zForm")]
	public class TzFrm : TAForm
	{
		public TImage Image1;

		internal int FadeInCounter;

		internal int FadeInPoints;

		internal TBitmap BM;

		internal int yl;

		internal int yh;

		internal int xl;

		internal int xh;

		internal bool bHavePic;

		internal string PicName;

		public void FormShow(object Sender)
		{
			bHavePic = false;
			// Built from PicName, so the constructor that sets it must run before the form is
			// shown.
			string text = Lra_Functions.Units.Lra_Functions.GetApplicationPath() + "..\\dat\\" + PicName + ".dat";
			string text2 = Lra_Functions.Units.Lra_Functions.GetTempDir() + PicName + ".bmp";
			if (SysUtils.FileExists(text))
			{
				// With the fail-if-exists flag false, CopyFile overwrites any existing temporary
				// file of the same name.
				Windows.CopyFile(text, text2, (LongBool)0);
				if (SysUtils.FileExists(text2))
				{
					((TCustomImage)Image1).Picture.LoadFromFile(text2);
					SysUtils.DeleteFile(text2);
					bHavePic = true;
				}
			}
			if (bHavePic)
			{
				((TCustomImage)Image1).Picture.Bitmap.PixelFormat = TPixelFormat.pf32bit;
				FadeInCounter = 0;
				FadeInPoints = 0;
				BM = ((TCustomImage)Image1).Picture.Bitmap;
				yl = 0;
				// Inclusive pixel bounds; a 200x100 bitmap gives xh 199 and yh 99.
				yh = ((TGraphic)BM).Height - 1;
				xl = 0;
				xh = ((TGraphic)BM).Width - 1;
				((TControl)Image1).Top = 1;
				((TControl)Image1).Left = 1;
				((TControl)Image1).Height = BM.Height;
				((TControl)Image1).Width = BM.Width;
				// The extra 2 leaves a 1-pixel margin on each side of the image placed at (1,1).
				base.ClientHeight = ((TControl)Image1).Height + 2;
				base.ClientWidth = ((TControl)Image1).Width + 2;
				if (bHavePic)
				{
					Windows.PostMessage(base.Handle, 1125u, IntPtr.Zero, IntPtr.Zero);
				}
			}
		}

		[MessageMethod(1125)]
		public virtual void MyMsgDraw(ref Borland.Vcl.TMessage msg)
		{
			((TCanvas)base.Canvas).Draw(((TControl)Image1).Left, ((TControl)Image1).Top, BM);
		}

		/// <summary>
		/// Stores the picture name used by FormShow and sets the caption.
		/// </summary>
		public TzFrm(Component AOwner, [In] string inPicName, [In] string inCaption)
			: base(AOwner)
		{
			PicName = inPicName;
			base.Caption = inCaption;
		}

		static TzFrm()
		{
			RuntimeHelpers.RunClassConstructor(typeof(zForm.Units.zForm).TypeHandle);
		}

		[TIdentifier("CreateNew")]
		public TzFrm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In] [DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 Reserved)
			: base(AOwner, Dummy, Reserved)
		{
		}
	}
}
