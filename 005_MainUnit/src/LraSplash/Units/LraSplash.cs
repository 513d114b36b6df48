/*
 * Holds the splash image file name, a public static form reference that any caller may set, and a
 * privately held second reference of the same form type.
 */
using System.Runtime.CompilerServices;

using Borland.Vcl;
using System;

using Borland.Delphi.Units;

using Borland.Vcl.Units;
using Variants = Borland.Vcl.Units.Variants;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Dialogs = Borland.Vcl.Units.Dialogs;
using StdCtrls = Borland.Vcl.Units.StdCtrls;
using ExtCtrls = Borland.Vcl.Units.ExtCtrls;

using LraBaseForm.Units;
using Lra_Functions.Units;
using LraConstants.Units;
namespace LraSplash.Units
{
	[System.Serializable]
	public sealed class LraSplash
	{
		/// <summary>
		/// As a public const, this value is compiled into its callers, so changing it requires
		/// rebuilding them.
		/// </summary>
		public const string PRODUCT_SPLASH_FILENAME = "anaspl.bmp";

		public static global::LraSplash.TLraSplashForm SplashScreen;

		private static class SplashFormHolder
		{
			private static global::LraSplash.TLraSplashForm TLraSplashForm;
		}
		public static void InitLraSplashUnits()
		{
		}
	}
}
