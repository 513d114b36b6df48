object BreakdownUITreeForm: TBreakdownUITreeForm
  Caption = 'Breakdown UITree Form'
  ClientHeight = 480
  ClientWidth = 640
  object BreakdownUITree: TTreeViewFix
    Align = alClient
  end
end
