/*
 * Declares the HelpAbout unit class. Its only state is one static form reference, kept in a
 * private nested holder class, and its initialisation entry point has an empty body.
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
using build_num.Units;
using AssemblyInfoConstants.Units;
using Borland.Wrapper.HelpAboutWrapperLib.Units;
using ShellAPI = Borland.Vcl.Units.ShellAPI;
using MyIniFiles.Units;
using Lra_Functions.Units;
using LraConstants.Units;
using HelpAbout100.Units;
using IniFiles = Borland.Vcl.Units.IniFiles;
using NetControls = Borland.Vcl.Units.NetControlContainer;
namespace HelpAbout.Units
{
	[System.Serializable]
	public sealed class HelpAbout
	{
		private static class AboutFormHolder
		{
			/// <summary>
			/// This field is private inside a private nested class, so only AboutFormHolder's own
			/// code can reach it, and it stays null until something there assigns it.
			/// </summary>
			private static global::HelpAbout.TAboutForm TAboutForm;
		}
		public static void InitHelpAboutUnits()
		{
		}
	}
}
