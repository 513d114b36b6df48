/*
 * Holds the data for alert rules and their condition parts, plus a measurement data set that can
 * be searched by X value. A TRule owns an array of TConditionElement objects and frees them when
 * it is disposed. Each element is either a measurement reference (TMsrElement) or a constant with
 * units (TConstElement). TMeasurmentsDataSet keeps its own copies of paired X and Y arrays. Its
 * FindElement walks the X array forward from an index the caller holds, so repeated lookups resume
 * where the last one stopped.
 */
namespace DiagAlerts
{
	using System;
	using System.ComponentModel;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Delphi.Units;
	
	
	
	using DiagAlertsExceptions;
	
	/// <summary>
	/// Holds one rule's settings; alongside the condition text it owns m_conditionMap, whose
	/// elements it frees on Dispose.
	/// </summary>
	public class TRule : IDisposable
	{
		
		internal string m_name;
		
		internal bool m_Enabled;
		
		internal string m_view;
		
		internal string m_series;
		
		internal string m_condition;
		
		internal TConditionElement[] m_conditionMap;
		
		internal string m_description;
		
		internal string m_recommendation;
		
		internal string m_graphToOpen;
		
		internal bool m_bMajor;
		
		internal int m_Context;
		/// <summary>
		/// Set by Dispose so that a second call does nothing, which keeps the condition elements
		/// from being freed twice.
		/// </summary>
		protected internal bool Disposed_;
		
		public TRule() : 
				base()
		{
			m_conditionMap = null;
		}
		
		public virtual void Dispose()
		{
			if (!(Disposed_))
			{
				if (m_conditionMap != null)
				{
					// Each element is freed but the array keeps its references, so the elements
					// must not be used once the rule is disposed.
					for (int i = 0; i < m_conditionMap.Length; i++)
					{
						m_conditionMap[i].Free();
					}
				}
				Disposed_ = true;
			}
		}
		
		[Browsable(false)]
		public string Name
		{
			get
			{
				string result = m_name;
				return result;
			}
			set
			{
				m_name = value;
			}
		}
		
		[Browsable(false)]
		public string View
		{
			get
			{
				string result = m_view;
				return result;
			}
			set
			{
				m_view = value;
			}
		}
		
		[Browsable(false)]
		public string Series
		{
			get
			{
				string result = m_series;
				return result;
			}
			set
			{
				m_series = value;
			}
		}
		
		[Browsable(false)]
		public string Condition
		{
			get
			{
				string result = m_condition;
				return result;
			}
			set
			{
				m_condition = value;
			}
		}
		
		[Browsable(false)]
		public string Description
		{
			get
			{
				string result = m_description;
				return result;
			}
			set
			{
				m_description = value;
			}
		}
		
		[Browsable(false)]
		public string Recommendation
		{
			get
			{
				string result = m_recommendation;
				return result;
			}
			set
			{
				m_recommendation = value;
			}
		}
		
		[Browsable(false)]
		public string GraphToOpen
		{
			get
			{
				string result = m_graphToOpen;
				return result;
			}
			set
			{
				m_graphToOpen = value;
			}
		}
		
		[Browsable(false)]
		public bool BMajor
		{
			get
			{
				bool result = m_bMajor;
				return result;
			}
			set
			{
				m_bMajor = value;
			}
		}
		
		[Browsable(false)]
		public int Context
		{
			get
			{
				int result = m_Context;
				return result;
			}
			set
			{
				m_Context = value;
			}
		}
		
