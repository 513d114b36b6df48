/*
 * Declares the SessInfoDlg unit class, which holds one TSessionInfoDlg reference in a private
 * nested holder. The Math alias binds Math to Borland.Vcl.Units.Math, so it is not confused with
 * System.Math brought in by using System.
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

using AnalysisIconsForm.Units;
using LraBaseForm.Units;
using LraResult.Units;
using LraConstants.Units;
using Lra_Functions.Units;
using SQSPropDlg.Units;
using Math = Borland.Vcl.Units.Math;
using LRTypes.Units;
namespace SessInfoDlg.Units
{
	[System.Serializable]
	public sealed class SessInfoDlg
	{
		private static class SessionInfoFormHolder
		{
			/// <summary>
			/// Stays null until code inside the holder assigns it.
			/// </summary>
			private static global::SessInfoDlg.TSessionInfoDlg TSessionInfoDlg;
		}
		public static void InitSessInfoDlgUnits()
		{
		}
	}
}
