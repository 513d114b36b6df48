object Lra_MultiDispForm: TLra_MultiDispForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 224
  ClientHeight = 2157
  OnDestroy = FormDestroy
  OnHide = FormHide
  OnResize = FormResize
  OnShow = FormShow
  object ImageDown: TImage
    Left = 8
    Top = 8
  end
  object ImageUp: TImage
    Left = 8
    Top = 44
  end
  object ScrollBox1: TScrollBox
    Left = 8
    Top = 80
    Width = 200
    Height = 100
  end
  object PageControl1: TPageControl
    Left = 8
    Top = 184
    OnChange = PageControl1Change
    Width = 208
    Height = 128
    object ClassesTab: TTabSheet
      Width = 200
      Height = 100
    end
    object MethodsTab: TTabSheet
      Width = 200
      Height = 100
    end
  end
  object Panel1: TPanel
    Left = 8
    Top = 316
    Width = 200
    Height = 100
  end
  object LabelTitle0: TLabel
    Left = 8
    Top = 420
  end
  object BitBtn0: TBitBtn
    Left = 8
    Top = 441
    Width = 174
  end
  object BitBtn1: TBitBtn
    Left = 8
    Top = 470
    Width = 174
  end
  object BitBtn2: TBitBtn
    Caption = 'Calls'
    Left = 8
    Top = 499
  end
  object BitBtn3: TBitBtn
    Left = 8
    Top = 528
    Width = 174
  end
  object ScrollBoxClasses: TScrollBox
    Left = 8
    Top = 557
    Width = 200
    Height = 100
  end
  object Panel3: TPanel
    Left = 8
    Top = 661
    Width = 200
    Height = 100
  end
  object GroupBoxInfo0: TGroupBox
    Left = 8
    Top = 765
    Width = 174
    Height = 24
  end
  object LabelLevel0a: TLabel
    Left = 8
    Top = 793
  end
  object Label6: TLabel
    Caption = 'Avg'
    Left = 8
    Top = 814
  end
  object LabelA0: TLabel
    Left = 8
    Top = 835
  end
  object Label0Avg: TLabel
    Left = 8
    Top = 856
  end
  object Panel2: TPanel
    Left = 8
    Top = 877
    Width = 200
    Height = 100
  end
  object LabelTitle1: TLabel
    Left = 8
    Top = 981
  end
  object LabelForCombo: TLabel
    Left = 8
    Top = 1002
  end
  object ComboClass: TComboBox
    Left = 8
    Top = 1023
    OnSelect = ComboClassSelect
  end
  object BitBtn4: TBitBtn
    Left = 8
    Top = 1051
    Width = 174
  end
  object BitBtn5: TBitBtn
    Left = 8
    Top = 1080
    Width = 174
  end
  object BitBtn6: TBitBtn
    Caption = 'Calls'
    Left = 8
    Top = 1109
  end
  object BitBtn7: TBitBtn
    Left = 8
    Top = 1138
    Width = 174
  end
  object ScrollBoxMethods: TScrollBox
    Left = 8
    Top = 1167
    Width = 200
    Height = 100
  end
  object Panel4: TPanel
    Left = 8
    Top = 1271
    Width = 200
    Height = 100
  end
  object GroupBoxInfo1: TGroupBox
    Left = 8
    Top = 1375
    Width = 174
    Height = 24
  end
  object LabelLevel0b: TLabel
    Left = 8
    Top = 1403
  end
  object LabelLevel1b: TLabel
    Left = 8
    Top = 1424
  end
  object Label12: TLabel
    Caption = 'Calls'
    Left = 8
    Top = 1445
  end
  object LabelC0: TLabel
    Caption = 'C0'
    Left = 8
    Top = 1466
  end
  object Label0Calls: TLabel
    Left = 8
    Top = 1487
  end
  object LabelT0: TLabel
    Left = 8
    Top = 1508
  end
  object Label0Total: TLabel
    Left = 8
    Top = 1529
  end
  object LabelA1: TLabel
    Left = 8
    Top = 1550
  end
  object Label1Avg: TLabel
    Left = 8
    Top = 1571
  end
  object LabelC1: TLabel
    Caption = 'C1'
    Left = 8
    Top = 1592
  end
  object Label1Calls: TLabel
    Left = 8
    Top = 1613
  end
  object LabelT1: TLabel
    Left = 8
    Top = 1634
  end
  object Label1Total: TLabel
    Left = 8
    Top = 1655
  end
  object Panel5: TPanel
    Left = 8
    Top = 1676
    Width = 200
    Height = 100
  end
  object RadioButton0: TRadioButton
    Left = 8
    Top = 1780
    OnClick = RadioButton0Click
    Width = 182
  end
  object RadioButton1: TRadioButton
    Left = 8
    Top = 1808
    OnClick = RadioButton1Click
    Width = 182
  end
  object Edit0Class: TEdit
    Left = 8
    Top = 1836
  end
  object Edit0Host: TEdit
    Left = 8
    Top = 1864
  end
  object Edit1Class: TEdit
    Left = 8
    Top = 1892
  end
  object Edit1Method: TEdit
    Left = 8
    Top = 1920
  end
  object Edit1Host: TEdit
    Left = 8
    Top = 1948
  end
  object TimerHint: TTimer
    OnTimer = TimerHintTimer
  end
  object LabelHint: TLabel
    Left = 8
    Top = 1976
  end
  object LabelR0: TLabel
    Caption = 'R0'
    Left = 8
    Top = 1997
  end
  object LabelR1: TLabel
    Caption = 'R1'
    Left = 8
    Top = 2018
  end
  object Edit0Res: TEdit
    Left = 8
    Top = 2039
  end
  object Edit1Res: TEdit
    Left = 8
    Top = 2067
  end
  object BtnSrc0: TButton
    Caption = 'Src 0'
    Left = 8
    Top = 2095
  end
  object BtnSrc1: TButton
    Caption = 'Src 1'
    Left = 8
    Top = 2124
  end
  object OpenDialog1: TOpenDialog
  end
end
