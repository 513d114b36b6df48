/*
 * Supplies metaclass objects for the item-selection form, its grid list and the grid list's
 * exception, so each type can be built from a class reference. Every metaclass keeps one shared
 * Instance set by its static constructor, which then forces the described type's own static
 * constructor. The form and grid metaclasses also chain FClassParent to their base metaclass
 * Instance.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Borland.Delphi;
using Borland.Vcl;
using QGridMemoryDataSource;

namespace fReportTemplateItemSelection
{
	[TUnitName("fReportTemplateItemSelection")]
	public partial class TfmReportTemplateItemSelection : TForm
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaClass : TForm.__n5b1e0a34e8ae09a62a0eb5a3
		{
			/// <summary>
			/// Instance is set by the static constructor below. The public constructor can still
			/// create further metaclass objects.
			/// </summary>
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TfmReportTemplateItemSelection).TypeHandle;
				this.FClassParent = TForm.__n5b1e0a34e8ae09a62a0eb5a3.Instance;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TfmReportTemplateItemSelection).TypeHandle);
			}

			/// <summary>
			/// Returns a new form owned by AOwner through the one-argument constructor.
			/// </summary>
			public override Object Create(Component AOwner)
			{
				Object result = new TfmReportTemplateItemSelection(AOwner);
				return result;
			}
			
			/// <summary>
			/// Forwards AOwner, Dummy, which defaults to 0, and AFormState to the three-argument
			/// form constructor.
			/// </summary>
			public override Object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__n0be0df517a220723ab663310))] TCustomForm.__n0be0df517a220723ab663310 AFormState)
			{
				Object result = new TfmReportTemplateItemSelection(AOwner, Dummy, AFormState);
				return result;
			}
		}
	} // TfmReportTemplateItemSelection
	
	[TUnitName("fReportTemplateItemSelection")]
	public partial class TReportItemsGridList : TQGMemDataSourceLegend
	{
		/// <summary>
		/// In the grid list metaclass, FClassParent chains to the TQGMemDataSourceLegend metaclass
		/// Instance. Its Create takes no owner, unlike the form's.
		/// </summary>
		[CLSCompliant(false)]
		[ComVisible(false)]
		public class MetaClass : TQGMemDataSourceLegend.__na80209191f8f2757dda41c1d
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TReportItemsGridList).TypeHandle;
				this.FClassParent = TQGMemDataSourceLegend.__na80209191f8f2757dda41c1d.Instance;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportItemsGridList).TypeHandle);
			}

			public override Object Create()
			{
				Object result = new TReportItemsGridList();
				return result;
			}
		} // MetaClass
	} // TReportItemsGridList
	
	[TUnitName("fReportTemplateItemSelection")]
	public partial class EReportItemsGridList : Exception
	{
		/// <summary>
		/// The exception metaclass derives straight from TClass and sets no FClassParent. Its
		/// Create overloads are virtual rather than overrides.
		/// </summary>
		[ComVisible(false)]
		[CLSCompliant(false)]
		public class MetaClass : TClass
		{
			public static MetaClass Instance;

			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(EReportItemsGridList).TypeHandle;
			}

			static MetaClass()
			{
				Instance = new MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(EReportItemsGridList).TypeHandle);
			}

			public virtual Object Create()
			{
				Object result = new EReportItemsGridList();
				return result;
			}
			
			public virtual Object Create(string message)
			{
				Object result = new EReportItemsGridList(message);
				return result;
			}
			
			public virtual Object Create(string message, Exception innerException)
			{
				Object result = new EReportItemsGridList(message, innerException);
				return result;
			}
		} // MetaClass
	} // EReportItemsGridList
}
