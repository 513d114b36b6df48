object BreakdownMgrDataModule: TBreakdownMgrDataModule
  object ActionList: TActionList
    Images = ImageListForActions
    object ActionShowMsrsTree: TAction
      Category = 'Diagnostics'
      Caption = 'Show Measurements Tree'
    end
  end
  object MsrsTreeBuildTrx: TLra_MsrsTreeBuild
    TrxDimName = 'Transaction Name'
    ForTemplates.TemplateNames.Strings = (
      'ResponseTime')
    Action = ActionShowMsrsTree
  end
end
