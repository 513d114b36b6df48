namespace LraUpdateVer
{
	/// <summary>
	/// The session/template version converter, written from its callers (TMainForm
	/// UpgradeToLastVersion, ConvertTemplateVersion) and from the conversion steps that use it
	/// (TLra_ConvertDimToIds reads m_MetadataDataModule and m_WSDBHandle). A session or template at
	/// the latest workspace version (TLr_WorkSpaceVersion.WSV_LAST, the [Workspace] VerNo key) needs
	/// no conversion; the conversion steps of older versions are not in this port, so an older one
	/// is reported as not converted (UpdateToLatestVersion false) and the callers tell the user.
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

		public bool UpdateToLatestVersion()
		{
			return IsWorkSpaceLatestVersion();
		}
	}
}
