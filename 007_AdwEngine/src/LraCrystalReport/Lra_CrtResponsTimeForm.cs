/*
 * Holds records for a report: a per-Vuser row, a collector of response times for one transaction
 * that writes a 90% time into TransSummary, and two nine-slot name lists.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using metadata;
using sql_error_form;

namespace LraCrystalReport
{
	[StructLayout(LayoutKind.Auto)]
	[TUnitName("LraCrystalReport")]
	public struct TVuserRec
	{
		public string VuserID;
		public string GroupName;
		public string HostName;
		public int Ready;
		public int Running;
		public int Duration;
		public string EndStatus;
		public int ResultID;
		public int Load;
	}

	[TUnitName("LraCrystalReport")]
	public class TResponseTimes : IDisposable
	{
		public string m_TransName;
		public double[] m_Values;
		protected internal bool Disposed_;

		public void AddValue(double Value)
		{
			// Each call copies the whole array into one a slot longer, so n calls copy about n²/2
			// values.
			int NewLength = ((m_Values != null) ? m_Values.Length : 0) + 1;
			double[] NewValues = new double[NewLength];
			if (m_Values != null)
			{
				Array.Copy(m_Values, NewValues, m_Values.Length);
			}
			m_Values = NewValues;
			m_Values[NewLength - 1] = Value;
		}

		public void Insert90PercentValueToDB(TLra_MetadataDataModule MetadataDataModule, TResponseTimes ResponseTimes)
		{
			TSQLErrorForm ErrDlg;

			// Quotes are doubled so the name can sit inside the SQL string literal.
			string TransName = (ResponseTimes.m_TransName ?? "").Replace("'", "''");
			// The value is picked by position, (int)(0.9*(Length-1)); with 11 values that is index
			// 9. Nothing here sorts, so it is the 90th percentile only if m_Values is already
			// ascending. Invariant culture keeps the decimal point a dot in the SQL.
			string SQLStr = "UPDATE TransSummary SET [90% time] = " + ResponseTimes.m_Values[(int)(0.9 * (ResponseTimes.m_Values.Length - 1))].ToString(System.Globalization.CultureInfo.InvariantCulture) + " WHERE [TransactionName] = '" + TransName + "';";
			try
			{
				((TLra_AdoNet_MetadataDataModule)MetadataDataModule).DatabaseDataModule.ExecuteNonQuery(SQLStr);
			}
			catch (Exception)
			{
				// A failed update is not rethrown; the SQL is shown in a modal dialog instead.
				ErrDlg = new TSQLErrorForm(Borland.Vcl.Units.Forms.Application);

				ErrDlg.SqlMemo.Lines.Add(SQLStr);
				ErrDlg.ShowModal();
				ErrDlg.Free();
			}
		}

		public void NewTransaction(string inTransName)
		{
			m_TransName = inTransName;
			// Starts an empty array rather than null, so AddValue and Length work at once.
			m_Values = new double[0];
		}

		public virtual void Dispose() { if (!Disposed_) { m_Values = null; Disposed_ = true; } }
		public void Free() { TObjectHelper.Free(this); }
	}

	[StructLayout(LayoutKind.Auto)]
	[TUnitName("LraCrystalReport")]
	public struct CReportNames
	{
		public int ReportsNum;
		public string[] Reports;

		public void __Initialize__() { Reports = new string[9]; }
		/// <summary>
		/// Copies of the struct share one array; Clone gives this copy its own array of the same
		/// strings.
		/// </summary>
		public void CopyReports() { Reports = (string[])Reports.Clone(); }
	}

	[StructLayout(LayoutKind.Auto)]
	[TUnitName("LraCrystalReport")]
	public struct CReportFileNames
	{
		public int ReportsNum;
		public string[] ReportFiles;

		public void __Initialize__() { ReportFiles = new string[9]; }
		public void CopyReportFiles() { ReportFiles = (string[])ReportFiles.Clone(); }
	}

}
