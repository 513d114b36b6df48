/*
 * Holds one alert's display fields (a bracketed time interval, a transaction/server context, a
 * description and a graph target) plus a name=value list of filter values. Init fills them from an
 * alert record, swapping the all-transactions and all-servers markers for presentation constants
 * and removing those entries from the filter list. AlertToStr and StrToAlert round-trip this state
 * through one comma-delimited string: four fixed items first, then one item per filter entry. The
 * indexer and count expose only the four fixed fields. Dispose frees the owned filter list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using DiagAlerts;

namespace DiagAlertsCalculator
{
[Borland.Delphi.TUnitNameAttribute("DiagAlertsCalculator")]
public partial class TAlertDetails : System.IDisposable
{
	internal string m_TimeInterval;
	internal string m_UiContext;
	internal string m_Description;
	internal string m_GraphToOpen;
	/// <summary>
	/// Created by the constructor and freed by Dispose; holds name=value lines that the Values
	/// lookups below read by name.
	/// </summary>
	internal TStringList m_FilterVals;

	/// <summary>
	/// Set after the first Dispose, so a second call does not free the list again.
	/// </summary>
	protected internal bool Disposed_;
	/// <summary>
	/// Index order 0 to 3 matches the item order AlertToStr writes; any other index, such as -1 or
	/// 4, gives an empty string.
	/// </summary>
	internal string GetField(int Index)
	{
		string Result;
		switch (Index)
		{
			case 0	: 
			{
				Result = TimeInterval;
				break;
			}

			case 1	: 
			{
				Result = UiContext;
				break;
			}

			case 2	: 
			{
				Result = Description;
				break;
			}

			case 3	: 
			{
				Result = GraphToOpen;
				break;
			}


			default:
			{
				Result = "";
				break;
			}

		} // .case
		return Result;
	}

	internal int GetCount()
	{
		int Result;
		// Counts only the four fixed fields, not the filter values, so it bounds the indexer.
		Result = 4;
		return Result;
	}

	internal string FormatTimeInterval(int BucketStartTime, int BucketEndTime, string TimeFormat)
	{
		string Result;
		string StartStr;
		string EndStr;
		
		// Only these two exact format strings go through the time structure; any other value,
		// including empty, uses the hours-string helper. Either way the result looks like "[start
		// - end]".
		if ((TimeFormat == "nn:ss") || (TimeFormat == "hh:nn:ss"))
		{
			StartStr = Workarounds.Units.Workarounds.FormatDateTimeInterop(TimeFormat, LraTime.Units.LraTime.GetTimeStructure((double) BucketStartTime, 0, false));
			EndStr = Workarounds.Units.Workarounds.FormatDateTimeInterop(TimeFormat, LraTime.Units.LraTime.GetTimeStructure((double) BucketEndTime, 0, false));
		}
		else
		{
			StartStr = Lra_Functions.Units.Lra_Functions.GetHHHTimeString((double) BucketStartTime);
			EndStr = Lra_Functions.Units.Lra_Functions.GetHHHTimeString((double) BucketEndTime);
		}
		
		Result = "[" + StartStr + " - " + EndStr + "]";
		return Result;
	}
	public TAlertDetails() 
	{
		m_TimeInterval = "";
		m_UiContext = "";
		m_Description = "";
		m_GraphToOpen = "";
		m_FilterVals = new TStringList();
	}
	/// <summary>
	/// Chaining to the parameterless constructor creates the filter list before Init calls Assign
	/// on it.
	/// </summary>
	public TAlertDetails(TAlertDataRec AlertData, string TimeFormat) : this()
	{
		Init(AlertData, TimeFormat);
	}

	public virtual void Dispose() 
	{
		if (!Disposed_) 
		{
			m_FilterVals.Free();
			Disposed_ = true;
		} // .if
	}

	public void Init(TAlertDataRec AlertData, string TimeFormat)
	{
		// A null record leaves every field as it was, which is empty right after construction.
		if ((AlertData != null))
		{
			m_TimeInterval = FormatTimeInterval(AlertData.BucketStartTime, AlertData.BucketEndTime, TimeFormat);
			m_Description = AlertData.AlertReportInstance.description;
			m_GraphToOpen = AlertData.AlertReportInstance.graphToOpen;
			m_FilterVals.Assign(AlertData.AlertReportInstance.alertContext);
			string TxnName = m_FilterVals.get_Values("SAP Transaction Name");
			// On an exact marker match the entry is deleted, so the list keeps only real filters;
			// otherwise the raw value is used, which is empty when the name is absent.
			if ((TxnName == "?All Transactions?"))
			{
				m_UiContext = AlertsConstants.Units.AlertsConstants.ALL_TRANSACTIONS_PRESENTATION;
				m_FilterVals.Delete(m_FilterVals.IndexOfName("SAP Transaction Name"));
			}
			else       
			{
				m_UiContext = TxnName;
			}
			// The separator is always added, so transaction "VA01" and server "app1" give "VA01 /
			// app1".
			m_UiContext += (" / ");
			string SrvName = m_FilterVals.get_Values("SAP Server Name");
			if ((SrvName == "?All Servers?"))
			{
				m_UiContext += AlertsConstants.Units.AlertsConstants.ALL_SERVERS_PRESENTATION;
				m_FilterVals.Delete(m_FilterVals.IndexOfName("SAP Server Name"));
			}
			else       
			{
				m_UiContext += SrvName;
			}
		} // .if
	}

	public string AlertToStr()
	{
		string Result;
		TStringList ValsStrings;
		int i;
		
		Result = "";
		ValsStrings = new TStringList();
		try 
		{
			ValsStrings.Add(m_TimeInterval);
			ValsStrings.Add(m_UiContext);
			ValsStrings.Add(m_Description);
			ValsStrings.Add(m_GraphToOpen);
			
			// With an empty filter list the bound is -1 and the loop runs zero times.
			int __stop1 = ((m_FilterVals.Count) - (1));
			for (i = 0; i <= __stop1; i++)
			{
				ValsStrings.Add(m_FilterVals.get_Strings(i));
			}
			
			Result = Lra_Functions.Units.Lra_Functions.StringListToCommaDelimitedString(ValsStrings);
		}
		 finally
		{
			ValsStrings.Free();
		} // .try
		return Result;
	}

	public bool StrToAlert(string ValsStr)
	{
		bool Result;
		TStringList ValsStrings;
		int i;
		
		Result = false;
		ValsStrings = new TStringList();
		try 
		{
			Lra_Functions.Units.Lra_Functions.CommaDelimitedStringtoStringList(ValsStr, ValsStrings, false);
			// Fewer than four items clears every field and returns false; items from index 4 on
			// become filter entries.
			if ((ValsStrings.Count < (int) (4)))
			{
				m_TimeInterval = "";
				m_UiContext = "";
				m_Description = "";
				m_GraphToOpen = "";
				m_FilterVals.Clear();
			}
			else       
			{
				m_TimeInterval = ValsStrings.get_Strings(0);
				m_UiContext = ValsStrings.get_Strings(1);
				m_Description = ValsStrings.get_Strings(2);
				m_GraphToOpen = ValsStrings.get_Strings(3);
				m_FilterVals.Clear();
				
				int __stop1 = ((ValsStrings.Count) - (1));
				for (i = 4; i <= __stop1; i++)
				{
					m_FilterVals.Add(ValsStrings.get_Strings(i));
				}

				Result = true;
			} // .if
		}
		 finally
		{
			ValsStrings.Free();
		} // .try
		return Result;
	}

	[Browsable(false)]
	public string TimeInterval
	{
		get	{
			string Result;
			 Result = m_TimeInterval;
			 return Result;
		} // .get
	}

	[Browsable(false)]
	public string UiContext
	{
		get	{
			string Result;
			 Result = m_UiContext;
			 return Result;
		} // .get
	}

	[Browsable(false)]
	public string Description
	{
		get	{
			string Result;
			 Result = m_Description;
			 return Result;
		} // .get
	}

	[Browsable(false)]
	public string GraphToOpen
	{
		get	{
			string Result;
			 Result = m_GraphToOpen;
			 return Result;
		} // .get
	}

	[Browsable(false)]
	public TStringList FilterVals
	{
		get	{
			TStringList Result;
			 Result = m_FilterVals;
			 return Result;
		} // .get
	}

	public string GetFilterVal(string DimName)
	{
		string Result;
		
		Result = m_FilterVals.get_Values(DimName);
		// Either marker counts as no filter and returns empty, the same result as an absent name,
		// whichever dimension was asked for.
		if ((Result == "?All Transactions?") || (Result == "?All Servers?"))
		{
			Result = "";
		} // .if
		return Result;
	}

	[IndexerName("Alert")]
	[Browsable(false)]
	public string this[int Index]
	{
		get	{
			string Result;
			 Result = GetField(Index);
			 return Result;
		} // .get
	}

	[Browsable(false)]
	public int count
	{
		get	{
			int Result;
			 Result = GetCount();
			 return Result;
		} // .get
	}
}
}
