/*
 * Declares the SQSPropDlg unit class, which exposes two byte mode constants and keeps one dialog
 * reference in a private nested holder.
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

using LraBaseForm.Units;
using LraResult.Units;
using LraConstants.Units;
using LRTypes.Units;
namespace SQSPropDlg.Units
{
	[System.Serializable]
	public sealed class SQSPropDlg
	{
		/// <summary>
		/// The mode values 0x0 and 0x1 each fit in one byte; being consts, they are copied into
		/// compiled callers.
		/// </summary>
		public const byte MODE_SQS_PROP = 0x0;
		public const byte MODE_AGG_PROP = 0x1;
		private static class SqsPropFormHolder
		{
			private static global::SQSPropDlg.TSQPropDlg TSQPropDlg;
		}
		public static void InitSqsPropDlgUnits()
		{
		}
	}
}
