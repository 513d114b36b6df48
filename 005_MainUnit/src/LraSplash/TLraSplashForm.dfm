object LraSplashForm: TLraSplashForm
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnDestroy = FormDestroy
  OnShow = FormShow
  object TimerHide: TTimer
    OnTimer = TimerHideTimer
  end
  object SplashImage: TImage
    Left = 8
    Top = 36
  end
end
