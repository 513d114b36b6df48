/*
 * Collects options for a smart-correlation run: which graphs to use (the current graph plus
 * candidate titles in a check list box), the granularity (automatic or user-entered), and a
 * selection rule (top N measurements or a good-correlation threshold in percent). Init must run
 * before the form is shown: it fills the controls from caller values and stores two flags that
 * FormShow later reads to choose radio buttons. The radio click handlers switch their paired edit
 * boxes between an enabled, window-coloured state and a disabled, button-face state. The exit
 * handlers validate the edits; on bad input they warn, restore a default and return focus.
 */
using System;
using System.ComponentModel;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl.Units;
using LraBaseForm;
using SmartCorrOptionsFrm.Units;
using Lra_Functions.Units;
using LraConstants.Units;
using System.Runtime.InteropServices;
using System.Windows.Forms;



namespace SmartCorrOptionsFrm
{
        [TUnitNameAttribute("SmartCorrOptionsFrm")]
        public class TSmartCorrOptionsForm : TAForm
        {
            public TGroupBox GroupBox1;
            public TCheckListBox SelectGraphsListBox;
            public TGroupBox GroupBox2;
            public TRadioButton TopRadio;
            public TRadioButton GoodCorrRadio;
            public TEdit TopEdit;
            public TGroupBox GroupBox4;
            public TMemo HintMemo;
            public TEdit GoodCorrValueEdit;
            public TLabel Label2;
            public TGroupBox GroupBox3;
            public TRadioButton AutoGranuRadio;
            public TRadioButton UserGranuRadio;
            public TEdit GranuEdit;
            /// <summary>
            /// Set by Init and read only by FormShow; when false, FormShow checks GoodCorrRadio.
            /// </summary>
            internal bool m_selectTop;
            /// <summary>
            /// Set by Init and read only by FormShow; when true, FormShow checks UserGranuRadio.
            /// </summary>
            internal bool m_UseCurrentGrapgSettings;

