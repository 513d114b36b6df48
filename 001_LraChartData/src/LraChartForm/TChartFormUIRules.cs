/*
 * Gives chart series records their display defaults (state, a color from the color table picked by
 * title, scale, point size and left/bottom axes) and skips any record whose state is in the
 * NotUpdateStates set. UpdateUIInfo sends records in the new state through InitUIInfo; any other
 * record keeps its color, which is only reported to the color table. ColorTable must be assigned
 * before either method runs, since both call into it. The static constructor forces the
 * LraChartForm unit's class constructor to run first.
 */
#pragma warning disable 109
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace LraChartForm
{
    [Borland.Delphi.TUnitNameAttribute("LraChartForm")]
    public class TChartFormUIRules : UIInfoMsr.TUIInfosRules, System.IDisposable
    {
      internal Lra_Colors.TColorTable m_ColorTable;
      internal UIInfoMsr.TUIInfoStateSet m_NotUpdateStates;
      protected internal bool Disposed_;
      public TChartFormUIRules()
      {
        m_NotUpdateStates = default(UIInfoMsr.TUIInfoStateSet);
      }

      public virtual void Dispose()
      {
        if (!Disposed_)
        {
          Disposed_ = true;
        }
      }

      public override void InitUIInfo(UIInfoMsr.TUIInfo PUIInfo)
      {
        UIInfoMsr.TUIInfoState state = PUIInfo.State;
        // State ordinals of 8 or more are never masked; below that, bit (1 << ordinal) of the set
        // byte suppresses the update. For example, ordinal 2 with a set byte of 0x04 skips the
        // record, and with a set byte of 0x01 it does not.
        if ((byte)state >= 8 || ((byte)m_NotUpdateStates & (1 << (byte)state)) == 0)
        {
          PUIInfo.State = (UIInfoMsr.TUIInfoState.infoSet);
          // The color comes from the table and is chosen by the record's Title.
          PUIInfo.Color = (m_ColorTable.GetNextColorBySeriesName(PUIInfo.Title));
          PUIInfo.Active = (true);
          PUIInfo.Scale = (1);
          PUIInfo.ScaleStat = (UIInfoMsr.TScaleStat.SCALE_UNDEFINED);
          PUIInfo.PointWidth = (2);
          PUIInfo.PointHeight = (2);
          PUIInfo.VerticalAxis = (TeEngine.TVertAxis.aLeftAxis);
          PUIInfo.HorizontalAxis = (TeEngine.THorizAxis.aBottomAxis);
        }
      }

      public override void UpdateUIInfo(UIInfoMsr.TUIInfo PUIInfo)
      {
        UIInfoMsr.TUIInfoState state = PUIInfo.State;
        if ((byte)state >= 8 || ((byte)m_NotUpdateStates & (1 << (byte)state)) == 0)
        {
          if (PUIInfo.State == UIInfoMsr.TUIInfoState.infoNew)
          {
            InitUIInfo(PUIInfo);
          }
          else
          {
            // A record that is not new keeps its color; the table is only told that this color is
            // in use.
            m_ColorTable.UpdateUsedColor(PUIInfo.Color);
          }
        }
      }


      [System.ComponentModel.Browsable(false)]
      public Lra_Colors.TColorTable ColorTable
      {
        get
        {
          Lra_Colors.TColorTable result;
          result = m_ColorTable;
          return result;
        }
        set
        {
          m_ColorTable = value;
        }
      }

      [System.ComponentModel.Browsable(false)]
      public UIInfoMsr.TUIInfoStateSet NotUpdateStates
      {
        get
        {
          UIInfoMsr.TUIInfoStateSet result;
          result = m_NotUpdateStates;
          return result;
        }
        set
        {
          m_NotUpdateStates = value;
        }
      }

      static TChartFormUIRules()
      {
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LraChartForm.Units.LraChartForm).TypeHandle);
      }
      #pragma warning restore 109
    }
}
