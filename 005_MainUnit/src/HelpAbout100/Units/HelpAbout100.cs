/*
 * Declares the HelpAbout100 unit class, which keeps one static form reference in a private nested
 * holder and has an initialisation method with an empty body.
 */
using System.Runtime.CompilerServices;

using Borland.Vcl;
using System;

using Borland.Delphi.Units;

using Borland.Vcl.Units;
using Variants = Borland.Vcl.Units.Variants;
using SysUtils = Borland.Vcl.Units.SysUtils;
using StdCtrls = Borland.Vcl.Units.StdCtrls;
using ExtCtrls = Borland.Vcl.Units.ExtCtrls;
using ComCtrls = Borland.Vcl.Units.ComCtrls;

namespace HelpAbout100.Units
{
	[System.Serializable]
	public sealed class HelpAbout100
	{
		private static class FormHolder
		{
			/// <summary>
			/// Starts null and can be reached only from within FormHolder.
			/// </summary>
			private static global::HelpAbout100.TFormHelpAbout100 TFormHelpAbout100;
		}
		public static void InitHelpAbout100Units()
		{
		}
	}
}
