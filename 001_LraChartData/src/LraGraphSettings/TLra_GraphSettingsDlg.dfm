object Lra_GraphSettingsDlg: TLra_GraphSettingsDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 348
  ClientHeight = 774
  object Label3: TLabel
    Caption = 'Title'
    Left = 8
    Top = 8
  end
  object TitleLabel: TLabel
    Left = 8
    Top = 29
  end
  object BtnOk: TBitBtn
    Caption = 'Ok'
    Left = 8
    Top = 50
    ModalResult = 1
  end
  object BtnCancel: TBitBtn
    Caption = 'Cancel'
    Left = 8
    Top = 79
    ModalResult = 2
  end
  object btnHelp: TBitBtn
    Caption = 'Help'
    Left = 8
    Top = 108
  end
  object BtnDefault: TBitBtn
    Caption = 'Default'
    Left = 8
    Top = 137
  end
  object Label2: TLabel
    Caption = 'Filter'
    Left = 8
    Top = 166
  end
  object FilterPanel: TPanel
    Left = 8
    Top = 187
    Width = 332
    Height = 277
  end
  object Panel1: TPanel
    Left = 8
    Top = 468
    Width = 316
    Height = 298
    object Label4: TLabel
      Caption = 'Dimension'
      Left = 8
      Top = 8
    end
    object DimensionListBox: TListBox
      Left = 8
      Top = 29
      Width = 300
      Height = 60
      OnClick = DimensionListBoxClick
    end
    object btnAdd: TBitBtn
      Caption = 'Add'
      Left = 8
      Top = 93
      OnClick = AddGroupByItem
    end
    object btnRemove: TBitBtn
      Caption = 'Remove'
      Left = 8
      Top = 122
      OnClick = RemoveGroupByItem
    end
    object Label6: TLabel
      Caption = 'Group By'
      Left = 8
      Top = 151
    end
    object GroupByListBox: TListBox
      Left = 8
      Top = 172
      Width = 300
      Height = 60
      OnClick = GroupByListBoxClick
    end
    object btnGroupUp: TBitBtn
      Caption = 'Group Up'
      Left = 8
      Top = 236
      OnClick = btnGroupUpClick
      Width = 80
    end
    object btnGroupDown: TBitBtn
      Caption = 'Group Down'
      Left = 8
      Top = 265
      Width = 100
      OnClick = btnGroupDownClick
    end
  end
end
