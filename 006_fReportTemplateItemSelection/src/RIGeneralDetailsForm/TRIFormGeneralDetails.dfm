object RIFormGeneralDetails: TRIFormGeneralDetails
  Left = 0
  Top = 0
  Caption = ''
  ClientWidth = 420
  ClientHeight = 360
  OnKeyDown = FormKeyDown
  OnCreate = FormCreate
  object grCenter: TcxGroupBox
    Align = alClient
    Caption = ''
    object panTop: TPanel
      Align = alClient
      BevelOuter = 'bvNone'
    end
  end
end
