object FrameMsrsTreeItemPropsJ2EE_SR: TFrameMsrsTreeItemPropsJ2EE_SR
  Left = 0
  Top = 0
  Width = 894
  Height = 236
  ClientWidth = 894
  ClientHeight = 236
  object ScrollBoxProps: TScrollBox
    Align = alClient
    object PanelMethodProps: TPanel
      Left = 8
      Top = 8
      Width = 878
      Height = 198
      object Label1: TLabel
        Left = 8
        Top = 128
        Caption = 'Package Name'
      end
      object Label2: TLabel
        Left = 8
        Top = 68
        Caption = 'Class Name'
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
      object LblMethodVal: TLabel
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
      object Label3: TLabel
        Left = 8
        Top = 8
        Caption = 'Method Name'
      end
      object edtMethodName: TEdit
        Left = 8
        Top = 26
        Width = 280
      end
      object edtClassName: TEdit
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
      object edtPackageName: TEdit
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
      object LblLayerName: TLabel
        Left = 298
        Top = 128
        Caption = 'Layer Name'
      end
      object EdtLayerName: TEdit
        Left = 298
        Top = 146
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
    object PanelRequestProps: TPanel
      Left = 8
      Top = 8
      Width = 588
      Height = 198
      object Bevel3: TBevel
        Left = 8
        Top = 192
        Width = 572
        Height = 2
      end
      object LblReqName: TLabel
        Left = 8
        Top = 8
        Caption = 'Req Name'
      end
      object LblReqVal: TLabel
        Left = 298
        Top = 8
      end
      object LblReqSum: TLabel
        Left = 298
        Top = 68
      end
      object LblReqCount: TLabel
        Left = 8
        Top = 68
      end
      object EdtReqName: TEdit
        Left = 8
        Top = 26
        Width = 280
      end
      object EdtReqCount: TEdit
        Left = 8
        Top = 86
        Width = 280
      end
      object EdtReqVal: TEdit
        Left = 298
        Top = 26
        Width = 280
      end
      object EdtReqSum: TEdit
        Left = 298
        Top = 86
        Width = 280
      end
    end
  end
end
