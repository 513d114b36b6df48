/*
 * Gives TaskEventArgs, an EventArgs subclass, a metaclass whose single Instance builds event
 * arguments from a task name and a percent value.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace RG_AnalysisInjector
{
	[Borland.Delphi.TUnitName("RG_AnalysisInjector")]
	public partial class TaskEventArgs : System.EventArgs
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTaskEventArgs : Borland.Delphi.TClass
		{
			public static new MetaTaskEventArgs Instance;
			
			public MetaTaskEventArgs()
			{
				this.FInstanceTypeHandle = typeof(TaskEventArgs).TypeHandle;
			} //Create
			
			static MetaTaskEventArgs()
			{
				Instance = new TaskEventArgs.MetaTaskEventArgs();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TaskEventArgs).TypeHandle);
			} //_cctor
			
			public virtual object Create(string task, int percent)
			{
				// task and percent reach the constructor unchecked here, so any range such as 0 to
				// 100 must be enforced by the constructor or by callers.
				return new TaskEventArgs(task, percent);
			} //Create
		} //MetaTaskEventArgs
	} //TaskEventArgs
} //RG_AnalysisInjector
