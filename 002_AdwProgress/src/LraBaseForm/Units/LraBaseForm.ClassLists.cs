using Borland.Vcl;

namespace LraBaseForm.Units
{
	public sealed partial class LraBaseForm
	{
		/// <summary>
		/// Controls of these classes (and their descendants) keep their designed font.
		/// </summary>
		public static Borland.Delphi.TClass[] ExcludeClassList;

		/// <summary>
		/// Controls of these classes (and their descendants) take the system GUI font's charset.
		/// </summary>
		public static Borland.Delphi.TClass[] IncludeClassList;

		/// <summary>
		/// True when the control's class is in IncludeClassList and not in ExcludeClassList; the
		/// exclusions are checked first.
		/// </summary>
		public static bool NeedToUpdateFontCharSet(Borland.Vcl.TControl Cntrl)
		{
			foreach (Borland.Delphi.TClass C in ExcludeClassList)
			{
				if (Borland.Delphi.TObjectHelper.InheritsFrom(Cntrl, C))
				{
					return false;
				}
			}
			foreach (Borland.Delphi.TClass C in IncludeClassList)
			{
				if (Borland.Delphi.TObjectHelper.InheritsFrom(Cntrl, C))
				{
					return true;
				}
			}
			return false;
		}
	}
}
