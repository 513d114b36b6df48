/*
 * Gathers three user-facing error texts about the Shared folder path setting, a native
 * GetSQLServerNames import from sqsdata.dll, an empty static initialization method, and a private
 * holder for one TfrmAppOptionsDatabase field.
 */
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;
using Borland.Vcl;
using MyIniFiles.Units;
using UIGeneralClasses.Units;
using LraBaseForm.Units;
using LraConstants.Units;
using Lra_Functions.Units;
using LRTypes.Units;
using Borland.Vcl.Units;
using Borland.Delphi.Units;

namespace AppOptionsDatabaseDlg.Units
{
	public sealed class AppOptionsDatabaseDlg
	{
		public const string ERR_INCORRECT_PATH = "The following field is required when importing data directly from the Analysis machine: Shared folder path (on Analysis Host)";
		/// <summary>
		/// The %s here, as in ERR_NO_RIGHTS, stays literal text until a formatting step puts the
		/// path in, while ERR_INCORRECT_PATH has no placeholder.
		/// </summary>
		public const string ERR_NO_ASSOC = "The path provided in Shared folder path (%s) (on Analysis Host) does not exist. Enter a valid path.";
		public const string ERR_NO_RIGHTS = "The current user does not have access rights to the path provided in Shared folder path (%s) (on Analysis Host). Enter a path that the current user can access.";

		/// <summary>
		/// CharSet.Ansi passes FileLoc as an ANSI string, SetLastError lets the caller read the
		/// native error through Marshal.GetLastWin32Error, and ExactSpelling false lets the runtime
		/// also try an A-suffixed entry point.
		/// </summary>
		[DllImport("sqsdata.dll", CharSet = CharSet.Ansi, EntryPoint = "GetSQLServerNames", SetLastError = true, ExactSpelling = false), SuppressUnmanagedCodeSecurity()]
		internal static extern int GetSQLServerNames(string FileLoc);

		public static void InitializeDatabaseOptions()
		{
		}

		private static class DatabaseOptionsHolder
		{
			private static TfrmAppOptionsDatabase TfrmAppOptionsDatabase;
		}
	}
}
