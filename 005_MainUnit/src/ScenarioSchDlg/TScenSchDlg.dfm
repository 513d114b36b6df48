object ScenSchDlg: TScenSchDlg
  Caption = ''
  ClientHeight = 480
  ClientWidth = 640
  OnCreate = FormCreate
  OnShow = FormShow
  object groupManual: TGroupBox
    Left = 8
    Top = 8
    Width = 300
    Height = 120
  end
  object lblScheduleNameCap: TLabel
    Left = 8
    Top = 136
  end
  object lblModeCap: TLabel
    Left = 8
    Top = 164
  end
  object lblLoadBehavior2Cap: TLabel
    Left = 8
    Top = 192
  end
  object lblScenarioDuration2Cap: TLabel
    Left = 8
    Top = 220
  end
  object lblScheduleName: TLabel
    Left = 8
    Top = 248
  end
  object lblMode: TLabel
    Left = 8
    Top = 276
  end
  object lblLoadBehavior2: TLabel
    Left = 8
    Top = 304
  end
  object lblScenarioDuration2: TLabel
    Left = 8
    Top = 332
  end
  object imageScnSchdule: TImage
    Left = 8
    Top = 360
  end
  object groupGoalOriented: TGroupBox
    Left = 8
    Top = 388
    Width = 300
    Height = 120
  end
  object lblGoalProfileNameCap: TLabel
    Left = 8
    Top = 516
  end
  object lblGoalCap: TLabel
    Left = 8
    Top = 544
  end
  object lblMinNumVusersCap: TLabel
    Left = 8
    Top = 572
  end
  object lblMaxNumVusersCap: TLabel
    Left = 8
    Top = 600
  end
  object lblScenarioDuration1Cap: TLabel
    Left = 8
    Top = 628
  end
  object lblLoadBehaviorCap: TLabel
    Left = 8
    Top = 656
  end
  object lblGoalProfileName: TLabel
    Left = 8
    Top = 684
  end
  object lblGoal: TLabel
    Left = 8
    Top = 712
  end
  object lblMinNumVUsers: TLabel
    Left = 8
    Top = 740
  end
  object lblMaxNumVUsers: TLabel
    Left = 8
    Top = 768
  end
  object lblScenarioDuration1: TLabel
    Left = 8
    Top = 796
  end
  object lblLoadBehavior1: TLabel
    Left = 8
    Top = 824
  end
  object Image1: TImage
    Left = 8
    Top = 852
  end
  object btnOk: TButton
    Left = 8
    Top = 880
    ModalResult = 1
  end
end
