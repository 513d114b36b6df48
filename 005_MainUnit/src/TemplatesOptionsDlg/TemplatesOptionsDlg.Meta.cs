/*
 * Gives metaclasses to three classes used by the templates options code: the disposable
 * TTemplateListItem, the list TReportAndTemplatePairList built on List<TReportAndTemplatePair>,
 * and TReportAndTemplatePair, built from one Stimulsoft report and one
 * Analysis.Reporting.ReportTemplate. Each metaclass derives from Borland.Delphi.TClass, records
 * its class's type handle, and makes its single Instance in a static constructor before forcing
 * the class's static constructor. The list's metaclass offers three constructors in the style of
 * List<T>, and the pair's factory is internal.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TemplatesOptionsDlg
{
	[Borland.Delphi.TUnitName("TemplatesOptionsDlg")]
	public partial class TTemplateListItem : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTTemplateListItem : Borland.Delphi.TClass
		{
			public static new MetaTTemplateListItem Instance;
			
			public MetaTTemplateListItem()
			{
				this.FInstanceTypeHandle = typeof(TTemplateListItem).TypeHandle;
			} //Create
			
			static MetaTTemplateListItem()
			{
				Instance = new TTemplateListItem.MetaTTemplateListItem();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TTemplateListItem).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				// Each item returned is new and is not held by the metaclass; as the item is
				// IDisposable, disposing it falls to the caller.
				return new TTemplateListItem();
			} //Create
		} //MetaTTemplateListItem
	} //TTemplateListItem
	
	[Borland.Delphi.TUnitName("TemplatesOptionsDlg")]
	// a list of pairs
	public partial class TReportAndTemplatePairList : System.Collections.Generic.List<TReportAndTemplatePair>
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTReportAndTemplatePairList : Borland.Delphi.TClass
		{
			public static new MetaTReportAndTemplatePairList Instance;
			
			public MetaTReportAndTemplatePairList()
			{
				this.FInstanceTypeHandle = typeof(TReportAndTemplatePairList).TypeHandle;
			} //Create
			
			static MetaTReportAndTemplatePairList()
			{
				Instance = new TReportAndTemplatePairList.MetaTReportAndTemplatePairList();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportAndTemplatePairList).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				// Each call returns a separate list, and the metaclass keeps no reference to it.
				return new TReportAndTemplatePairList();
			} //Create
			
			public virtual object Create(int capacity)
			{
				// Matches the List<T> constructor that takes an initial capacity; the value goes
				// through unchecked here.
				return new TReportAndTemplatePairList(capacity);
			} //Create
			
			public virtual object Create(System.Collections.Generic.IEnumerable<TReportAndTemplatePair> collection)
			{
				// collection is passed as given, so a null argument reaches the list constructor
				// as null.
				return new TReportAndTemplatePairList(collection);
			} //Create
		} //MetaTReportAndTemplatePairList
	} //TReportAndTemplatePairList

	[Borland.Delphi.TUnitName("TemplatesOptionsDlg")]
	// a pair with one report and one of its templates
	public partial class TReportAndTemplatePair
	{
		[System.Runtime.InteropServices.ComVisible(false)]
		[System.CLSCompliant(false)]
		public new class MetaTReportAndTemplatePair : Borland.Delphi.TClass
		{
			public static new MetaTReportAndTemplatePair Instance;
			
			public MetaTReportAndTemplatePair()
			{
				this.FInstanceTypeHandle = typeof(TReportAndTemplatePair).TypeHandle;
			} //Create
			
			static MetaTReportAndTemplatePair()
			{
				Instance = new TReportAndTemplatePair.MetaTReportAndTemplatePair();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TReportAndTemplatePair).TypeHandle);
			} //_cctor
			
			/// <summary>
			/// Internal, so only code in this assembly can build pairs through the metaclass; the
			/// report and the template are passed on without checks.
			/// </summary>
			internal virtual object Create(Stimulsoft.Report.StiReport aReport, Analysis.Reporting.ReportTemplate aTemplate)
			{
				return new TReportAndTemplatePair(aReport, aTemplate);
			} //Create
		} //MetaTReportAndTemplatePair
	} //TReportAndTemplatePair
} //TemplatesOptionsDlg
