/*
 * Provides metaclasses for the disposable TLra_ReportGen and for TLra_ReportGenObj, each derived
 * from Borland.Delphi.TClass and holding one Instance made in its static constructor.
 * TLra_ReportGenObj also gets an instance Free method. Its metaclass builds objects around a given
 * LRView.TLra_TabView.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LraReportGen
{
	[Borland.Delphi.TUnitName("LraReportGen")]
	public partial class TLra_ReportGen : System.IDisposable
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTLra_ReportGen : Borland.Delphi.TClass
		{
			public static new MetaTLra_ReportGen Instance;
			
			public MetaTLra_ReportGen()
			{
				this.FInstanceTypeHandle = typeof(TLra_ReportGen).TypeHandle;
			} //Create
			
			static MetaTLra_ReportGen()
			{
				Instance = new TLra_ReportGen.MetaTLra_ReportGen();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_ReportGen).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				// Each call returns a new report generator that the metaclass does not keep, so
				// disposing it falls to the caller.
				return new TLra_ReportGen();
			} //Create
		} //MetaTLra_ReportGen
	} //TLra_ReportGen

	[Borland.Delphi.TUnitName("LraReportGen")]
	public partial class TLra_ReportGenObj
	{
		/// <summary>
		/// Lets callers write obj.Free() on a TLra_ReportGenObj; the work is done by
		/// Borland.Delphi.TObjectHelper.Free, which is handed this object.
		/// </summary>
		public void Free()
		{
			Borland.Delphi.TObjectHelper.Free(this);
		}

		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTLra_ReportGenObj : Borland.Delphi.TClass
		{
			public static new MetaTLra_ReportGenObj Instance;
			
			public MetaTLra_ReportGenObj()
			{
				this.FInstanceTypeHandle = typeof(TLra_ReportGenObj).TypeHandle;
			} //Create
			
			static MetaTLra_ReportGenObj()
			{
				Instance = new TLra_ReportGenObj.MetaTLra_ReportGenObj();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_ReportGenObj).TypeHandle);
			} //_cctor
			
			public virtual object Create(LRView.TLra_TabView TabView)
			{
				// TabView is passed to the constructor unchecked, so a null tab view reaches it as
				// null.
				return new TLra_ReportGenObj(TabView);
			} //Create
		} //MetaTLra_ReportGenObj
	} //TLra_ReportGenObj
} //LraReportGen
