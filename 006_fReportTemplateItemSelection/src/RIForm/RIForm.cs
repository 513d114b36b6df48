using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;

namespace RIForm
{
	[TUnitName("RIForm")]
	public partial class ERIEditForm : Exception
	{
		/// <summary>
		/// Class reference for this exception type, so code can create one from the type without
		/// naming it; there is one shared Instance.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : __na21253d601aa31a4612b438b
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(ERIEditForm).TypeHandle;
			}

			/// <summary>
			/// Instance is set before the exception type's constructor is forced, so that
			/// constructor can already read it.
			/// </summary>
			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ERIEditForm).TypeHandle);
			}

			public virtual Object __n44d8890f883820620ec58307()
			{
				Object result = new ERIEditForm();
				return result;
			}
			
			public virtual Object __n44d8890f883820620ec58307(string message)
			{
				Object result = new ERIEditForm(message);
				return result;
			}
			
			public virtual Object __n44d8890f883820620ec58307(string message, Exception innerException)
			{
				Object result = new ERIEditForm(message, innerException);
				return result;
			}
		} // MetaClass
	} // ERIEditForm
	
	/// <summary>
	/// Abstract base for report-item edit forms.
	/// </summary>
	[TUnitName("RIForm")]
	public abstract class TRIEditForm : TForm
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TRIEditForm).TypeHandle;
				this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.__nb235c1e93c71e7796b98d39c;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRIEditForm).TypeHandle);
			}

			/// <summary>
			/// Returns null because an abstract form cannot be created; callers must use a concrete
			/// subclass's class reference.
			/// </summary>
			public override Object __n44d8890f883820620ec58307(Component AOwner)
			{
				Object result = null;
				return result;
			}
			
			public override Object __n031d950c2947446590b0e203(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 AFormState)
			{
				Object result = null;
				return result;
			}
		}
	} // TRIEditForm
	
	/// <summary>
	/// Called by edit forms when a report item's title or description changes.
	/// </summary>
	[TUnitName("RIForm")]
	public interface IRIFormManager
	{
		void OnChangeRITitle();
		void OnChangeRIDescription();
	}
}
