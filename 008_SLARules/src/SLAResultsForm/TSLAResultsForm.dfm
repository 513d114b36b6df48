object SLAResultsForm: TSLAResultsForm
  OnShow = FormShow
  OnDestroy = FormDestroy
  object mnuPopup: TPopupMenu
    object mnuProperties: TMenuItem
      Caption = 'Properties'
      OnClick = ActionShowPropertiesExecute
    end
  end
  object alSLAResults: TActionList
    object ActionShowProperties: TAction
      Caption = 'Properties'
      OnExecute = ActionShowPropertiesExecute
    end
  end
  object SLAResultsMainMenu: TMainMenu
    object View1: TMenuItem
      GroupIndex = 1
      Caption = 'View'
    end
  end
end
