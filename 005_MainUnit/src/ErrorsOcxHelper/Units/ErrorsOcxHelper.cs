/*
 * Gathers log format strings and resource keys for time-filter errors, plus private holder fields
 * for the helper, its exception type and TErrorLoadingThread. The static constructor calls the
 * empty EnsureErrorsLoaded, so loading the type sets up nothing beyond these constants.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using Borland.Vcl;
using Borland.Vcl.Units;
using LRTypes.Units;
using LraConstants.Units;
using ScenarioDoc.Units;
using MainUnitInf.Units;
using Lra_ComFunctions.Units;
using SessionMgr.Units;
using Lra_Functions.Units;
using ErrorsHelper.Units;
using LraTime.Units;
using PCLoggerFactory.Units;
using LraResult.Units;

namespace ErrorsOcxHelper.Units
{
	public sealed class ErrorsOcxHelper
	{
		public static void EnsureErrorsLoaded()
		{
		}

		private static class ErrorsHolder
		{
			private static TErrorsOcxHelperException TErrorsOcxHelperException;
			private static TErrorsOcxHelper TErrorsOcxHelper;
			private static TErrorLoadingThread TErrorLoadingThread;
		}
		/// <summary>
		/// Uses Delphi Format placeholders: the first %s takes a name, the two %.7f take start and
		/// end times printed with seven decimals, and the last %s takes the inner message.
		/// </summary>
		public const string ERROR_WHILE_TRYING_TO_SET_FILTER_LOG = "%s: Exception occurred while trying to set time filter. Start time : %.7f; End Time %.7f. Inner message: %s";
		public const string ERROR_WHILE_TRYING_TO_CLEAR_FILTER_LOG = "%s: Exception occurred while trying to clear time filter. Inner message: %s";
		/// <summary>
		/// Takes three arguments, one fewer than the set-filter text, because it carries no inner
		/// message.
		/// </summary>
		public const string ERROR_IN_TIME_RANGE_LOG = "%s: Encountered problems with Start Time and End Time. Start time : %.7f; End Time %.7f.";
		/// <summary>
		/// The value is a lookup key made of the unit name, a colon and the constant name; it is
		/// not the display text.
		/// </summary>
		[Borland.Delphi.TResourceKeyString()]
		public const string ERROR_WHILE_TRYING_TO_SET_FILTER = "ErrorsOcxHelper:ERROR_WHILE_TRYING_TO_SET_FILTER";
		[Borland.Delphi.TResourceKeyString()]
		public const string ERROR_WHILE_TRYING_TO_CLEAR_FILTER = "ErrorsOcxHelper:ERROR_WHILE_TRYING_TO_CLEAR_FILTER";
		[Borland.Delphi.TResourceKeyString()]
		public const string ERROR_IN_TIME_RANGE = "ErrorsOcxHelper:ERROR_IN_TIME_RANGE";

		static ErrorsOcxHelper()
		{
			EnsureErrorsLoaded();
		}

	}
}
