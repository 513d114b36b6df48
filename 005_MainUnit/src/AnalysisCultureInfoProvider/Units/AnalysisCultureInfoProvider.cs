namespace AnalysisCultureInfoProvider.Units
{
	/// <summary>
	/// The maker's web addresses for the user's culture (Help menu: technical support online,
	/// the product's web site). They are resource strings: the lookup gives back the key.
	/// </summary>
	[Borland.Delphi.TUnitName("AnalysisCultureInfoProvider")]
	public static class AnalysisCultureInfoProvider
	{
		public static string GetHpSupportSiteUrl()
		{
			return Borland.Delphi.Units.System.LoadResString(typeof(AnalysisCultureInfoProvider), "AnalysisCultureInfoProvider:HP_SUPPORT_SITE_URL");
		}

		public static string GetHpWebSiteUrl()
		{
			return Borland.Delphi.Units.System.LoadResString(typeof(AnalysisCultureInfoProvider), "AnalysisCultureInfoProvider:HP_WEB_SITE_URL");
		}
	}
}
