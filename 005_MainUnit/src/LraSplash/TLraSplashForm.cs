/*
 * Splash form that loads an optional bitmap from the data directory and sizes itself to it. It
 * closes only once both its hide timer has fired and CanAutoClose is true, in whichever order
 * those happen.
 */
using System;
using Borland.Vcl;
using LraBaseForm;
using System.ComponentModel;
using Borland.Vcl.Units;
using Lra_Functions.Units;

namespace LraSplash
{
	[global::Borland.Delphi.TUnitNameAttribute("LraSplash")]
	public class TLraSplashForm : TAForm
	{
		public global::Borland.Vcl.TTimer TimerHide;
		public global::Borland.Vcl.TImage SplashImage;
		internal IntPtr m_OwnerWnd;
		internal bool m_CanAutoClose;
		
		[THandle]
		[Browsable(false)]
		public IntPtr OwnerWnd
		{
			[return: THandle]
			get
			{
				IntPtr _Result = this.m_OwnerWnd;
				return _Result;
			}
			[param: global::System.Runtime.InteropServices.In]
			[param: THandle]
			set
			{
				this.SetOwnerWnd(value);
			}
		}
		
		[Browsable(false)]
		public bool CanAutoClose
		{
			get
			{
				bool _Result = this.m_CanAutoClose;
				return _Result;
			}
			[param: global::System.Runtime.InteropServices.In]
			set
			{
				this.SetCanAutoClose(value);
			}
		}
		
		public TLraSplashForm(System.ComponentModel.Component AOwner) : 
				base(AOwner)
		{
		}
		
		[global::Borland.Delphi.TIdentifierAttribute("CreateNew")]
		public TLraSplashForm(System.ComponentModel.Component AOwner, [global::System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy, [global::System.Runtime.InteropServices.In] [global::System.Runtime.InteropServices.DefaultParameterValue(global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310.wpDefault)] global::Borland.Vcl.TCustomForm.__n0be0df517a220723ab663310 createMode) : 
				base(AOwner, Dummy, createMode)
		{
		}
		
		/// <summary>
		/// Releases the bitmap's image on destruction when the picture holds one.
		/// </summary>
		public void FormDestroy(System.Object Sender)
		{
			if((this.SplashImage.Picture.Bitmap) != null){
				this.SplashImage.Picture.Bitmap.FreeImage();
			}
		}
		
		/// <summary>
		/// The timer fires once and disables itself. It closes the form if CanAutoClose is already
		/// true; otherwise SetCanAutoClose does the closing later.
		/// </summary>
		public void TimerHideTimer(System.Object Sender)
		{
			this.TimerHide.Enabled = false;
			if(this.CanAutoClose == true){
				this.Close();
			}
		}
		
		public void FormShow(System.Object Sender)
		{
			// Starts the hide countdown each time the form is shown.
			this.TimerHide.Enabled = true;
		}
		
		/// <summary>
		/// The form's window is recreated every time the value is set.
		/// </summary>
		internal void SetOwnerWnd([global::System.Runtime.InteropServices.In] [global::Borland.Vcl.THandle] System.IntPtr Value)
		{
			this.m_OwnerWnd = Value;
			this.RecreateWnd();
		}
		
		/// <summary>
		/// If the timer is disabled, as it is after firing, setting true closes the form at once.
		/// While the timer runs, TimerHideTimer closes it instead.
		/// </summary>
		internal void SetCanAutoClose([global::System.Runtime.InteropServices.In] bool Value)
		{
			this.m_CanAutoClose = Value;
			if((this.m_CanAutoClose == true) && (this.TimerHide.Enabled == false)){
				this.Close();
			}
		}
		
		/// <summary>
		/// Turns on double buffering. If anaspl.bmp exists in the data directory, it replaces the
		/// image and the client area takes its exact size. Without the file, the design-time image
		/// and size stay.
		/// </summary>
		protected internal override void Loaded()
		{
			base.Loaded();
			this.DoubleBuffered = true;
			System.String splashFileNName = global::Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath() + "anaspl.bmp";
			if(global::Borland.Vcl.Units.SysUtils.FileExists(splashFileNName)){
				this.SplashImage.Picture.LoadFromFile(splashFileNName);
				this.ClientHeight = (int)this.SplashImage.Picture.Height;
				this.ClientWidth = (int)this.SplashImage.Picture.Width;
			}
		}
	}
}
