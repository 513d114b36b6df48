object FormRIWorstTransactions: TFormRIWorstTransactions
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 296
  ClientHeight = 121
  OnKeyDown = FormKeyDown
  object cxGroupBox1: TcxGroupBox
    Align = alClient
    Caption = 'Worst Transactions'
    Width = 296
    Height = 109
    object labCount: TLabel
      Left = 8
      Top = 28
      Caption = 'Count'
    end
    object boxCount: TcxSpinEdit
      Left = 8
      Top = 49
      Width = 80
    end
    object boxShowTimeIntervals: TcxCheckBox
      Left = 8
      Top = 77
      Caption = 'Show Time Intervals'
      Width = 280
    end
  end
end
