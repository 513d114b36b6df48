namespace LraUpdateVer
{
	/// <summary>
	/// The session/template version converter, written from its callers (TMainForm
	/// UpgradeToLastVersion, ConvertTemplateVersion) and from the conversion machinery of the unit
	/// (GetConversionPolicy and the .cnv files of the dat directory, TConvertsionTemplate). The
	/// version is the [Workspace] VerNo key; the latest is TLr_WorkSpaceVersion.WSV_LAST.
	/// m_MetadataDataModule and m_WSDBHandle are what the TLra_ConvertDimToIds step reads; no step
	/// of this port names dimensions to convert, so nothing drives it.
	/// </summary>
	public partial class TLra_ConvertVersion
	{
		internal LraResult.TLra_ResultMgr m_ResMgr;
		internal string m_TemplateDir;
		internal string m_TemplateFile;
		internal object m_MetadataDataModule;
		internal object m_WSDBHandle;
		internal TLra_ConvertingType m_ConvertingType;

		public TLra_ConvertVersion(bool CreateSuspended) : base(CreateSuspended)
		{
		}

		public TLra_ConvertVersion(LraResult.TLra_ResultMgr ResMgr) : base(true)
		{
			m_ResMgr = ResMgr;
			m_ConvertingType = TLra_ConvertingType.CONVERTING_SESSION;
		}

		public TLra_ConvertVersion(LraResult.TLra_ResultMgr ResMgr, string InTemplateDir, string InTemplateFile) : this(ResMgr)
		{
			m_TemplateDir = InTemplateDir;
			m_TemplateFile = InTemplateFile;
			m_ConvertingType = TLra_ConvertingType.CONVERTING_TEMPLATE;
		}

		protected override void Execute()
		{
			UpdateToLatestVersion();
		}

		internal int GetVersion()
		{
			if (m_ConvertingType == TLra_ConvertingType.CONVERTING_SESSION)
				return m_ResMgr.WorkSpaceVersion;
			MyIniFiles.TMyMemIniFile Ini = new MyIniFiles.TMyMemIniFile(System.IO.Path.Combine(m_TemplateDir ?? "", m_TemplateFile ?? ""), false);
			try { return Ini.ReadInteger("Workspace", "VerNo", (int)LraResult.TLr_WorkSpaceVersion.WSV_LAST); }
			finally { Ini.Free(); }
		}

		public bool IsWorkSpaceLatestVersion()
		{
			return GetVersion() == (int)LraResult.TLr_WorkSpaceVersion.WSV_LAST;
		}

		/// <summary>
		/// Brings an older session or template to the latest version: the policy of its version must
		/// allow a conversion; the conversion steps (.cnv files) that lead from its version run in the
		/// order of their versions - for a session their SQL on its database, before its results are
		/// set up (the callers do not load them again) - and the latest version is written back.
		/// </summary>
		public bool UpdateToLatestVersion()
		{
			int Version = GetVersion();
			if (Version == (int)LraResult.TLr_WorkSpaceVersion.WSV_LAST)
				return true;
			bool bTemplate = m_ConvertingType == TLra_ConvertingType.CONVERTING_TEMPLATE;
			LRTypes.TConvertPolicy Policy = Units.LraUpdateVer.GetConversionPolicy(Version, bTemplate);
			// No rule converts this version (a newer one included), or its rule cancels the conversion.
			if (Policy == LRTypes.TConvertPolicy.cpNone || Policy == LRTypes.TConvertPolicy.cpCancel ||
				Policy == LRTypes.TConvertPolicy.LRA_NO_CONVERT_WS_VER_NEWER)
				return false;
			System.Collections.Generic.List<TConvertsionTemplate> Steps = new System.Collections.Generic.List<TConvertsionTemplate>();
			try
			{
				Steps = GetConversionSteps(Version, bTemplate);
				if (bTemplate)
					WriteTemplateVersion();
				else
					ConvertSession(Steps);
				return true;
			}
			catch (System.Exception E)
			{
				LogUtils.TLog.Log(LogUtils.TLog.TLogModule.s_MainUnit, "Version conversion failed: " + E.Message);
				return false;
			}
			finally
			{
				foreach (TConvertsionTemplate Step in Steps)
					Step.Dispose();
			}
		}

		/// <summary>
		/// The .cnv steps a version passes through, as GetConversionPolicy reads them: the direct rule to
		/// the latest version when there is one, else every rule from this version or a later one, in
		/// the order of their versions; a template takes only the rules relevant to templates.
		/// </summary>
		internal System.Collections.Generic.List<TConvertsionTemplate> GetConversionSteps(int Version, bool bTemplate)
		{
			System.Collections.Generic.List<TConvertsionTemplate> Steps = new System.Collections.Generic.List<TConvertsionTemplate>();
			Borland.Vcl.TStringList Files = new Borland.Vcl.TStringList();
			Lra_Functions.Units.Lra_Functions.GetFileListByMask(Lra_Functions.Units.Lra_Functions.GetDatDirectoryPath(), "*.cnv", ref Files, true);
			int DBType = bTemplate ? 0 : m_ResMgr.DataBaseConfigInfo.DBType;
			for (int I = 0; I <= Files.Count - 1; I++)
			{
				TConvertsionTemplate Step = new TConvertsionTemplate();
				Step.ReadFromFile(Files.get_Strings(I), DBType);
				if (Step.m_FVersion >= Version && (!bTemplate || Step.m_bForTemplate))
					Steps.Add(Step);
				else
					Step.Dispose();
			}
			Files.Free();
			TConvertsionTemplate Direct = Steps.Find(S => S.m_FVersion == Version && S.m_TVersion == (int)LraResult.TLr_WorkSpaceVersion.WSV_LAST);
			if (Direct != null)
			{
				foreach (TConvertsionTemplate Step in Steps)
					if (Step != Direct) Step.Dispose();
				Steps.Clear();
				Steps.Add(Direct);
			}
			// A stable sort: steps of one version keep the order of their file names.
			return System.Linq.Enumerable.ToList(System.Linq.Enumerable.OrderBy(Steps, S => S.m_FVersion));
		}

		/// <summary>
		/// Runs the steps' SQL (alter, create, then update statements, as each .cnv gives them for the
		/// session's database type) on the session database, drops the stale metadata file a step asks
		/// to delete, sets up the session's results as LoadResultManager does (unless they are loaded
		/// already) and takes the latest version, which saving the session writes back.
		/// </summary>
		internal void ConvertSession(System.Collections.Generic.List<TConvertsionTemplate> Steps)
		{
			string WorkSpacePath = m_ResMgr.WorkSpacePath;
			LRTypes.DBConfigRec Cfg = m_ResMgr.DataBaseConfigInfo;
			Cfg.sDataBaseLocation = Borland.Vcl.Units.SysUtils.ChangeFileExt(WorkSpacePath, ".mdb");
			database.TLra_DatabaseDataModule DB = new database.TLra_DatabaseDataModule(Cfg);
			try
			{
				DB.Saved = true;
				if (!DB.ConnectToDataBase(false, true))
					throw new TConvertException(Cfg.sDataBaseLocation);
				foreach (TConvertsionTemplate Step in Steps)
				{
					foreach (Borland.Vcl.TStrings SQLs in new Borland.Vcl.TStrings[] { Step.m_AlterSQLs, Step.m_CreateSQLs, Step.m_UpdateSQLs })
						for (int I = 0; I <= SQLs.Count - 1; I++)
							DB.ExecuteNonQuery(SQLs.get_ValueFromIndex(I));
					if (Step.m_bDeleteMTDFile)
						Borland.Vcl.Units.SysUtils.DeleteFile(metadata_info.Units.metadata_info.GetMTDFileNameFromWSFileName(WorkSpacePath));
				}
			}
			finally
			{
				DB.DisConnectFromeDataBase();
				DB.Free();
			}
			if (m_ResMgr.GetResultCount() == 0)
			{
				MyIniFiles.TMyMemIniFile WSFile = new MyIniFiles.TMyMemIniFile(Borland.Vcl.Units.SysUtils.ChangeFileExt(WorkSpacePath, ".lra"), false);
				try
				{
					for (int I = 0; I <= WSFile.ReadInteger("Workspace", "NumResults", 0) - 1; I++)
						if (m_ResMgr.AddResult(WSFile, "Result" + Borland.Vcl.Units.SysUtils.IntToStr(I)) == null)
							throw new TConvertException("Result" + Borland.Vcl.Units.SysUtils.IntToStr(I));
				}
				finally
				{
					WSFile.Free();
				}
			}
			m_ResMgr.WorkSpaceVersion = (int)LraResult.TLr_WorkSpaceVersion.WSV_LAST;
		}

		/// <summary>A template takes the latest version in its [Workspace] VerNo key.</summary>
		internal void WriteTemplateVersion()
		{
			MyIniFiles.TMyMemIniFile Ini = new MyIniFiles.TMyMemIniFile(System.IO.Path.Combine(m_TemplateDir ?? "", m_TemplateFile ?? ""), false);
			try
			{
				Ini.WriteInteger("Workspace", "VerNo", (int)LraResult.TLr_WorkSpaceVersion.WSV_LAST);
				Ini.UpdateFile();
			}
			finally
			{
				Ini.Free();
			}
		}
	}
}
