inherited Lra_SingleChartForm: TLra_SingleChartForm
  OnCreate = FormCreate
  inherited ActionList1: TActionList
    inherited ActionRawData: TAction
      Caption = 'Raw Data'
      OnExecute = ActionRawDataExecute
    end
    object ActionShowTree: TAction
      Caption = 'Show Tree'
      OnExecute = ActionShowTreeExecute
    end
    object ActionBreakdownInformation: TAction
      Caption = 'Breakdown Information'
    end
    object ActionWebPagesBreakdown: TAction
      Caption = 'LraConstants:WEB_PAGES_BREAKDOWN'
      OnExecute = ActionWebPagesBreakdownExecute
    end
  end
  inherited GraphMainMenu: TMainMenu
    inherited Graph1: TMenuItem
      Caption = 'Graph'
      object N8: TMenuItem
        Caption = '-'
      end
      object DrillDown1: TMenuItem
        Caption = 'Drill Down'
        OnClick = DrillDown1Click
      end
      object ShowTree1: TMenuItem
        Action = ActionShowTree
      end
    end
  end
  inherited ChartPopupMenu: TPopupMenu
    OnPopup = ChartPopupMenuPopup
    object N40: TMenuItem
      Caption = '-'
    end
    object DrillDown2: TMenuItem
      Caption = 'Drill Down'
      OnClick = DrillDown1Click
    end
    object ShowTransactionBreakdownTree1: TMenuItem
      Action = ActionShowTree
    end
    object WebPagesBreakdown1: TMenuItem
      Action = ActionWebPagesBreakdown
    end
  end
end
