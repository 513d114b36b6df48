/*
 * Event data that carries a task description and a percentage; the constructor stores both, and
 * the properties read and write the same two fields.
 */
using System;
using System.Security;
using System.Security.Principal;
using Microsoft.Win32;
using System.Web;
namespace RG_AnalysisInjector {
	[global::Borland.Delphi.TUnitNameAttribute("RG_AnalysisInjector")]
	public partial class TaskEventArgs : global::System.EventArgs {
		
		internal string m_Task;
		
		/// <summary>
		/// Stored as given; nothing here limits the value to the range 0 to 100.
		/// </summary>
		internal int m_Percent;
		
		public TaskEventArgs(string task, int percent) : 
				base() {
			this.m_Task = task;
			this.m_Percent = percent;
		}
		
		[global::System.ComponentModel.Browsable(false)]
		public string Task {
			get {
				string Result = this.m_Task;
				return Result;
			}
			set {
				this.m_Task = value;
			}
		}
		
		[global::System.ComponentModel.Browsable(false)]
		public int Percent {
			get {
				int Result = this.m_Percent;
				return Result;
			}
			set {
				this.m_Percent = value;
			}
		}
		
		/// <summary>
		/// Makes sure the unit class's type initializer runs before this type is first used.
		/// </summary>
		static TaskEventArgs() {
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::RG_AnalysisInjector.Units.RG_AnalysisInjector).TypeHandle);
		}
	}
}
