/*
 * A dialog for editing the color and scale of each chart legend line, one line at a time. The
 * caller adds lines with AddOneLine, which grows three parallel arrays and adds a combo entry for
 * each line. Showing the dialog or picking a combo entry calls SelectLine, which loads that line's
 * values into the color panel and scale controls. UpdateFromView writes the controls back into the
 * arrays. OkBtnClick does a last write-back, after which the caller can read results with GetColor
 * and GetScale. There is one scale mode for the whole dialog, not one per line.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using LegendDlg;

namespace LegendDlg
{
	[Borland.Delphi.TUnitName("LegendDlg")]
	public class TLineInfo
	{
		public int SeriesInfoNum;
		public int SeriesNum;
		public int LegendTotalSeriesIndex;
		public Borland.Vcl.TColor Color;
		public bool Checked;
		public string Title;
		public string Scale;
		public int ValueIndex;
		public bool AllowScaling;
	}
}
namespace Legend
{
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1, Size = 1)]
	internal struct LegendConstants
	{
		internal static readonly string TAB;
		//static data
		static LegendConstants()
		{
			TAB = '\x09'.ToString();
		}
	}
}
namespace LegendDlg
{
	[Borland.Delphi.TUnitName("LegendDlg")]
	public class TLegendLineDlg : LraBaseForm.TAForm
	{
		public Borland.Vcl.TColorDialog ColorDialog;
		public Borland.Vcl.TButton OkBtn;
		public Borland.Vcl.TPanel ColorPanel;
		public Borland.Vcl.TGroupBox GroupBox;
		public Borland.Vcl.TButton CancelBtn;
		public Borland.Vcl.TButton ColorBtn;
		public Borland.Vcl.TLabel Label1;
		public Borland.Vcl.TComboBox MeasurementsCombo;
		public Borland.Vcl.TGroupBox GroupBox1;
		public Borland.Vcl.TEdit ScaleEdit;
		public Borland.Vcl.TUpDown UpDown1;
		public Borland.Vcl.TRadioButton ScaleStdRadio;
		public Borland.Vcl.TRadioButton Scale1Radio;
		public Borland.Vcl.TRadioButton ScaleManualRadio;
		public Borland.Vcl.TRadioButton ScaleAutoRadio;
		/// <summary>
		/// The index into the parallel arrays of the line now shown, and the slot UpdateFromView
		/// writes to.
		/// </summary>
		internal int Selected;
		/// <summary>
		/// Colors, Scales and AllowScales always have the same length and get one slot per
		/// AddOneLine call, in combo order.
		/// </summary>
		public Borland.Vcl.TColor[] Colors;
		public string[] Scales;
		public bool[] AllowScales;
		public TScaleMode ScaleMode;
		public void FormShow(Object Sender)
		{
			// Selected is 0 after FormCreate, and SelectLine indexes the arrays, so at least one
			// line must be added before the form is shown.
			SelectLine(Selected);
		}
		public void ColorPanelClick(Object Sender)
		{
			ColorBtnClick(Sender);
		}
		public void OkBtnClick(Object Sender)
		{
            int I = 0;
			// Saves the current line's edits first, so that scale-1 mode can then overwrite every
			// entry.
			UpdateFromView();
			if (ScaleMode == TScaleMode.SCALE_1_MODE) 
			{
				for (int stop2 = (Scales != null?Scales.Length:0); I != stop2; I++)
				{
					Scales[I] = "1" ;
				};
			};
			this.ModalResult = TModalResult.mrOk;
		}
		public void CancelBtnClick(Object Sender)
		{
			this.ModalResult = TModalResult.mrCancel;
		}
		public void ColorBtnClick(Object Sender)
		{
			// The panel holds the pending color until UpdateFromView copies it into
			// Colors[Selected].
			ColorDialog.Color = ColorPanel.Color;
			ColorDialog.Execute();
			ColorPanel.Color = ColorDialog.Color;
		}
		public void FormCreate(Object Sender)
		{
			AllowScales = null;
			MeasurementsCombo.ItemIndex = 0;
			Selected = 0;
			ScaleMode = TScaleMode.MANUAL_SCALE_MODE;
		}
		public void MeasurementsComboChange(System.Object Sender)
		{
			if (MeasurementsCombo.ItemIndex != -1) 
			{
				// Without this write-back, edits to the line being left would be lost when the new
				// line loads.
				UpdateFromView();
				SelectLine(MeasurementsCombo.ItemIndex);
			};
		}
		public void CheckScale(System.Object Sender)
		{
			try
			{
				// Runs on every keystroke in manual mode. A negative value is reset to "1", but
				// "0" is accepted.
				if (Borland.Vcl.Units.SysUtils.StrToFloat(ScaleEdit.Text) < 0f) 
				{
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.SACLE_GRETER_THEN_0, Borland.Vcl.TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
					ScaleEdit.Text = "1" ;
				};
			}
			catch ( System.Exception ) 
			{
				// "-" and an empty box fail to parse but are allowed as partial input, so typing
				// "-2" or clearing the field shows no error.
				if (ScaleEdit.Text != "-" && ScaleEdit.Text != "") 
				{
					Lra_Functions.Units.Lra_Functions.MyMessageDlg(LraConstants.Units.LraConstants.NUMRIC_FIELD, Borland.Vcl.TMsgDlgType.mtError, (TMsgDlgButtons)(1 << (int)TMsgDlgBtn.mbOK), -1);
					ScaleEdit.Text = "1" ;
				};
			};
		}
		public void ScaleStdRadioClick(Object Sender)
		{
			ChangeScaleMode(TScaleMode.STANDARDIZED_MODE);
		}
		public void Scale1RadioClick(Object Sender)
		{
			ChangeScaleMode(TScaleMode.SCALE_1_MODE);
		}
		public void ScaleManualRadioClick(Object Sender)
		{
			ChangeScaleMode(TScaleMode.MANUAL_SCALE_MODE);
		}
		public void ScaleAutoRadioClick(Object Sender)
		{
			ChangeScaleMode(TScaleMode.AUTO_MODE);
		}
		internal void ChangeScaleMode(LegendDlg.TScaleMode inScaleMode)
		{
			Borland.Vcl.TNotifyEvent SaveEvent;
            ScaleMode = inScaleMode;
			if (ScaleMode == TScaleMode.STANDARDIZED_MODE) 
			{
				// Each branch clears the radio's OnClick while checking it, so that setting
				// Checked cannot run ChangeScaleMode again through the click handler.
				SaveEvent = ScaleStdRadio.OnClick;
                ScaleStdRadio.OnClick = null;
				ScaleStdRadio.Checked = true;
				ScaleStdRadio.OnClick = SaveEvent;
                // OnChange is detached before the text is set, so loading a stored scale does not
                // run CheckScale.
                ScaleEdit.OnChange = null;
				ScaleEdit.Enabled = false;
				ScaleEdit.Text = Scales[Selected];
				ScaleEdit.Color = TColor.clBtnFace;
			}
			else if (ScaleMode == TScaleMode.AUTO_MODE) 
			{
				SaveEvent = ScaleAutoRadio.OnClick;
                ScaleAutoRadio.OnClick = null;
				ScaleAutoRadio.Checked = true;
				ScaleAutoRadio.OnClick = SaveEvent;
                ScaleEdit.OnChange = null;
				ScaleEdit.Enabled = false;
				ScaleEdit.Text = Scales[Selected];
				ScaleEdit.Color = TColor.clBtnFace;
			}
			else if (ScaleMode == TScaleMode.SCALE_1_MODE) 
			{
				SaveEvent = Scale1Radio.OnClick;
                Scale1Radio.OnClick = null;
				Scale1Radio.Checked = true;
				Scale1Radio.OnClick = SaveEvent;
                ScaleEdit.OnChange = null;
				ScaleEdit.Enabled = false;
				ScaleEdit.Text = Scales[Selected];
				ScaleEdit.Color = TColor.clBtnFace;
			}
			else
			{
				SaveEvent = ScaleManualRadio.OnClick;
                ScaleManualRadio.OnClick = null;
				ScaleManualRadio.Checked = true;
				ScaleManualRadio.OnClick = SaveEvent;
				// The text is set before CheckScale is attached again, so the stored value is not
				// checked as it loads.
				ScaleEdit.Text = Scales[Selected];
				ScaleEdit.Enabled = true;
				ScaleEdit.Color = TColor.clWindow;
				ScaleEdit.OnChange = new Borland.Vcl.TNotifyEvent(this.CheckScale);
			};
		}
		public void AddOneLine(LegendDlg.TLineInfo Line)
		{
			int NumLines = 0;

			NumLines = (Colors != null?Colors.Length:0);
            TColor[] OldColors = Colors;
            // Each array is reallocated one slot larger and the old contents are copied. For
            // example, with two lines added, the third goes to index 2 in every array.
            this.Colors = new TColor[(int)Math.Max((NumLines + 1), 0)];
            if ((NumLines + 1) > 0 && null != OldColors)
            {
                Array.Copy(OldColors, this.Colors, Math.Min((NumLines + 1), OldColors.Length));
            }
            string[] OldScales = Scales;
            this.Scales = new string[(int)Math.Max((NumLines + 1), 0)];
            if ((NumLines + 1) > 0 && null != OldScales)
            {
                Array.Copy(OldScales, this.Scales, Math.Min((NumLines + 1), OldScales.Length));
            }
            bool[] OldAllowScales = AllowScales;
            this.AllowScales = new bool[(int)Math.Max((NumLines + 1), 0)];
            if ((NumLines + 1) > 0 && null != OldAllowScales)
            {
                Array.Copy(OldAllowScales, this.AllowScales, Math.Min((NumLines + 1), OldAllowScales.Length));
            }
			Colors[NumLines] = Line.Color;
			Scales[NumLines] = Line.Scale;
			AllowScales[NumLines] = Line.AllowScaling;
			// The combo item index matches the array index, which SelectLine and
			// MeasurementsComboChange rely on.
			MeasurementsCombo.Items.Add(Line.Title);
		}
		public void SelectLine(int Index)
		{
			Selected = Index;
			ColorPanel.Color = Colors[Index];
			// Reapplies the current mode so that ScaleEdit shows the scale of the newly selected
			// line.
			ChangeScaleMode(ScaleMode);
			MeasurementsCombo.ItemIndex = Index;
			// These lines run after ChangeScaleMode, so they set the final enabled state of the
			// scale controls.
			ScaleEdit.Enabled = AllowScales[Index];
			ScaleStdRadio.Enabled = AllowScales[Index];
			Scale1Radio.Enabled = AllowScales[Index];
			ScaleManualRadio.Enabled = AllowScales[Index];
			ScaleAutoRadio.Enabled = AllowScales[Index];
			if (!(AllowScales[Index])) 
			{
				Scale1Radio.Checked = true;
			};
		}
		public Borland.Vcl.TColor GetColor(int Index)
		{
			Borland.Vcl.TColor Result;
			Result = Colors[Index];
			return Result;
		}
		public string GetScale(int Index)
		{
			string Result = "";
			Result = Scales[Index];
			return Result;
		}
		public void UpdateFromView()
		{
			// In standardized mode the box only shows the values from SetForStandardized, so it is
			// not written back.
			if (ScaleMode != TScaleMode.STANDARDIZED_MODE) 
			{
				if (ScaleEdit.Text != "") 
				{
					Scales[Selected] = ScaleEdit.Text;
				}
				else
				{
					// An empty box is stored as "1".
					Scales[Selected] = "1" ;
				};
			};
			Colors[Selected] = ColorPanel.Color;
		}
        /// <summary>
        /// Fills Scales from index 0 for each given value, so the lines must already be added. The
        /// mode is set, but the radio buttons change only when SelectLine next runs
        /// ChangeScaleMode.
        /// </summary>
        public void SetForStandardized(double[] ScaleBeforeStandardize)
        {
            int I = 0;
            for (int stop4 = (ScaleBeforeStandardize != null?ScaleBeforeStandardize.Length:0); I != stop4; I++)
            {
                Scales[I] = Borland.Vcl.Units.SysUtils.FloatToStr(ScaleBeforeStandardize[I]);
            };
            ScaleMode = TScaleMode.STANDARDIZED_MODE;
        }
		public bool AtLeastOneAllowScaling()
		{
			bool Result = false;
			int I = 0;

			// stop5 is the array length minus 1, so a null array gives -1 and the loop is skipped,
			// returning false.
			for (int stop5 = (AllowScales != null?AllowScales.Length:0)-1; I <= stop5; I++)
			{
				if (AllowScales[I]) 
				{
					Result = true;
					break;
				};
			};
			return Result;
		}
		public TLegendLineDlg(System.ComponentModel.Component AOwner):base(AOwner)
		{
		}
	}
}
