using System;
using System.Collections;
using Borland.Delphi;

namespace FlowObservations
{
	/// <summary>
	/// The correlation findings of one analysis: a sortable list of TObservation (sorted by
	/// TObservation.CompareTo), filled in parts while the correlator runs. Not generic, so the
	/// list can be written by the SOAP formatter with the flow document.
	/// </summary>
	[Serializable]
	[TUnitName("FlowObservations")]
	public class TObservations : CollectionBase
	{
		internal bool m_DoneProcessing;
		internal Exception m_ProblemCause;

		public FlowObservation.TObservation this[int Index]
		{
			get { return (FlowObservation.TObservation)InnerList[Index]; }
			set { InnerList[Index] = value; }
		}

		public int Add(FlowObservation.TObservation Observation)
		{
			return InnerList.Add(Observation);
		}

		public void AddRange(TObservations Observations)
		{
			InnerList.AddRange(Observations.InnerList);
		}

		public void Sort()
		{
			InnerList.Sort();
		}

		/// <summary>
		/// Returns null when no observation has this guid.
		/// </summary>
		public FlowObservation.TObservation FindFromGuid(string Guid)
		{
			foreach (FlowObservation.TObservation Observation in InnerList)
			{
				if (string.Compare(Observation.Guid, Guid, StringComparison.OrdinalIgnoreCase) == 0)
					return Observation;
			}
			return null;
		}

		/// <summary>
		/// The count, the state and the guids in list order: the report form compares this text
		/// between refreshes to see whether the observations changed.
		/// </summary>
		public override string ToString()
		{
			System.Text.StringBuilder Result = new System.Text.StringBuilder();
			Result.Append(Count).Append(';').Append(DoneProcessing).Append(';').Append(ProblemCause != null);
			foreach (FlowObservation.TObservation Observation in InnerList)
				Result.Append(';').Append(Observation.Guid).Append(Observation.ShownInReport ? "+" : "-");
			return Result.ToString();
		}

		public bool DoneProcessing
		{
			get { return m_DoneProcessing; }
			set { m_DoneProcessing = value; }
		}

		/// <summary>
		/// The failure that ended the correlation, if any.
		/// </summary>
		public Exception ProblemCause
		{
			get { return m_ProblemCause; }
			set { m_ProblemCause = value; }
		}
	}
}
