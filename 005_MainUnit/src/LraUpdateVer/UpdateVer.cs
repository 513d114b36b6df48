/*
 * Provides metaclasses for four classes: the TLra_ConvertVersion thread, TConvertDimToIdsRec, the
 * map TPathStringToMsrPathInfo, and TMsrPathInfo. Each metaclass records its class's type handle,
 * makes one Instance in its static constructor, and then forces that class's static constructor.
 * The metaclasses for the thread and the map also link to the Instance of the class they derive
 * from. Their Create methods forward arguments to the matching constructors and return the new
 * object as object.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace LraUpdateVer
{
	[Borland.Delphi.TUnitName("LraUpdateVer")]
	public partial class TLra_ConvertVersion : Borland.Vcl.TThread
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTLra_ConvertVersion : Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a
		{
			public static new MetaTLra_ConvertVersion Instance;
			
			public MetaTLra_ConvertVersion()
			{
				this.FInstanceTypeHandle = typeof(TLra_ConvertVersion).TypeHandle;
				// Reading the TThread metaclass's Instance runs that class's static constructor
				// first if it has not run yet.
				base.FClassParent = Borland.Vcl.TThread.__n91075248e8f09c5a3bfe1d5a.Instance;
			} //Create
			
			static MetaTLra_ConvertVersion()
			{
				Instance = new TLra_ConvertVersion.MetaTLra_ConvertVersion();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TLra_ConvertVersion).TypeHandle);
			} //_cctor
			
			/// <summary>
			/// Builds the conversion thread from a result manager alone; ResMgr goes through
			/// without a null check.
			/// </summary>
			public virtual object Create(LraResult.TLra_ResultMgr ResMgr)
			{
				return new TLra_ConvertVersion(ResMgr);
			} //Create
			
			/// <summary>
			/// Adds a template directory and a template file name, which are passed as given with
			/// no check that they exist or are non-empty.
			/// </summary>
			public virtual object Create(LraResult.TLra_ResultMgr ResMgr, string InTemplateDir, string InTemplateFile)
			{
				return new TLra_ConvertVersion(ResMgr, InTemplateDir, InTemplateFile);
			} //Create
			
			/// <summary>
			/// Mirrors the TThread constructor that takes CreateSuspended, so no result manager is
			/// passed in on this path.
			/// </summary>
			public virtual object Create(bool CreateSuspended)
			{
				return new TLra_ConvertVersion(CreateSuspended);
			} //Create
		} //MetaTLra_ConvertVersion
	} //TLra_ConvertVersion

	[Borland.Delphi.TUnitName("LraUpdateVer")]
	public partial class TConvertDimToIdsRec
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTConvertDimToIdsRec : Borland.Delphi.TClass
		{
			public static new MetaTConvertDimToIdsRec Instance;
			
			public MetaTConvertDimToIdsRec()
			{
				// Its declaration names no base class, so the metaclass comes straight from TClass
				// and sets only the type handle, with no parent link.
				this.FInstanceTypeHandle = typeof(TConvertDimToIdsRec).TypeHandle;
			} //Create
			
			static MetaTConvertDimToIdsRec()
			{
				Instance = new TConvertDimToIdsRec.MetaTConvertDimToIdsRec();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConvertDimToIdsRec).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				return new TConvertDimToIdsRec();
			} //Create
		} //MetaTConvertDimToIdsRec
	} //TConvertDimToIdsRec

	[Borland.Delphi.TUnitName("LraUpdateVer")]
	public partial class TPathStringToMsrPathInfo : GeneralClasses.TMapStrToData
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTPathStringToMsrPathInfo : GeneralClasses.TMapStrToData.__nd057406996e76e82b27f1b6d
		{
			public static new MetaTPathStringToMsrPathInfo Instance;
			
			public MetaTPathStringToMsrPathInfo()
			{
				this.FInstanceTypeHandle = typeof(TPathStringToMsrPathInfo).TypeHandle;
				// Links to the Instance of
				// GeneralClasses.TMapStrToData.__nd057406996e76e82b27f1b6d, which this metaclass
				// derives from.
				base.FClassParent = GeneralClasses.TMapStrToData.__nd057406996e76e82b27f1b6d.Instance;
			} //Create
			
			static MetaTPathStringToMsrPathInfo()
			{
				Instance = new TPathStringToMsrPathInfo.MetaTPathStringToMsrPathInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPathStringToMsrPathInfo).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				return new TPathStringToMsrPathInfo();
			} //Create
		} //MetaTPathStringToMsrPathInfo
	} //TPathStringToMsrPathInfo
	
	[Borland.Delphi.TUnitName("LraUpdateVer")]
	public partial class TMsrPathInfo
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTMsrPathInfo : Borland.Delphi.TClass
		{
			public static new MetaTMsrPathInfo Instance;
			
			public MetaTMsrPathInfo()
			{
				// Like the metaclass for TConvertDimToIdsRec, this one sets only the type handle,
				// since TMsrPathInfo's declaration names no base class.
				this.FInstanceTypeHandle = typeof(TMsrPathInfo).TypeHandle;
			} //Create
			
			static MetaTMsrPathInfo()
			{
				Instance = new TMsrPathInfo.MetaTMsrPathInfo();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMsrPathInfo).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				return new TMsrPathInfo();
			} //Create
		} //MetaTMsrPathInfo
	} //TMsrPathInfo
} //LraUpdateVer