		[Browsable(false)]
		public bool Enabled
		{
			get
			{
				bool result = m_Enabled;
				return result;
			}
			set
			{
				m_Enabled = value;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
	
	public class TConditionElement
	{
		
		internal string m_id;
		
		[Browsable(false)]
		public string Id
		{
			get
			{
				string result = m_id;
				return result;
			}
			set
			{
				m_id = value;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
	
	public class TMsrElement : TConditionElement
	{
		
		internal string m_name;
		
		internal string m_defFileName;
		
		internal string m_msrs;
		
		[Browsable(false)]
		public string Name
		{
			get
			{
				string result = m_name;
				return result;
			}
			set
			{
				m_name = value;
			}
		}
		
		[Browsable(false)]
		public string DefFileName
		{
			get
			{
				string result = m_defFileName;
				return result;
			}
			set
			{
				m_defFileName = value;
			}
		}
		
		[Browsable(false)]
		public string Msrs
		{
			get
			{
				string result = m_msrs;
				return result;
			}
			set
			{
				m_msrs = value;
			}
		}
	}
	
	public class TConstElement : TConditionElement
	{
		
		internal string m_value;
		
		internal string m_units;
		
		[Browsable(false)]
		public string Value
		{
			get
			{
				string result = m_value;
				return result;
			}
			set
			{
				m_value = value;
			}
		}
		
		[Browsable(false)]
		public string Units
		{
			get
			{
				string result = m_units;
				return result;
			}
			set
			{
				m_units = value;
			}
		}
	}
	
	public class TMeasurmentsDataSet : IDisposable
	{
		
		internal string m_MeasurementName;
		
		internal string m_ExpressionId;
		
		internal double[] m_XVal;
		
		internal double[] m_YVal;
		protected internal bool Disposed_;
		
		public TMeasurmentsDataSet(string measurementName, string expressionId, double[] xVal, double[] yVal) : 
				base()
		{
			MeasurementName = measurementName;
			ExpressionId = expressionId;
			// The caller's arrays are copied rather than kept, so later changes to them do not
			// reach this data set.
			CopyValuesArray(xVal, yVal);
		}
		
		public virtual void Dispose()
		{
			if (!(Disposed_))
			{
				XVal = null;
				YVal = null;
				Disposed_ = true;
			}
		}
		public void CopyValuesArray(double[] originalXValArray, double[] originalYValArray)
		{
			// Clone gives a new array of the same doubles; a null input stays null rather than
			// becoming empty.
			XVal = (originalXValArray != null ? (double[]) originalXValArray.Clone() : null);
			YVal = (originalYValArray != null ? (double[]) originalYValArray.Clone() : null);
		}
		
		/// <summary>
		/// Scans forward from startFromIndex for an X equal to xVal, stopping early at a larger
		/// value, which assumes XVal is ascending. A hit returns its index and moves startFromIndex
		/// past it. An overshoot returns -1 and leaves startFromIndex on the larger value. Running
		/// off the end returns -1 with startFromIndex unchanged. Example: XVal {1,3,5}, start 0,
		/// xVal 3 returns 1 and sets start to 2; then xVal 4 returns -1 with start still 2.
		/// </summary>
		public int FindElement(ref int startFromIndex, int xVal)
		{
			int result;
			result = - 1;
			// With a null or empty XVal, lastIndex is -1, so every start index is rejected below.
			int lastIndex = (XVal != null? XVal.Length : 0) - 1;
			// Start must lie in 0..lastIndex; after a match on the last element, start equals
			// Length, so the next call throws.
			if ((startFromIndex < 0) || (startFromIndex > lastIndex))
			{
				throw new TIndexOutOfBoundException("Initial index supplied is out of dataset bounds");
			}
			for (int i = startFromIndex; i <= lastIndex; i++)
			{
				// xVal is an int compared against doubles, so only X values that are exact whole
				// numbers can match.
				if (XVal[i] == xVal)
				{
					result = i;
					startFromIndex = i + 1;
					break;
				}
				else
				{
					if (XVal[i] > xVal)
					{
						result = - 1;
						startFromIndex = i;
						break;
					}
				}
			}
			return result;
		}
		
		[Browsable(false)]
		public string MeasurementName
		{
			get
			{
				string result = m_MeasurementName;
				return result;
			}
			set
			{
				m_MeasurementName = value;
			}
		}
		
		[Browsable(false)]
		public string ExpressionId
		{
			get
			{
				string result = m_ExpressionId;
				return result;
			}
			set
			{
				m_ExpressionId = value;
			}
		}
		
		[Browsable(false)]
		public double[] XVal
		{
			get
			{
				double[] result = m_XVal;
				return result;
			}
			set
			{
				m_XVal = value;
			}
		}
		
		[Browsable(false)]
		public double[] YVal
		{
			get
			{
				double[] result = m_YVal;
				return result;
			}
			set
			{
				m_YVal = value;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
	}
	
	/// <summary>
	/// Time settings passed as one value: a granularity, a filter switch and int from/to
	/// timestamps.
	/// </summary>
	public struct TAlertTimePropertiesPackage
	{
		public int granu;
		public bool isTimeFiltered;
		public int fromTimeStamp;
		public int toTimeStamp;
	}
}
