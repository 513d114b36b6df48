object BreakdownUITreeForm: TBreakdownUITreeForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  object BreakdownUITree: TTreeViewFix
  end
end
