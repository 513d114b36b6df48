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
      Height = 28
      object labSelectGraph: TLabel
        Caption = 'Select Graph'
        Left = 8
        Top = 8
      end
      object CheckBoxDisplayOnlyActive: TCheckBox
        Caption = 'Display Only Active'
        Left = 200
        Top = 6
        Width = 200
        Checked = True
        State = cbChecked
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
    Height = 96
    object labGraphDescription: TLabel
      Caption = 'Graph Description'
      Left = 8
      Top = 4
    end
    object memoDescription: TMemo
      Left = 8
      Top = 22
      Width = 404
      Height = 68
      ReadOnly = True
    end
  end
  object panBottom: TPanel
    Align = alBottom
    Height = 36
    object btnOpen: TButton
      Caption = 'Open'
      Left = 8
      Top = 6
      Enabled = False
      OnClick = OpenGraph
    end
    object btnFilterAndOpen: TButton
      Caption = 'Filter And Open'
      Left = 112
      Top = 6
      Width = 96
      Enabled = False
      OnClick = btnFilterAndOpenClick
    end
    object btnClose: TButton
      Caption = 'Close'
      Left = 216
      Top = 6
      Cancel = True
      ModalResult = 2
    end
    object BtnHelp: TButton
      Caption = 'Help'
      Left = 320
      Top = 6
      OnClick = CallHelp
    end
  end
  object RepinTimer: TTimer
    Enabled = False
    OnTimer = RepinTimerTimer
  end
end
