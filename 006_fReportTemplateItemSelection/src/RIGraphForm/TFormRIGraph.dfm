object FormRIGraph: TFormRIGraph
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    object tsParameters: TcxTabSheet
      Caption = 'Parameters'
      object labGraphName: TLabel
        Left = 8
        Top = 12
        Caption = 'Graph Name'
      end
      object boxGraphName: TcxButtonEdit
        Left = 110
        Top = 8
        Width = 260
        Properties.OnButtonClick = boxGraphNamePropertiesButtonClick
      end
      object labTitle: TLabel
        Left = 8
        Top = 40
        Caption = 'Title'
      end
      object edTitle: TcxTextEdit
        Left = 110
        Top = 36
        Width = 260
        Properties.OnChange = edTitlePropertiesChange
      end
      object labGranularity: TLabel
        Left = 8
        Top = 68
        Caption = 'Granularity'
      end
      object edGranularity: TcxSpinEdit
        Left = 110
        Top = 64
        Width = 80
      end
      object boxGroupByResult: TcxCheckBox
        Left = 8
        Top = 92
        Caption = 'Group By Result'
        Width = 280
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
    end
  end
end
