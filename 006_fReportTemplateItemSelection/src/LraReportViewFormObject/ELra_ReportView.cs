using System;

namespace LraReportViewFormObject
{
	/// <summary>Raised by the report tab when a report cannot be saved to or read from the session.</summary>
	[Borland.Delphi.TUnitName("LraReportViewFormObject")]
	public class ELra_ReportView : Exception
	{
		/// <summary>Class reference of ELra_ReportView, passed as Self to CreateFmt.</summary>
		public class MetaClass : Borland.Delphi.TClass
		{
			public static readonly MetaClass Instance = new MetaClass();
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(ELra_ReportView).TypeHandle;
			}
		}

		public ELra_ReportView() { }
		public ELra_ReportView(string message) : base(message) { }
		public ELra_ReportView(string message, Exception innerException) : base(message, innerException) { }

		/// <summary>An exception of class Self with the message Msg formatted with Args.</summary>
		public static Exception CreateFmt(MetaClass Self, string Msg, params object[] Args)
		{
			return Borland.Vcl.ExceptionHelper.CreateFmt(Self, Msg, Args);
		}
	}
}
