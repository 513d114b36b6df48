object FrameMsrsTreeItemPropsSARM: TFrameMsrsTreeItemPropsSARM
  Left = 0
  Top = 0
  Width = 894
  Height = 280
  ClientWidth = 894
  ClientHeight = 280
  object ScrollBoxProps: TScrollBox
    Align = alClient
    object PanelMethodProps: TPanel
      Left = 8
      Top = 8
      Width = 878
      Height = 198
      object LabelLayerName: TLabel
        Left = 8
        Top = 8
        Caption = 'Layer Name'
      end
      object LabelAreaName: TLabel
        Left = 8
        Top = 68
        Caption = 'Area Name'
      end
      object Bevel1: TBevel
        Left = 8
        Top = 192
        Width = 862
        Height = 2
      end
      object lblPctTrans: TLabel
        Left = 298
        Top = 8
      end
      object lblPctCaller: TLabel
        Left = 298
        Top = 68
      end
      object lblMethodVal: TLabel
        Left = 588
        Top = 8
      end
      object lblMethodSum: TLabel
        Left = 588
        Top = 68
      end
      object lblMethodCount: TLabel
        Left = 588
        Top = 128
      end
      object LabelSubAreaName: TLabel
        Left = 8
        Top = 128
        Caption = 'Sub Area Name'
      end
      object edtLayerName: TEdit
        Left = 8
        Top = 26
        Width = 280
      end
      object edtAreaName: TEdit
        Left = 8
        Top = 86
        Width = 280
      end
      object edtPctTrans: TEdit
        Left = 298
        Top = 26
        Width = 280
      end
      object edtCount: TEdit
        Left = 588
        Top = 146
        Width = 280
      end
      object edtAvg: TEdit
        Left = 588
        Top = 26
        Width = 280
      end
      object edtSubAreaName: TEdit
        Left = 8
        Top = 146
        Width = 280
      end
      object edtPctCaller: TEdit
        Left = 298
        Top = 86
        Width = 280
      end
      object edtSum: TEdit
        Left = 588
        Top = 86
        Width = 280
      end
    end
    object PanelTransProps: TPanel
      Left = 8
      Top = 8
      Width = 588
      Height = 198
      object Bevel2: TBevel
        Left = 8
        Top = 192
        Width = 572
        Height = 2
      end
      object Label9: TLabel
        Left = 8
        Top = 8
        Caption = 'Trx Name'
      end
      object edtTrxName: TEdit
        Left = 8
        Top = 26
        Width = 280
      end
      object lblTrxVal: TLabel
        Left = 298
        Top = 8
      end
      object lblTrxSum: TLabel
        Left = 298
        Top = 68
      end
      object lblTrxCount: TLabel
        Left = 8
        Top = 68
      end
      object edtTrxCount: TEdit
        Left = 8
        Top = 86
        Width = 280
      end
      object edtTrxVal: TEdit
        Left = 298
        Top = 26
        Width = 280
      end
      object edtTrxSum: TEdit
        Left = 298
        Top = 86
        Width = 280
      end
    end
    object PanelURLProps: TPanel
      Left = 8
      Top = 8
      Width = 606
      Height = 244
      object Bevel3: TBevel
        Left = 8
        Top = 238
        Width = 590
        Height = 2
      end
      object LblURLShortName: TLabel
        Left = 8
        Top = 8
        Caption = 'URL Short Name'
      end
      object LblURLVal: TLabel
        Left = 8
        Top = 68
      end
      object LblURLSum: TLabel
        Left = 8
        Top = 128
      end
      object LblURLCount: TLabel
        Left = 8
        Top = 188
      end
      object EdtURLShortName: TEdit
        Left = 8
        Top = 26
        Width = 280
      end
      object EdtURLCount: TEdit
        Left = 8
        Top = 206
        Width = 280
      end
      object EdtURLVal: TEdit
        Left = 8
        Top = 86
        Width = 280
      end
      object EdtURLSum: TEdit
        Left = 8
        Top = 146
        Width = 280
      end
      object LblURLName: TLabel
        Left = 298
        Top = 8
        Caption = 'URL Name'
      end
      object memoURLName: TMemo
        Left = 298
        Top = 26
        Width = 300
        Height = 150
      end
    end
  end
end
