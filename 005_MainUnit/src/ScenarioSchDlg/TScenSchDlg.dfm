object ScenSchDlg: TScenSchDlg
  Caption = ''
  ClientHeight = 373
  ClientWidth = 332
  OnCreate = FormCreate
  OnShow = FormShow
  object groupManual: TGroupBox
    Caption = 'Manual'
    Left = 8
    Top = 8
    Width = 316
    Height = 236
    object lblScheduleNameCap: TLabel
      Caption = 'Schedule Name'
      Left = 8
      Top = 20
    end
    object lblModeCap: TLabel
      Caption = 'Mode'
      Left = 8
      Top = 64
    end
    object lblLoadBehavior2Cap: TLabel
      Caption = 'Load Behavior'
      Left = 8
      Top = 108
    end
    object lblScenarioDuration2Cap: TLabel
      Caption = 'Scenario Duration'
      Left = 8
      Top = 152
    end
    object lblScheduleName: TLabel
      Left = 8
      Top = 40
    end
    object lblMode: TLabel
      Left = 8
      Top = 84
    end
    object lblLoadBehavior2: TLabel
      Left = 8
      Top = 128
    end
    object lblScenarioDuration2: TLabel
      Left = 8
      Top = 172
    end
    object imageScnSchdule: TImage
      Left = 8
      Top = 196
      Width = 32
      Height = 32
    end
  end
  object groupGoalOriented: TGroupBox
    Caption = 'Goal Oriented'
    Left = 8
    Top = 8
    Width = 316
    Height = 324
    object lblGoalProfileNameCap: TLabel
      Caption = 'Goal Profile Name'
      Left = 8
      Top = 20
    end
    object lblGoalCap: TLabel
      Caption = 'Goal'
      Left = 8
      Top = 64
    end
    object lblMinNumVusersCap: TLabel
      Caption = 'Min Num Vusers'
      Left = 8
      Top = 108
    end
    object lblMaxNumVusersCap: TLabel
      Caption = 'Max Num Vusers'
      Left = 8
      Top = 152
    end
    object lblScenarioDuration1Cap: TLabel
      Caption = 'Scenario Duration'
      Left = 8
      Top = 196
    end
    object lblLoadBehaviorCap: TLabel
      Caption = 'Load Behavior'
      Left = 8
      Top = 240
    end
    object lblGoalProfileName: TLabel
      Left = 8
      Top = 40
    end
    object lblGoal: TLabel
      Left = 8
      Top = 84
    end
    object lblMinNumVUsers: TLabel
      Left = 8
      Top = 128
    end
    object lblMaxNumVUsers: TLabel
      Left = 8
      Top = 172
    end
    object lblScenarioDuration1: TLabel
      Left = 8
      Top = 216
    end
    object lblLoadBehavior1: TLabel
      Left = 8
      Top = 260
    end
    object Image1: TImage
      Left = 8
      Top = 284
      Width = 32
      Height = 32
    end
  end
  object btnOk: TButton
    Caption = 'OK'
    Left = 8
    Top = 340
    ModalResult = 1
  end
end
