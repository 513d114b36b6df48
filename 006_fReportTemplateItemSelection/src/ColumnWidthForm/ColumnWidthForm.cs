/*
 * Supplies metaclass objects for three types, a grid list, an exception and a form, so each can be
 * created through a class reference instead of a direct constructor call. Each metaclass keeps one
 * shared Instance and records the type it builds. The grid list and form metaclasses also link to
 * their parent's metaclass Instance. Each static constructor sets Instance and then forces the
 * described type's own static constructor to run.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using QGridMemoryDataSource;

namespace ColumnWidthForm
{
	[TUnitName("ColumnWidthForm")]
	public partial class TLocalGridList : TQGMemDataSourceLegend
	{
		/// <summary>
		/// Builds TLocalGridList objects through the parameterless constructor. FClassParent is set
		/// to the base grid metaclass Instance, which chains this metaclass under that parent.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TQGMemDataSourceLegend.__na80209191f8f2757dda41c1d
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TLocalGridList).TypeHandle;
				this.FClassParent = TQGMemDataSourceLegend.__na80209191f8f2757dda41c1d.Instance;
			}

			static MetaClass()
			{
				// Instance is assigned before the type's static constructor is forced, so code in
				// that constructor that reads Instance already finds it set.
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLocalGridList).TypeHandle);
			}

			public override Object Create()
			{
				Object result = new TLocalGridList();
				return result;
			}
		} // MetaClass
	} // TLocalGridList
	
	[TUnitName("ColumnWidthForm")]
	public partial class ESelectableItemsColumnWithFrm : Exception
	{
		/// <summary>
		/// Unlike the other two metaclasses, this one sets no FClassParent. Its three Create
		/// overloads mirror the exception's constructors: none, a message, or a message with an
		/// inner exception.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TClass
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(ESelectableItemsColumnWithFrm).TypeHandle;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ESelectableItemsColumnWithFrm).TypeHandle);
			}

			public virtual Object Create()
			{
				Object result = new ESelectableItemsColumnWithFrm();
				return result;
			}
			
			public virtual Object Create(string message)
			{
				Object result = new ESelectableItemsColumnWithFrm(message);
				return result;
			}
			
			public virtual Object Create(string message, Exception innerException)
			{
				Object result = new ESelectableItemsColumnWithFrm(message, innerException);
				return result;
			}
		} // MetaClass
	} // ESelectableItemsColumnWithFrm
	
	[TUnitName("ColumnWidthForm")]
	public partial class TSelectableItemsColumnWithFrm : TForm
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TSelectableItemsColumnWithFrm).TypeHandle;
				this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.Instance;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSelectableItemsColumnWithFrm).TypeHandle);
			}

			public override Object Create(Component AOwner)
			{
				Object result = new TSelectableItemsColumnWithFrm(AOwner);
				return result;
			}
			
			/// <summary>
			/// Passes AOwner, Dummy and AFormState straight to the three-argument form constructor;
			/// Dummy defaults to 0.
			/// </summary>
			public override Object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 AFormState)
			{
				Object result = new TSelectableItemsColumnWithFrm(AOwner, Dummy, AFormState);
				return result;
			}
		}
	} // TSelectableItemsColumnWithFrm
}