            /// <summary>
            /// Mirror of TopRadioClick, so only the edit that belongs to the chosen radio stays
            /// enabled and looks editable.
            /// </summary>
            public void GoodCorrRadioClick (object Sender)
            {
                GoodCorrValueEdit.Enabled = true;
                GoodCorrValueEdit.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clWindow );
                GoodCorrValueEdit.Font.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clWindowText );
                TopEdit.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clBtnFace );
                TopEdit.Font.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clBtnText );
                TopEdit.Enabled = false;
                // Enabling comes first because VCL raises an exception when SetFocus targets a
                // disabled control.
                GoodCorrValueEdit.SetFocus();
            }

            public void TopRadioClick (object Sender)
            {
                TopEdit.Enabled = true;
                TopEdit.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clWindow );
                TopEdit.Font.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clWindowText );
                GoodCorrValueEdit.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clBtnFace );
                GoodCorrValueEdit.Font.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clBtnText );
                GoodCorrValueEdit.Enabled = false;
                TopEdit.SetFocus();
            }

            /// <summary>
            /// The Boolean result is dropped; on failure CheckGranuEdit itself resets the text and
            /// refocuses the edit.
            /// </summary>
            public void GranuEditExit (object Sender)
            {
                CheckGranuEdit();
            }

            public void GoodCorrValueEditExit (object Sender)
            {
                CheckGoodCorrValueEdit();
            }

            public void TopEditExit (object Sender)
            {
                CheckTopEdit();
            }

            /// <summary>
            /// Depends on the flags stored by Init, so Init has to run before the form is shown.
            /// </summary>
            public void FormShow (object Sender)
            {
                if (!m_selectTop)
                {
                    GoodCorrRadio.Checked = true;
                }
                if (m_UseCurrentGrapgSettings)
                {
                    UserGranuRadio.Checked = true;
                }
            }

            /// <summary>
            /// Unlike UserGranuRadioClick, this moves no focus, because the edit is disabled here.
            /// </summary>
            public void AutoGranuRadioClick (object Sender)
            {
                GranuEdit.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clBtnFace );
                GranuEdit.Font.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clBtnText );
                GranuEdit.Enabled = false;
            }

            public void UserGranuRadioClick (object Sender)
            {
                GranuEdit.Enabled = true;
                GranuEdit.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clWindow );
                GranuEdit.Font.Color = (Borland.Vcl.TColor)( Borland.Vcl.Units.Graphics.clWindowText );
                GranuEdit.SetFocus();
            }

            /// <summary>
            /// Shows the full text of the item under the mouse as the hint, which helps when a
            /// title is wider than the list box.
            /// </summary>
            public void SelectGraphsListBoxMouseMove (object Sender, TShiftState Shift, int X, int Y)
            {
                int Item;
                TPoint P = new TPoint();
                P.X = X;
                P.Y = Y;
                Item = SelectGraphsListBox.ItemAtPos(P, true);
                // ItemAtPos is called with Existing true, so it gives -1 below the last item, and
                // the hint is then cleared.
                if (Item == -1)
                {
                    SelectGraphsListBox.Hint = "";
                }
                else
                {
                    SelectGraphsListBox.Hint = SelectGraphsListBox.Items.get_Strings(Item);
                }
            }

            /// <summary>
            /// Index 0 of the list is always the current-graph entry, and candidate titles follow
            /// at indexes 1 to Count. The list box's position then differs from the title's
            /// position by one.
            /// </summary>
            public void Init (int nCheckedTemplates, TStringList CandidateMonsForSmartCorr_Titles, int inGranu,
                int TopNumberOfMeasurements, double GoodCorrValue, bool selectTop, bool inUseCurrentGrapgSettings,
                bool UseBaseGraph)
            {
                int i, item;
                bool OneOrMoreTemplatesSelected;
                SelectGraphsListBox.Clear();
                SelectGraphsListBox.Items.Add(LraConstants.Units.LraConstants.CURRENT_GRAPH_STR);
                OneOrMoreTemplatesSelected = false;
                for (i = 0; i <= CandidateMonsForSmartCorr_Titles.Count - 1; i++)
                {
                    item = SelectGraphsListBox.Items.Add(CandidateMonsForSmartCorr_Titles.get_Strings(i));
                    // Checks the first nCheckedTemplates candidates. With three titles and
                    // nCheckedTemplates = 2, items 1 and 2 are checked and item 3 is not. A value
                    // of zero or less checks none.
                    SelectGraphsListBox.set_Checked(item, (i < nCheckedTemplates));
                    if (SelectGraphsListBox.get_Checked(item))
                    {
                        OneOrMoreTemplatesSelected = true;
                    }
                }
                GranuEdit.Text = SysUtils.IntToStr(inGranu);
                m_UseCurrentGrapgSettings = inUseCurrentGrapgSettings;
                TopEdit.Text = SysUtils.IntToStr(TopNumberOfMeasurements);
                // The threshold is shown as a whole percent. For 0.856 the value 85.6 rounds to
                // 86. Math.Round rounds halves to even, so 0.125 gives 12. The checked cast throws
                // on values too large for a long.
                GoodCorrValueEdit.Text = SysUtils.IntToStr(checked((long)System.Math.Round(GoodCorrValue * 100)));
                m_selectTop = selectTop;
                // Whichever branch runs, at least one entry ends up checked: either the current
                // graph is forced on, or it is checked exactly when no template is.
                if (UseBaseGraph)
                {
                    SelectGraphsListBox.set_Checked(0, true);
                }
                else
                {
                    SelectGraphsListBox.set_Checked(0, !OneOrMoreTemplatesSelected);
                }
                // A count of one means there are no candidates. Disabling the list keeps the lone
                // current-graph entry checked.
                if (SelectGraphsListBox.Items.Count == 1)
                {
                    SelectGraphsListBox.Enabled = false;
                }
                // The form and all of its input controls share one help context.
                HelpContext = 606;
                GroupBox1.HelpContext = 606;
                SelectGraphsListBox.HelpContext = 606;
                GroupBox3.HelpContext = 606;
                AutoGranuRadio.HelpContext = 606;
                UserGranuRadio.HelpContext = 606;
                GranuEdit.HelpContext = 606;
                GroupBox2.HelpContext = 606;
                TopEdit.HelpContext = 606;
                GoodCorrValueEdit.HelpContext = 606;
                GroupBox4.HelpContext = 606;
                HintMemo.HelpContext = 606;
            }

            /// <summary>
            /// Accepts only whole numbers of 1 or more. "3.5" fails because its rounded value
            /// differs. "0" fails the lower bound. Text that does not parse, or a value like "1e30"
            /// that overflows the checked cast, throws and is caught as invalid. On failure it
            /// shows a warning box, resets the text to 5 and refocuses.
            /// </summary>
            public bool CheckGranuEdit ()
            {
                bool Result;
                Result = true;
                try
                {
                    if (((double)SysUtils.StrToFloat(GranuEdit.Text)) < 1 || SysUtils.StrToFloat(GranuEdit.Text) !=
                        checked((long)System.Math.Round(SysUtils.StrToFloat(GranuEdit.Text))))
                    {
                        Result = false;
                    }
                }
                catch (Exception)
                {
                    Result = false;
                }
                if (!Result)
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.INPUT_SHOULD_BE_A_ROUND_NUMBER_LARGER_THAN_0,
                        Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONWARNING);
                    GranuEdit.Text = SysUtils.IntToStr(5);
                    GranuEdit.SetFocus();
                }
                return Result;
            }

            /// <summary>
            /// Same whole-number rule and default of 5 as CheckGranuEdit. The difference is that it
            /// reports through MyShowMessage instead of a titled warning box.
            /// </summary>
            public bool CheckTopEdit ()
            {
                bool Result;
                Result = true;
                try
                {
                    if (((double)SysUtils.StrToFloat(TopEdit.Text)) < 1 ||
                        checked((long)System.Math.Round(SysUtils.StrToFloat(TopEdit.Text))) != SysUtils.StrToFloat(TopEdit.Text))
                    {
                        Result = false;
                    }
                }
                catch (Exception)
                {
                    Result = false;
                }
                if (!Result)
                {
                    Lra_Functions.Units.Lra_Functions.MyShowMessage(LraConstants.Units.LraConstants.INPUT_SHOULD_BE_A_ROUND_NUMBER_LARGER_THAN_0);
                    TopEdit.Text = SysUtils.IntToStr(5);
                    TopEdit.SetFocus();
                }
                return Result;
            }

            /// <summary>
            /// Accepts any number from 0 to 100 inclusive, fractions included, so "72.5" passes
            /// even though Init only ever writes whole percents.
            /// </summary>
            public bool CheckGoodCorrValueEdit ()
            {
                bool Result;
                Result = true;
                try
                {
                    if (((double)SysUtils.StrToFloat(GoodCorrValueEdit.Text)) < 0 ||
                        ((double)SysUtils.StrToFloat(GoodCorrValueEdit.Text)) > 100)
                    {
                        Result = false;
                    }
                }
                catch (Exception)
                {
                    Result = false;
                }
                if (!Result)
                {
                    Lra_Functions.Units.Lra_Functions.MyMessageBox(LraConstants.Units.LraConstants.GOOD_CORR_VALUE_RANGE_SHOULD_BE_0_TO_100,
                        Borland.Vcl.Units.Forms.Application.Title, Borland.Vcl.Units.Windows.MB_ICONWARNING);
                    // The reset value of 50 lies within the accepted 0 to 100 range.
                    GoodCorrValueEdit.Text = SysUtils.FloatToStr(50);
                    GoodCorrValueEdit.SetFocus();
                }
                return Result;
            }

            public TSmartCorrOptionsForm( Component AOwner ) : base(AOwner)
            {}

            /// <summary>
            /// Exposed under the name CreateNew through the attribute. It passes Dummy and the
            /// window-placement argument on to the base form unchanged.
            /// </summary>
            [TIdentifierAttribute("CreateNew")]
            public TSmartCorrOptionsForm( Component AOwner,  [DefaultParameterValue( (int)0 )] int Dummy,
                [In] [DefaultParameterValue(TCustomForm.__n0be0df517a220723ab663310.wpDefault)] TCustomForm.__n0be0df517a220723ab663310 a)
                : base(AOwner, Dummy, a)
            {}

        }

}
