/*
 * Gives ExceptionReportSelectedItemsForm a metaclass with one shared Instance and three factory
 * methods, one per exception constructor: none, a message, or a message with an inner exception.
 */
using System;
using System.Runtime.InteropServices;

using Borland.Delphi;

namespace eReportSelectedItemsForm
{
	[TUnitName("eReportSelectedItemsForm")]
	public partial class ExceptionReportSelectedItemsForm : Exception
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TClass
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(ExceptionReportSelectedItemsForm).TypeHandle;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				// Instance is set before the exception's static constructor is forced to run, so
				// that constructor can already read it.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ExceptionReportSelectedItemsForm).TypeHandle);
			}

			/// <summary>
			/// No FClassParent is set, unlike the form metaclasses.
			/// </summary>
			public virtual Object Create()
			{
				Object result = new ExceptionReportSelectedItemsForm();
				return result;
			}
			
			public virtual Object Create(string message)
			{
				Object result = new ExceptionReportSelectedItemsForm(message);
				return result;
			}
			
			public virtual Object Create(string message, Exception innerException)
			{
				Object result = new ExceptionReportSelectedItemsForm(message, innerException);
				return result;
			}
		} // MetaClass
	} // ExceptionReportSelectedItemsForm
}
