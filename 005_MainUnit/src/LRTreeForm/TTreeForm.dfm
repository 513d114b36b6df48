object TreeForm: TTreeForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 420
  KeyPreview = True
  OnClose = FormClose
  OnCreate = FormCreate
  OnDestroy = FormDestroy
  OnKeyUp = TreeFormKeyUp
  OnShow = FormShow
  object panTree: TPanel
    Align = alClient
    object panTreeHeader: TPanel
      Align = alTop
      Height = 48
      object labSelectGraph: TLabel
        Left = 8
        Top = 4
      end
      object CheckBoxDisplayOnlyActive: TCheckBox
        Left = 8
        Top = 24
        Width = 300
        Checked = True
        OnClick = CheckBoxDisplayOnlyActiveClick
      end
    end
    object NodeTree: TTreeViewFix
      Align = alClient
      ReadOnly = True
      OnChange = NodeTreeChange
      OnCustomDrawItem = NodeTreeCustomDrawItem
      OnDblClick = OpenGraph
      OnKeyPress = NodeTreeKeyPress
      OnKeyUp = NodeTreeKeyUp
    end
  end
  object panDescr: TPanel
    Align = alBottom
    Height = 100
    object labGraphDescription: TLabel
      Left = 8
      Top = 4
    end
    object memoDescription: TMemo
      Left = 8
      Top = 22
      Width = 400
      Height = 72
      ReadOnly = True
    end
  end
  object panBottom: TPanel
    Align = alBottom
    Height = 40
    object btnOpen: TButton
      Left = 8
      Top = 8
      Enabled = False
      OnClick = OpenGraph
    end
    object btnFilterAndOpen: TButton
      Left = 92
      Top = 8
      Enabled = False
      OnClick = btnFilterAndOpenClick
    end
    object btnClose: TButton
      Left = 176
      Top = 8
      ModalResult = 2
    end
    object BtnHelp: TButton
      Left = 260
      Top = 8
      OnClick = CallHelp
    end
  end
  object RepinTimer: TTimer
    Enabled = False
    OnTimer = RepinTimerTimer
  end
end
