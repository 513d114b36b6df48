object Lra_MultiDispForm: TLra_MultiDispForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 216
  ClientHeight = 2337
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
    Width = 200
    Height = 100
  end
  object ClassesTab: TTabSheet
    Left = 8
    Top = 288
    Width = 200
    Height = 100
  end
  object Panel1: TPanel
    Left = 8
    Top = 392
    Width = 200
    Height = 100
  end
  object LabelTitle0: TLabel
    Left = 8
    Top = 496
  end
  object BitBtn0: TBitBtn
    Left = 8
    Top = 517
    Width = 174
  end
  object BitBtn1: TBitBtn
    Left = 8
    Top = 546
    Width = 174
  end
  object BitBtn2: TBitBtn
    Caption = 'Calls'
    Left = 8
    Top = 575
  end
  object BitBtn3: TBitBtn
    Left = 8
    Top = 604
    Width = 174
  end
  object ScrollBoxClasses: TScrollBox
    Left = 8
    Top = 633
    Width = 200
    Height = 100
  end
  object Panel3: TPanel
    Left = 8
    Top = 737
    Width = 200
    Height = 100
  end
  object GroupBoxInfo0: TGroupBox
    Left = 8
    Top = 841
    Width = 174
    Height = 24
  end
  object LabelLevel0a: TLabel
    Left = 8
    Top = 869
  end
  object Label6: TLabel
    Caption = 'Avg'
    Left = 8
    Top = 890
  end
  object LabelA0: TLabel
    Left = 8
    Top = 911
  end
  object Label0Avg: TLabel
    Left = 8
    Top = 932
  end
  object MethodsTab: TTabSheet
    Left = 8
    Top = 953
    Width = 200
    Height = 100
  end
  object Panel2: TPanel
    Left = 8
    Top = 1057
    Width = 200
    Height = 100
  end
  object LabelTitle1: TLabel
    Left = 8
    Top = 1161
  end
  object LabelForCombo: TLabel
    Left = 8
    Top = 1182
  end
  object ComboClass: TComboBox
    Left = 8
    Top = 1203
    OnSelect = ComboClassSelect
  end
  object BitBtn4: TBitBtn
    Left = 8
    Top = 1231
    Width = 174
  end
  object BitBtn5: TBitBtn
    Left = 8
    Top = 1260
    Width = 174
  end
  object BitBtn6: TBitBtn
    Caption = 'Calls'
    Left = 8
    Top = 1289
  end
  object BitBtn7: TBitBtn
    Left = 8
    Top = 1318
    Width = 174
  end
  object ScrollBoxMethods: TScrollBox
    Left = 8
    Top = 1347
    Width = 200
    Height = 100
  end
  object Panel4: TPanel
    Left = 8
    Top = 1451
    Width = 200
    Height = 100
  end
  object GroupBoxInfo1: TGroupBox
    Left = 8
    Top = 1555
    Width = 174
    Height = 24
  end
  object LabelLevel0b: TLabel
    Left = 8
    Top = 1583
  end
  object LabelLevel1b: TLabel
    Left = 8
    Top = 1604
  end
  object Label12: TLabel
    Caption = 'Calls'
    Left = 8
    Top = 1625
  end
  object LabelC0: TLabel
    Caption = 'C0'
    Left = 8
    Top = 1646
  end
  object Label0Calls: TLabel
    Left = 8
    Top = 1667
  end
  object LabelT0: TLabel
    Left = 8
    Top = 1688
  end
  object Label0Total: TLabel
    Left = 8
    Top = 1709
  end
  object LabelA1: TLabel
    Left = 8
    Top = 1730
  end
  object Label1Avg: TLabel
    Left = 8
    Top = 1751
  end
  object LabelC1: TLabel
    Caption = 'C1'
    Left = 8
    Top = 1772
  end
  object Label1Calls: TLabel
    Left = 8
    Top = 1793
  end
  object LabelT1: TLabel
    Left = 8
    Top = 1814
  end
  object Label1Total: TLabel
    Left = 8
    Top = 1835
  end
  object Panel5: TPanel
    Left = 8
    Top = 1856
    Width = 200
    Height = 100
  end
  object RadioButton0: TRadioButton
    Left = 8
    Top = 1960
    OnClick = RadioButton0Click
    Width = 182
  end
  object RadioButton1: TRadioButton
    Left = 8
    Top = 1988
    OnClick = RadioButton1Click
    Width = 182
  end
  object Edit0Class: TEdit
    Left = 8
    Top = 2016
  end
  object Edit0Host: TEdit
    Left = 8
    Top = 2044
  end
  object Edit1Class: TEdit
    Left = 8
    Top = 2072
  end
  object Edit1Method: TEdit
    Left = 8
    Top = 2100
  end
  object Edit1Host: TEdit
    Left = 8
    Top = 2128
  end
  object TimerHint: TTimer
    OnTimer = TimerHintTimer
  end
  object LabelHint: TLabel
    Left = 8
    Top = 2156
  end
  object LabelR0: TLabel
    Caption = 'R0'
    Left = 8
    Top = 2177
  end
  object LabelR1: TLabel
    Caption = 'R1'
    Left = 8
    Top = 2198
  end
  object Edit0Res: TEdit
    Left = 8
    Top = 2219
  end
  object Edit1Res: TEdit
    Left = 8
    Top = 2247
  end
  object BtnSrc0: TButton
    Caption = 'Src 0'
    Left = 8
    Top = 2275
  end
  object BtnSrc1: TButton
    Caption = 'Src 1'
    Left = 8
    Top = 2304
  end
  object OpenDialog1: TOpenDialog
  end
end
