object FrameMsrsTreeItemPropsSARM: TFrameMsrsTreeItemPropsSARM
  Left = 0
  Top = 0
  Width = 320
  Height = 1164
  ClientWidth = 316
  ClientHeight = 1405
  object ScrollBoxProps: TScrollBox
    Left = 8
    Top = 8
    Width = 200
    Height = 100
  end
  object PanelMethodProps: TPanel
    Left = 8
    Top = 112
    Width = 200
    Height = 100
  end
  object LabelLayerName: TLabel
    Caption = 'Layer Name'
    Left = 8
    Top = 216
  end
  object LabelAreaName: TLabel
    Caption = 'Area Name'
    Left = 8
    Top = 237
  end
  object Bevel1: TBevel
    Left = 8
    Top = 258
  end
  object lblPctTrans: TLabel
    Left = 8
    Top = 264
  end
  object lblPctCaller: TLabel
    Left = 8
    Top = 285
  end
  object lblMethodVal: TLabel
    Left = 8
    Top = 306
  end
  object lblMethodSum: TLabel
    Left = 8
    Top = 327
  end
  object lblMethodCount: TLabel
    Left = 8
    Top = 348
  end
  object LabelSubAreaName: TLabel
    Caption = 'Sub Area Name'
    Left = 8
    Top = 369
  end
  object edtLayerName: TEdit
    Left = 8
    Top = 390
  end
  object edtAreaName: TEdit
    Left = 8
    Top = 418
  end
  object edtPctTrans: TEdit
    Left = 8
    Top = 446
  end
  object edtCount: TEdit
    Left = 8
    Top = 474
  end
  object edtAvg: TEdit
    Left = 8
    Top = 502
  end
  object edtSubAreaName: TEdit
    Left = 8
    Top = 530
  end
  object PanelTransProps: TPanel
    Left = 8
    Top = 558
    Width = 200
    Height = 100
  end
  object Bevel2: TBevel
    Left = 8
    Top = 662
  end
  object Label9: TLabel
    Caption = 'Trx Name'
    Left = 8
    Top = 668
  end
  object edtTrxName: TEdit
    Left = 8
    Top = 689
  end
  object lblTrxVal: TLabel
    Left = 8
    Top = 717
  end
  object lblTrxSum: TLabel
    Left = 8
    Top = 738
  end
  object lblTrxCount: TLabel
    Left = 8
    Top = 759
  end
  object edtTrxCount: TEdit
    Left = 8
    Top = 780
  end
  object edtTrxVal: TEdit
    Left = 8
    Top = 808
  end
  object edtTrxSum: TEdit
    Left = 8
    Top = 836
  end
  object edtPctCaller: TEdit
    Left = 8
    Top = 864
  end
  object edtSum: TEdit
    Left = 8
    Top = 892
  end
  object PanelURLProps: TPanel
    Left = 8
    Top = 920
    Width = 200
    Height = 100
  end
  object Bevel3: TBevel
    Left = 8
    Top = 1024
  end
  object LblURLShortName: TLabel
    Caption = 'URL Short Name'
    Left = 8
    Top = 1030
  end
  object LblURLVal: TLabel
    Left = 8
    Top = 1051
  end
  object LblURLSum: TLabel
    Left = 8
    Top = 1072
  end
  object LblURLCount: TLabel
    Left = 8
    Top = 1093
  end
  object EdtURLShortName: TEdit
    Left = 8
    Top = 1114
  end
  object EdtURLCount: TEdit
    Left = 8
    Top = 1142
  end
  object EdtURLVal: TEdit
    Left = 8
    Top = 1170
  end
  object EdtURLSum: TEdit
    Left = 8
    Top = 1198
  end
  object LblURLName: TLabel
    Caption = 'URL Name'
    Left = 8
    Top = 1226
  end
  object memoURLName: TMemo
    Left = 8
    Top = 1247
    Width = 300
    Height = 150
  end
end
