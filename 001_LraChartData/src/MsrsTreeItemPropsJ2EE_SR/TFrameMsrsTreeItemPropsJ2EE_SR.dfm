object FrameMsrsTreeItemPropsJ2EE_SR: TFrameMsrsTreeItemPropsJ2EE_SR
  Left = 0
  Top = 0
  Width = 320
  Height = 1164
  object ScrollBoxProps: TScrollBox
    Left = 8
    Top = 8
  end
  object PanelMethodProps: TPanel
    Left = 8
    Top = 36
  end
  object Label1: TLabel
    Left = 8
    Top = 64
  end
  object Label2: TLabel
    Left = 8
    Top = 92
  end
  object Bevel1: TBevel
    Left = 8
    Top = 120
  end
  object lblPctTrans: TLabel
    Left = 8
    Top = 148
  end
  object lblPctCaller: TLabel
    Left = 8
    Top = 176
  end
  object LblMethodVal: TLabel
    Left = 8
    Top = 204
  end
  object lblMethodSum: TLabel
    Left = 8
    Top = 232
  end
  object lblMethodCount: TLabel
    Left = 8
    Top = 260
  end
  object Label3: TLabel
    Left = 8
    Top = 288
  end
  object edtMethodName: TEdit
    Left = 8
    Top = 316
  end
  object edtClassName: TEdit
    Left = 8
    Top = 344
  end
  object edtPctTrans: TEdit
    Left = 8
    Top = 372
  end
  object edtCount: TEdit
    Left = 8
    Top = 400
  end
  object edtAvg: TEdit
    Left = 8
    Top = 428
  end
  object edtPackageName: TEdit
    Left = 8
    Top = 456
  end
  object PanelTransProps: TPanel
    Left = 8
    Top = 484
  end
  object Bevel2: TBevel
    Left = 8
    Top = 512
  end
  object Label9: TLabel
    Left = 8
    Top = 540
  end
  object edtTrxName: TEdit
    Left = 8
    Top = 568
  end
  object lblTrxVal: TLabel
    Left = 8
    Top = 596
  end
  object lblTrxSum: TLabel
    Left = 8
    Top = 624
  end
  object lblTrxCount: TLabel
    Left = 8
    Top = 652
  end
  object edtTrxCount: TEdit
    Left = 8
    Top = 680
  end
  object edtTrxVal: TEdit
    Left = 8
    Top = 708
  end
  object edtTrxSum: TEdit
    Left = 8
    Top = 736
  end
  object edtPctCaller: TEdit
    Left = 8
    Top = 764
  end
  object edtSum: TEdit
    Left = 8
    Top = 792
  end
  object PanelRequestProps: TPanel
    Left = 8
    Top = 820
  end
  object Bevel3: TBevel
    Left = 8
    Top = 848
  end
  object LblReqName: TLabel
    Left = 8
    Top = 876
  end
  object LblReqVal: TLabel
    Left = 8
    Top = 904
  end
  object LblReqSum: TLabel
    Left = 8
    Top = 932
  end
  object LblReqCount: TLabel
    Left = 8
    Top = 960
  end
  object EdtReqName: TEdit
    Left = 8
    Top = 988
  end
  object EdtReqCount: TEdit
    Left = 8
    Top = 1016
  end
  object EdtReqVal: TEdit
    Left = 8
    Top = 1044
  end
  object EdtReqSum: TEdit
    Left = 8
    Top = 1072
  end
  object LblLayerName: TLabel
    Left = 8
    Top = 1100
  end
  object EdtLayerName: TEdit
    Left = 8
    Top = 1128
  end
end
