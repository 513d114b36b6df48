/*
 * Gives TErrorsOcxHelperException a metaclass whose Instance builds the exception through three
 * Create overloads. These match the usual Exception constructors: no argument, a message, and a
 * message with an inner exception. Instance is built once, in the metaclass's static constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace ErrorsOcxHelper
{
	[Borland.Delphi.TUnitName("ErrorsOcxHelper")]
	public partial class TErrorsOcxHelperException : System.Exception
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTErrorsOcxHelperException : Borland.Delphi.TClass
		{
			public static new MetaTErrorsOcxHelperException Instance;
			
			public MetaTErrorsOcxHelperException()
			{
				this.FInstanceTypeHandle = typeof(TErrorsOcxHelperException).TypeHandle;
			} //Create
			
			static MetaTErrorsOcxHelperException()
			{
				Instance = new TErrorsOcxHelperException.MetaTErrorsOcxHelperException();
				// The exception's static constructor runs after Instance is assigned.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TErrorsOcxHelperException).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				return new TErrorsOcxHelperException();
			} //Create
			
			/// <summary>
			/// The message is passed through as given, and this metaclass does no check for null or
			/// empty text.
			/// </summary>
			public virtual object Create(string message)
			{
				return new TErrorsOcxHelperException(message);
			} //Create
			
			/// <summary>
			/// Use this overload when wrapping a caught error, so the original stays reachable
			/// through the new exception's InnerException.
			/// </summary>
			public virtual object Create(string message, System.Exception innerException)
			{
				return new TErrorsOcxHelperException(message, innerException);
			} //Create
		} //MetaTErrorsOcxHelperException
	} //TErrorsOcxHelperException
} //ErrorsOcxHelper
