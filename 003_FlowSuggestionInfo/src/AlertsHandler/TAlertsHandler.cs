using Borland.Delphi;
using ErrorsHelper;

namespace AlertsHandler
{
	/// <summary>
	/// A class that helps extracting alerts out of a chart.
	/// Alerts are simply generic errors.
	/// This class inherets from TErrorsHandler.
	/// It is defined as a thread by passing "true" to the constructor
	/// that will suspend the thread after creating it. This was done
	/// in order to be able to cancel the alerts thread if the process
	/// that creates it is canceled.
	/// </summary>
	[TUnitName("AlertsHandler")]
	public class TAlertsHandler : ErrorsHandler.TErrorsHandler
	{
		#region "Virtuals"

		/// <summary>
		/// Alerts reuse the whole error pipeline; only the type, thread name and collection name
		/// differ.
		/// </summary>
		protected internal override TErrorType GetErrorType()
		{
			TErrorType result = TErrorType.Alert;
			return result;
		}

		protected internal override string GetThreadHandleName()
		{
			string result = "TAlertsHandler";
			return result;
		}

		protected internal override string GetCollectionName()
		{
			string result = "Alerts";
			return result;
		}
		#endregion

		/// <summary>
		/// Returns the result of the base error computation for the alerts error type.
		/// </summary>
		public ScenarioSummaryErrors.TScenarioSummaryErrors ComputeAlerts()
		{
			ScenarioSummaryErrors.TScenarioSummaryErrors result = base.ComputeErrors();
			return result;
		}

		public TAlertsHandler()
		{
		}

		/// <summary>
		/// Passing true creates the thread suspended, so it can be started or cancelled later.
		/// </summary>
		public TAlertsHandler(bool CreateSuspended) : base(CreateSuspended)
		{
		}
	}
}
