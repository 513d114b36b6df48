/*
 * Supplies TDockContentWrapperCollection, a CollectionBase subclass, with a metaclass whose single
 * Instance creates collections through a parameterless Create. The static constructor builds
 * Instance and then forces the collection's static constructor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace DockContentWrapperCollection
{
	[Borland.Delphi.TUnitName("DockContentWrapperCollection")]
	public partial class TDockContentWrapperCollection : System.Collections.CollectionBase
	{
		[System.CLSCompliant(false)]
		[ComVisible(false)]
		public new class MetaTDockContentWrapperCollection : Borland.Delphi.TClass
		{
			public static new MetaTDockContentWrapperCollection Instance;
			
			public MetaTDockContentWrapperCollection()
			{
				// Only the type handle is recorded; with Borland.Delphi.TClass as the direct base,
				// no FClassParent link is set here.
				this.FInstanceTypeHandle = typeof(TDockContentWrapperCollection).TypeHandle;
			} //Create
			
			static MetaTDockContentWrapperCollection()
			{
				Instance = new TDockContentWrapperCollection.MetaTDockContentWrapperCollection();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDockContentWrapperCollection).TypeHandle);
			} //_cctor
			
			public virtual object Create()
			{
				// Each call returns a separate collection, and the metaclass keeps no reference to
				// it.
				return new TDockContentWrapperCollection();
			} //Create
		} //MetaTDockContentWrapperCollection
	} //TDockContentWrapperCollection
} //DockContentWrapperCollection
