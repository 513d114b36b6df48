/*
 * Gathers picture file name, extension and caption constants, a drawing message number and a
 * margin, and keeps a jagged uint matrix and a TzFrm reference in a private holder.
 */
using System;
using Borland.Vcl;

// Units
using Borland.Delphi.Units;

using Borland.Vcl.Units;
using Variants = Borland.Vcl.Units.Variants;
using SysUtils = Borland.Vcl.Units.SysUtils;
using Dialogs = Borland.Vcl.Units.Dialogs;
using Types = Borland.Vcl.Units.Types;
using ExtCtrls = Borland.Vcl.Units.ExtCtrls;
using StdCtrls = Borland.Vcl.Units.StdCtrls;

using LraBaseForm.Units;
using Lra_Functions.Units;
using Workarounds.Units;
namespace zForm.Units
{

	[System.Serializable]
	public sealed class zForm
	{
		public const ushort MyMsg_Draw = 1125;
		/// <summary>
		/// Each extension carries its leading dot, so ANA_RND_PIC_NAME + BMP_EXT yields
		/// "ana_rnd.bmp" with no separator needed.
		/// </summary>
		public const string DAT_EXT = ".dat";
		public const string BMP_EXT = ".bmp";
		public const string ANA_RND_PIC_NAME = "ana_rnd";
		public const string ANA81_RND_PIC_NAME = "ana81_rnd";
		public const string ANA_QA_PIC_NAME = "ana_qa";
		public const string ANA81_QA_PIC_NAME = "ana81_qa";
		public const string ANA_RND_PIC_TITLE = "Analysis R&D Team";
		public const string ANA81_RND_PIC_TITLE = "Analysis 8.1 R&D Team";
		public const string ANA_QA_PIC_TITLE = "Analysis QA Team";
		public const string ANA81_QA_PIC_TITLE = "Analysis 8.1 QA Team";
		public const byte MARGIN = 1;

		private static class MatrixHolder
		{
			/// <summary>
			/// The outer array starts null, and each row is a separate array that may have its own
			/// length.
			/// </summary>
			private static uint[][] TMatrix;
			private static TzFrm TzFrm;
		}
		public static void InitZFormUnits()
		{
		}
	}
}
