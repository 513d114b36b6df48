/*
 * Provides metaclass objects for an editing-form exception and an abstract editing form, plus a
 * two-method interface for title and description changes. The exception metaclass builds instances
 * through any of three constructors. The form metaclass cannot build its abstract class, so both
 * of its factory methods return null.
 */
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
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TClass
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(ERIEditForm).TypeHandle;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ERIEditForm).TypeHandle);
			}

			public virtual Object Create()
			{
				Object result = new ERIEditForm();
				return result;
			}
			
			public virtual Object Create(string message)
			{
				Object result = new ERIEditForm(message);
				return result;
			}
			
			public virtual Object Create(string message, Exception innerException)
			{
				Object result = new ERIEditForm(message, innerException);
				return result;
			}
		} // MetaClass
	} // ERIEditForm
	
	[TUnitName("RIForm")]
	public abstract partial class TRIEditForm : TForm
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class TMeta : TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public static TMeta Instance;

			public TMeta()
			{
				this.FInstanceTypeHandle = typeof(TRIEditForm).TypeHandle;
				this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.Instance;
			}

			static TMeta()
			{
				Instance = new TMeta();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRIEditForm).TypeHandle);
			}

			/// <summary>
			/// TRIEditForm is abstract, so no instance can be made here. Callers of Create and
			/// CreateNew through this metaclass get null and must check for it.
			/// </summary>
			public override Object Create(Component AOwner)
			{
				Object result = null;
				return result;
			}
			
			public override Object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 AFormState)
			{
				Object result = null;
				return result;
			}
		}
	} // TRIEditForm
	
	/// <summary>
	/// Has one notification per property, title or description. Neither method takes an argument
	/// carrying the new value.
	/// </summary>
	[TUnitName("RIForm")]
	public interface IRIFormManager
	{
		void OnChangeRITitle();
		void OnChangeRIDescription();
	}
}
