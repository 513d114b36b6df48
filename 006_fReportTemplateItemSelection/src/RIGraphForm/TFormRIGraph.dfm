object FormRIGraph: TFormRIGraph
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 304
  ClientHeight = 227
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object Pages: TcxPageControl
    Align = alClient
    Width = 304
    Height = 215
    object tsParameters: TcxTabSheet
      Caption = 'Parameters'
      Width = 296
      Height = 187
      object labGraphName: TLabel
        Left = 8
        Top = 8
        Caption = 'Graph Name'
      end
      object boxGraphName: TcxButtonEdit
        Left = 8
        Top = 29
        Width = 260
        Properties.OnButtonClick = boxGraphNamePropertiesButtonClick
      end
      object labTitle: TLabel
        Left = 8
        Top = 57
        Caption = 'Title'
      end
      object edTitle: TcxTextEdit
        Left = 8
        Top = 78
        Width = 260
        Properties.OnChange = edTitlePropertiesChange
      end
      object labGranularity: TLabel
        Left = 8
        Top = 106
        Caption = 'Granularity'
      end
      object edGranularity: TcxSpinEdit
        Left = 8
        Top = 127
        Width = 80
      end
      object boxGroupByResult: TcxCheckBox
        Left = 8
        Top = 155
        Caption = 'Group By Result'
        Width = 280
      end
    end
    object tsFilter: TcxTabSheet
      Caption = 'Filter'
      Width = 200
      Height = 100
    end
  end
end
