object Lra_MultiDispForm: TLra_MultiDispForm
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 480
  ClientHeight = 1640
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
    Top = 36
  end
  object ScrollBox1: TScrollBox
    Left = 8
    Top = 64
  end
  object PageControl1: TPageControl
    Left = 8
    Top = 92
    OnChange = PageControl1Change
  end
  object ClassesTab: TTabSheet
    Left = 8
    Top = 120
  end
  object Panel1: TPanel
    Left = 8
    Top = 148
  end
  object LabelTitle0: TLabel
    Left = 8
    Top = 176
  end
  object BitBtn0: TBitBtn
    Left = 8
    Top = 204
  end
  object BitBtn1: TBitBtn
    Left = 8
    Top = 232
  end
  object BitBtn2: TBitBtn
    Left = 8
    Top = 260
  end
  object BitBtn3: TBitBtn
    Left = 8
    Top = 288
  end
  object ScrollBoxClasses: TScrollBox
    Left = 8
    Top = 316
  end
  object Panel3: TPanel
    Left = 8
    Top = 344
  end
  object GroupBoxInfo0: TGroupBox
    Left = 8
    Top = 372
  end
  object LabelLevel0a: TLabel
    Left = 8
    Top = 400
  end
  object Label6: TLabel
    Left = 8
    Top = 428
  end
  object LabelA0: TLabel
    Left = 8
    Top = 456
  end
  object Label0Avg: TLabel
    Left = 8
    Top = 484
  end
  object MethodsTab: TTabSheet
    Left = 8
    Top = 512
  end
  object Panel2: TPanel
    Left = 8
    Top = 540
  end
  object LabelTitle1: TLabel
    Left = 8
    Top = 568
  end
  object LabelForCombo: TLabel
    Left = 8
    Top = 596
  end
  object ComboClass: TComboBox
    Left = 8
    Top = 624
    OnSelect = ComboClassSelect
  end
  object BitBtn4: TBitBtn
    Left = 8
    Top = 652
  end
  object BitBtn5: TBitBtn
    Left = 8
    Top = 680
  end
  object BitBtn6: TBitBtn
    Left = 8
    Top = 708
  end
  object BitBtn7: TBitBtn
    Left = 8
    Top = 736
  end
  object ScrollBoxMethods: TScrollBox
    Left = 8
    Top = 764
  end
  object Panel4: TPanel
    Left = 8
    Top = 792
  end
  object GroupBoxInfo1: TGroupBox
    Left = 8
    Top = 820
  end
  object LabelLevel0b: TLabel
    Left = 8
    Top = 848
  end
  object LabelLevel1b: TLabel
    Left = 8
    Top = 876
  end
  object Label12: TLabel
    Left = 8
    Top = 904
  end
  object LabelC0: TLabel
    Left = 8
    Top = 932
  end
  object Label0Calls: TLabel
    Left = 8
    Top = 960
  end
  object LabelT0: TLabel
    Left = 8
    Top = 988
  end
  object Label0Total: TLabel
    Left = 8
    Top = 1016
  end
  object LabelA1: TLabel
    Left = 8
    Top = 1044
  end
  object Label1Avg: TLabel
    Left = 8
    Top = 1072
  end
  object LabelC1: TLabel
    Left = 8
    Top = 1100
  end
  object Label1Calls: TLabel
    Left = 8
    Top = 1128
  end
  object LabelT1: TLabel
    Left = 8
    Top = 1156
  end
  object Label1Total: TLabel
    Left = 8
    Top = 1184
  end
  object Panel5: TPanel
    Left = 8
    Top = 1212
  end
  object RadioButton0: TRadioButton
    Left = 8
    Top = 1240
    OnClick = RadioButton0Click
  end
  object RadioButton1: TRadioButton
    Left = 8
    Top = 1268
    OnClick = RadioButton1Click
  end
  object Edit0Class: TEdit
    Left = 8
    Top = 1296
  end
  object Edit0Host: TEdit
    Left = 8
    Top = 1324
  end
  object Edit1Class: TEdit
    Left = 8
    Top = 1352
  end
  object Edit1Method: TEdit
    Left = 8
    Top = 1380
  end
  object Edit1Host: TEdit
    Left = 8
    Top = 1408
  end
  object TimerHint: TTimer
    OnTimer = TimerHintTimer
  end
  object LabelHint: TLabel
    Left = 8
    Top = 1436
  end
  object LabelR0: TLabel
    Left = 8
    Top = 1464
  end
  object LabelR1: TLabel
    Left = 8
    Top = 1492
  end
  object Edit0Res: TEdit
    Left = 8
    Top = 1520
  end
  object Edit1Res: TEdit
    Left = 8
    Top = 1548
  end
  object BtnSrc0: TButton
    Left = 8
    Top = 1576
  end
  object BtnSrc1: TButton
    Left = 8
    Top = 1604
  end
  object OpenDialog1: TOpenDialog
  end
end
