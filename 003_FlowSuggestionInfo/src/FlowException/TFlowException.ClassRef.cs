/*
 * Delphi-style class reference for TFlowException, an Exception subtype. The singleton Instance
 * carries the type handle. The four Create overloads mirror the exception's constructors (empty,
 * message, message with inner exception, serialization data), so the exception can be built
 * through the class reference.
 */
using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Borland.Delphi;
using Borland.Vcl;


namespace FlowException
{
	[TUnitName("FlowException")]
	public partial class TFlowException
		: Exception, ISerializable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ClassRefTypes : TClass
		{
			public static ClassRefTypes Instance;

			public ClassRefTypes() : base()
			{
				FInstanceTypeHandle = typeof(TFlowException).TypeHandle;
			}

			static ClassRefTypes()
			{
				Instance = new ClassRefTypes();
				RuntimeHelpers.RunClassConstructor(typeof(TFlowException).TypeHandle);
			}

			/// <summary>
			/// Protected internal because it takes the SerializationInfo and StreamingContext used
			/// when the exception is deserialized, not a caller-supplied message.
			/// </summary>
			protected internal virtual object Create(SerializationInfo Info, StreamingContext Context)
			{
				object _result = new TFlowException(Info, Context);
				return _result;
			}

			public virtual object Create()
			{
				object _result = new TFlowException();
				return _result;
			}

			public virtual object Create(string Message)
			{
				object _result = new TFlowException(Message);
				return _result;
			}

			public virtual object Create(string Message, Exception InnerException)
			{
				object _result = new TFlowException(Message, InnerException);
				return _result;
			}
		}

	}
}
