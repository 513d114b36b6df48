object Lra_GraphSettingsDlg: TLra_GraphSettingsDlg
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 492
  object Panel1: TPanel
    Left = 8
    Top = 8
  end
  object btnGroupUp: TBitBtn
    Left = 8
    Top = 36
    OnClick = btnGroupUpClick
  end
  object btnGroupDown: TBitBtn
    Left = 8
    Top = 64
    OnClick = btnGroupDownClick
  end
  object Label2: TLabel
    Left = 8
    Top = 92
  end
  object FilterPanel: TPanel
    Left = 8
    Top = 120
  end
  object DimensionListBox: TListBox
    Left = 8
    Top = 148
    OnClick = DimensionListBoxClick
  end
  object GroupByListBox: TListBox
    Left = 8
    Top = 176
    OnClick = GroupByListBoxClick
  end
  object btnAdd: TBitBtn
    Left = 8
    Top = 204
    OnClick = AddGroupByItem
  end
  object btnRemove: TBitBtn
    Left = 8
    Top = 232
    OnClick = RemoveGroupByItem
  end
  object Label3: TLabel
    Left = 8
    Top = 260
  end
  object TitleLabel: TLabel
    Left = 8
    Top = 288
  end
  object Label4: TLabel
    Left = 8
    Top = 316
  end
  object Label6: TLabel
    Left = 8
    Top = 344
  end
  object BtnCancel: TBitBtn
    Left = 8
    Top = 372
    ModalResult = 2
  end
  object btnHelp: TBitBtn
    Left = 8
    Top = 400
  end
  object BtnDefault: TBitBtn
    Left = 8
    Top = 428
  end
  object BtnOk: TBitBtn
    Left = 8
    Top = 456
    ModalResult = 1
  end
end
