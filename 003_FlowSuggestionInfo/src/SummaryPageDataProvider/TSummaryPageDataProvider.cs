using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;

namespace SummaryPageDataProvider {
	[TUnitName("SummaryPageDataProvider")]
	public partial class TSummaryPageDataProvider: DataProviderInf.IDataProvider {
	
		public filterdata.TLra_FilterData ActiveFilter {
			get {
				filterdata.TLra_FilterData result;
				
				// Returns a clone, so callers can change the filter without touching the summary
				// report's own filter.
				result = MainUnitInf.Units.MainUnitInf.MainFormObj.SummaryReport.GetSummaryData ().SummaryFilter.Clone ();
				
				return result;
			}
		}
		
		public string DateFormatString {
			get {
				LraResult.TLra_ResultMgr _resultManager;
				string result;
				
				_resultManager = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager;
				
				// Codes 0-2 map to fixed patterns. Code 3 and any unknown code fall back to the
				// system short date format.
				switch(_resultManager.TimeFormatCode) {
					case 0:
						result = "dd/mm/yyyy";
						break;
					
					case 1:
						result = "mm/dd/yyyy";
						break;
					
					case 2:
						result = "dd-mmm-yyyy";
						break;
					
					case 3:
						result = Borland.Vcl.Units.SysUtils.ShortDateFormat;
						break;
					
					default:
						result = Borland.Vcl.Units.SysUtils.ShortDateFormat;
						break;
				}
				
				return result;
			}
		}
		
		public string TimeFormatString {
			get {
				LraResult.TLra_ResultMgr _resultManager;
				string result;
				
				_resultManager = MainUnitInf.Units.MainUnitInf.MainFormObj.ResultManager;
				
				// The 24-hour pattern is the default for every code except 2, which uses AM/PM,
				// and 3, which uses the system short time format.
				result = "hh:nn:ss";
				switch(_resultManager.TimeFormatCode) {
					case 2:
						result = "hh:nn:ss AM/PM";
						break;
					
					case 3:
						result = Borland.Vcl.Units.SysUtils.ShortTimeFormat;
						break;
				}
				
				return result;
			}
		}
		
		/// <summary>
		/// Scans the summary lines in order, and each line's fields in order. It returns the
		/// SelectData of the first multi-graph field whose OutputTable is "TransactionSummary", or
		/// null if there is none.
		/// </summary>
		public string[][] TransactionSummary {
			get {
				LraSummaryData.TLra_SummaryData _summaryData;
				int i;
				int j;
				LraSummaryData.TLra_SummaryLine _summaryLine;
				LraSummaryData.TLra_SummaryField _summaryField;
				LraSummaryData.TLra_MultiGraphField _multiGraphField;
				string[][] result = null;
				
				_summaryData = MainUnitInf.Units.MainUnitInf.MainFormObj.SummaryReport.GetSummaryData ();
				i = 0;
				_summaryLine = _summaryData.GetLine (i);
				if (_summaryLine != null) {
					// GetLine and GetField signal the end of the sequence by returning null, so
					// the loops stop at the first null, even if later indexes exist.
					do {
						j = 0;
						_summaryField = _summaryLine.GetField (j);
						if (_summaryField != null) {
							do {
								if (_summaryField is LraSummaryData.TLra_MultiGraphField) {
									_multiGraphField = (_summaryField as LraSummaryData.TLra_MultiGraphField);
									if (_multiGraphField.OutputTable == "TransactionSummary") {
										result = _multiGraphField.SelectData;
										return result;
									}
								}
								j = j + 1;
								_summaryField = _summaryLine.GetField (j);
							} while (!(_summaryField == null));
						}
						i = i + 1;
						_summaryLine = _summaryData.GetLine (i);
					} while (!(_summaryLine == null));
				}
				
				return result;
			}
		}
		
		// Class Constructor
		static TSummaryPageDataProvider() {
			RuntimeHelpers.RunClassConstructor(typeof(SummaryPageDataProvider.Units.SummaryPageDataProvider).TypeHandle);
		}
		
		// Destructor
		public void Free () {
			TObjectHelper.Free(this);
		}
		
		public TClass ClassType () {
			return TObjectHelper.ClassType(this);
		}
		
		// Returns the name of a class as string.
		[TMethod(4u)] 
		public static string ClassName (TSummaryPageDataProvider.ar Self) {
			return TObjectHelper.ClassName((TClass)Self);
		}
		
		// Indicates whether the name of a class as a string is specified.
		[TMethod(4u)] 
		public static bool ClassNameIs (TSummaryPageDataProvider.ar Self, [In] string Name) {
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}
		
		// Returns the parent class of a class.
		[TMethod(4u)] 
		public static TClass ClassParent (TSummaryPageDataProvider.ar Self) {
			return TObjectHelper.ClassParent((TClass)Self);
		}
		
		// Returns the class information for the specified class.
		[TMethod(4u)] 
		public static Type ClassInfo (TSummaryPageDataProvider.ar Self) {
			return TObjectHelper.ClassInfo((TClass)Self);
		}
		
		// Indicates whether a specified class is at any level a subclass of another class.
		[TMethod(4u)] 
		public static bool InheritsFrom (TSummaryPageDataProvider.ar Self, TClass AClass) {
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}
		
		// Returns the address of a public method.
		[TMethod(4u)] 
		public static System.Reflection.MemberInfo MethodAddress (TSummaryPageDataProvider.ar Self, [In] string AName) {
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}
		
		// Returns the address of a public method as a string.
		[TMethod(4u)] 
		public static string MethodName (TSummaryPageDataProvider.ar Self, System.Reflection.MemberInfo ACode) {
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}
		
		// Returns the address of the published field passed in.
		public object FieldAddress ([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		// Determins, dynamically, which message method should handle the message record passed in before directing the call
		//  to the method.
		public void Dispatch (ref object Message) {
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}
