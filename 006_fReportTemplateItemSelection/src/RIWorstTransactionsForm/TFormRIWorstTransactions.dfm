object FormRIWorstTransactions: TFormRIWorstTransactions
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  object cxGroupBox1: TcxGroupBox
    Align = alClient
    Caption = 'Worst Transactions'
    object labCount: TLabel
      Left = 8
      Top = 20
      Caption = 'Count'
    end
    object boxCount: TcxSpinEdit
      Left = 110
      Top = 16
      Width = 80
    end
    object boxShowTimeIntervals: TcxCheckBox
      Left = 8
      Top = 44
      Caption = 'Show Time Intervals'
      Width = 280
    end
  end
end
