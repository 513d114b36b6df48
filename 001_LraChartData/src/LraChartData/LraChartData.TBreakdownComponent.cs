/*
 * Keeps a tree of breakdown components. Each node holds a name, a type string, a path ID, its
 * parent and a growable array of children. The constructor links each new node into its parent's
 * child array and, when a shared tree object is present, registers it there by path ID. Assign
 * rebuilds a whole subtree from another node using the same constructor. Lookups, full-path text
 * and type-based sorting all walk that child array recursively. The persistence and class-helper
 * members hand their work to the Borland helper classes.
 */
using Borland.Delphi;
using Borland.Delphi.Units;
using LraConstants.Units;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using VCLHack.Units;

namespace LraChartData
{
	[global::Borland.Delphi.TUnitNameAttribute("LraChartData")]
	public partial class TBreakdownComponent : MarshalByRefObject, IDisposable, global::Borland.Vcl.IPersistentVirtuals
	{
		/// <summary>
		/// Returns -2 for a node with no parent. GetComponentByNameAndParentPathID treats values
		/// below -1 as a wildcard.
		/// </summary>
		internal int GetParentPathID()
		{
			int result;
			if (this.m_Parent != null)
			{
				result = this.m_Parent.PathID;
			}
			else
			{
				result = -2;
			}
			return result;
		}

		/// <summary>
		/// Builds the path by walking up the parents while PathID is at least 0, putting each name
		/// in front with " -&gt; " between names. For example, node "B" (ID 3) under "A" (ID 0)
		/// under a root with ID -1 gives "A -&gt; B". When the starting node's PathID is negative
		/// the result stays empty and the HIGHEST_LEVEL resource string is returned instead.
		/// </summary>
		internal string GetFullPath()
		{
			string result = "";
			for (global::LraChartData.TBreakdownComponent component = this; component.PathID >= 0; component = component.Parent)
			{
				if (result.Length > 0)
				{
					result = " -> " + result;
				}
				result = component.Name + result;
			}
			if (result.Length == 0)
			{
				result = global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:HIGHEST_LEVEL");
			}
			return result;
		}

		/// <summary>
		/// A root (null parent) starts with a null m_BDTree. A child shares its parent's tree
		/// object, so it registers there only if the parent already had one.
		/// </summary>
		public TBreakdownComponent(global::LraChartData.TBreakdownComponent AParent, int APathID, string inName, string inType, string inFullName)
			: base()
		{
			global::Borland.Vcl.TPersistentHelper.Create(this);
			this.m_Parent = AParent;
			if (this.m_Parent != null)
			{
				this.m_BDTree = this.m_Parent.m_BDTree;
			}
			else
			{
				this.m_BDTree = null;
			}
			this.m_PathID = APathID;
			this.m_Type = inType;
			this.m_Name = inName;
			this.m_FullName = inFullName;
			this.m_TrxWithPages = false;
			this.m_WebBDWithPages = false;
			// Appends this node to the parent's children by copying them into an array one slot
			// longer. Children therefore keep creation order until SortSonsByPreDefinedOrder
			// reorders them.
			if (this.m_Parent != null)
			{
				global::LraChartData.TBreakdownComponent[] oldSons = this.m_Parent.m_Sons;
				int newLength = ((oldSons != null) ? oldSons.Length : 0) + 1;
				global::LraChartData.TBreakdownComponent[] newSons = new global::LraChartData.TBreakdownComponent[newLength];
				if (oldSons != null && oldSons.Length > 0)
				{
					Array.Copy(oldSons, newSons, oldSons.Length);
				}
				this.m_Parent.m_Sons = newSons;
				this.m_Parent.m_Sons[newLength - 1] = this;
			}
			// Nodes with PathID -2, such as the placeholders Assign creates, are kept out of the
			// tree's path-ID map.
			if (this.m_BDTree != null && this.m_PathID >= -1)
			{
				this.m_BDTree.FByPathID[this.m_PathID] = this;
			}
		}

		#region IDisposable Members
		/// <summary>
		/// The Disposed_ flag makes a second call do nothing. Each child has Free called on it
		/// before the child array is dropped.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				int count = this.NumOfSons;
				for (int index = 0; index < count; index++)
				{
					this[index].Free();
				}
				this.m_Sons = null;
				this.Disposed_ = true;
			}
		}
		#endregion

		/// <summary>
		/// Maps a type string to its sort rank from 0 to 9. Any other type, including null or
		/// empty, gets int.MaxValue and sorts after all known types.
		/// </summary>
		public int FindOrder(string ComponentType)
		{
			int result = int.MaxValue;
			if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Transaction"))
			{
				result = 0;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Page"))
			{
				result = 1;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Text"))
			{
				result = 2;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Image"))
			{
				result = 3;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Audio"))
			{
				result = 4;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Video"))
			{
				result = 5;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Application"))
			{
				result = 6;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Multipart"))
			{
				result = 7;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Message"))
			{
				result = 8;
			}
			else if (global::VCLHack.Units.VCLHack.IsStringsEqu(ComponentType, "Resource"))
			{
				result = 9;
			}
			return result;
		}

		/// <summary>
		/// Returns 0 when the child array was never allocated.
		/// </summary>
		public int GetNumOfSons()
		{
			int result = (this.m_Sons != null) ? this.m_Sons.Length : 0;
			return result;
		}

		/// <summary>
		/// Index must be within 0 to NumOfSons-1, because the child array is read directly.
		/// </summary>
		public global::LraChartData.TBreakdownComponent GetSon(int Index)
		{
			global::LraChartData.TBreakdownComponent result = this.m_Sons[Index];
			return result;
		}

		public global::LraChartData.TBreakdownComponent GetComponentByNameAndParentPathID(string AName, int AParentPathID)
		{
			global::LraChartData.TBreakdownComponent result = null;
			// CompareStr compares the names case-sensitively. A node matches when its name equals
			// AName and either its parent ID equals AParentPathID or AParentPathID is below -1,
			// which accepts any parent.
			if ((global::Borland.Delphi.Units.System.CompareStr(this.m_Name, AName) == 0 && this.ParentPathID == AParentPathID) || (global::Borland.Delphi.Units.System.CompareStr(this.m_Name, AName) == 0 && AParentPathID < -1))
			{
				result = this;
			}
			else
			{
				// Searches the children depth-first in array order and stops at the first subtree
				// that returns a match, so the result is the first match in pre-order.
				int count = (this.m_Sons != null) ? this.m_Sons.Length : 0;
				for (int index = 0; index < count; index++)
				{
					result = this.m_Sons[index].GetComponentByNameAndParentPathID(AName, AParentPathID);
					if (result != null)
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Searches depth-first in pre-order and returns the first node whose PathID equals
		/// APathID, or null when no node matches. It does not use the tree's path-ID map.
		/// </summary>
		public global::LraChartData.TBreakdownComponent GetComponentByPathID(int APathID)
		{
			global::LraChartData.TBreakdownComponent result;
			if (this.PathID == APathID)
			{
				result = this;
			}
			else
			{
				result = null;
				int count = (this.m_Sons != null) ? this.m_Sons.Length : 0;
				for (int index = 0; index < count && result == null; index++)
				{
					result = this.m_Sons[index].GetComponentByPathID(APathID);
				}
			}
			return result;
		}

		/// <summary>
		/// True for Resource, Page, Text, Image, Audio, Video and Application. Transaction,
		/// Multipart, Message and unknown types give false.
		/// </summary>
		public bool IsWebBreakDown()
		{
			bool result = global::VCLHack.Units.VCLHack.IsStringsEqu(this.m_Type, "Resource")
				|| global::VCLHack.Units.VCLHack.IsStringsEqu(this.m_Type, "Page")
				|| global::VCLHack.Units.VCLHack.IsStringsEqu(this.m_Type, "Text")
				|| global::VCLHack.Units.VCLHack.IsStringsEqu(this.m_Type, "Image")
				|| global::VCLHack.Units.VCLHack.IsStringsEqu(this.m_Type, "Audio")
				|| global::VCLHack.Units.VCLHack.IsStringsEqu(this.m_Type, "Video")
				|| global::VCLHack.Units.VCLHack.IsStringsEqu(this.m_Type, "Application");
			return result;
		}

		/// <summary>
		/// Collects, in pre-order, every node in this subtree whose name matches exactly. The ref
		/// array may start as null and grows by one slot for each match.
		/// </summary>
		public void GetAllComponentsByName(string inName, ref global::LraChartData.TBreakdownComponent[] BreakdownComponentArray)
		{
			if (global::Borland.Delphi.Units.System.CompareStr(this.m_Name, inName) == 0)
			{
				global::LraChartData.TBreakdownComponent[] oldArray = BreakdownComponentArray;
				int newLength = ((oldArray != null) ? oldArray.Length : 0) + 1;
				global::LraChartData.TBreakdownComponent[] newArray = new global::LraChartData.TBreakdownComponent[newLength];
				if (oldArray != null && oldArray.Length > 0)
				{
					Array.Copy(oldArray, newArray, oldArray.Length);
				}
				BreakdownComponentArray = newArray;
				BreakdownComponentArray[newLength - 1] = this;
			}
			int count = (this.m_Sons != null) ? this.m_Sons.Length : 0;
			for (int index = 0; index < count; index++)
			{
				this.m_Sons[index].GetAllComponentsByName(inName, ref BreakdownComponentArray);
			}
		}

		/// <summary>
		/// Copies the scalar fields from Source and re-registers this node under Source's path ID,
		/// then rebuilds the children as deep copies of Source's children.
		/// </summary>
		public void Assign(global::LraChartData.TBreakdownComponent Source)
		{
			this.m_PathID = Source.m_PathID;
			this.m_Type = Source.Get_Type;
			this.m_Name = Source.Name;
			this.m_FullName = Source.m_FullName;
			this.m_TrxWithPages = Source.m_TrxWithPages;
			this.m_WebBDWithPages = Source.m_WebBDWithPages;
			if (this.m_BDTree != null && this.m_PathID >= -1)
			{
				this.m_BDTree.FByPathID[this.m_PathID] = this;
			}
			int numOfSons = Source.NumOfSons;
			global::LraChartData.TBreakdownComponent[] oldSons = this.m_Sons;
			// newSons is sized to Source's child count, and its length sets how many children are
			// rebuilt.
			global::LraChartData.TBreakdownComponent[] newSons = new global::LraChartData.TBreakdownComponent[(numOfSons < 0) ? 0 : numOfSons];
			if (numOfSons > 0 && oldSons != null)
			{
				int copyCount = oldSons.Length;
				if (copyCount > numOfSons)
				{
					copyCount = numOfSons;
				}
				if (copyCount > 0)
				{
					Array.Copy(oldSons, newSons, copyCount);
				}
			}
			// The child array is cleared before the rebuild. Each constructor call with this node
			// as parent appends one slot to m_Sons, so m_Sons[index] exists when it is assigned.
			this.m_Sons = null;
			int count = newSons.Length;
			for (int index = 0; index < count; index++)
			{
				// Each child starts as a placeholder with PathID -2, so the constructor does not
				// register it. The recursive Assign then gives it Source's child values and
				// registers it under the real path ID.
				global::LraChartData.TBreakdownComponent tBreakdownComponent = new global::LraChartData.TBreakdownComponent(this, -2, "", global::Borland.Delphi.Units.System.LoadResString(typeof(global::LraConstants.Units.LraConstants), "LraConstants:HIGHEST_LEVEL"), "");
				this.m_Sons[index] = tBreakdownComponent;
				this.m_Sons[index].Assign(Source[index]);
			}
		}

		/// <summary>
		/// Bubble-sorts the children by FindOrder rank until a full pass makes no swap, then sorts
		/// every child's subtree the same way. Only a strictly greater rank causes a swap, so
		/// children of equal rank keep their relative order. For example, types [Image, Page, Foo]
		/// have ranks 3, 1 and MaxValue, and the sort gives [Page, Image, Foo].
		/// </summary>
		public void SortSonsByPreDefinedOrder()
		{
			bool flag;
			do
			{
				flag = false;
				int count = (this.m_Sons != null) ? this.m_Sons.Length : 0;
				for (int index = 1; index < count; index++)
				{
					if (this.FindOrder(this.m_Sons[index - 1].Get_Type) > this.FindOrder(this.m_Sons[index].Get_Type))
					{
						global::LraChartData.TBreakdownComponent tBreakdownComponent = this.m_Sons[index - 1];
						this.m_Sons[index - 1] = this.m_Sons[index];
						this.m_Sons[index] = tBreakdownComponent;
						flag = true;
					}
				}
			}
			while (flag);
			int sonCount = (this.m_Sons != null) ? this.m_Sons.Length : 0;
			for (int index2 = 0; index2 < sonCount; index2++)
			{
				this.m_Sons[index2].SortSonsByPreDefinedOrder();
			}
		}

		[Browsable(false)]
		public int PathID
		{
			get
			{
				int result = this.m_PathID;
				return result;
			}
		}

		[Browsable(false)]
		public string Name
		{
			get
			{
				string result = this.m_Name;
				return result;
			}
			set
			{
				this.m_Name = value;
			}
		}

		[Browsable(false)]
		public string FullName
		{
			get
			{
				string result = this.m_FullName;
				return result;
			}
			set
			{
				this.m_FullName = value;
			}
		}

		[Browsable(false)]
		public string Get_Type
		{
			get
			{
				string result = this.m_Type;
				return result;
			}
		}

		/// <summary>
		/// IndexerName makes this indexer appear to other languages as "Son". Reads go through
		/// GetSon, with the same index range.
		/// </summary>
		[IndexerName("Son")]
		[Browsable(false)]
		public global::LraChartData.TBreakdownComponent this[int Index]
		{
			get
			{
				global::LraChartData.TBreakdownComponent result = this.GetSon(Index);
				return result;
			}
		}

		[Browsable(false)]
		public global::LraChartData.TBreakdownComponent Parent
		{
			get
			{
				global::LraChartData.TBreakdownComponent result = this.m_Parent;
				return result;
			}
		}

		/// <summary>
		/// -2 when there is no parent.
		/// </summary>
		[Browsable(false)]
		public int ParentPathID
		{
			get
			{
				int result = this.GetParentPathID();
				return result;
			}
		}

		[Browsable(false)]
		public int NumOfSons
		{
			get
			{
				int result = this.GetNumOfSons();
				return result;
			}
		}

		[Browsable(false)]
		public bool TrxWithPages
		{
			get
			{
				bool result = this.m_TrxWithPages;
				return result;
			}
		}

		[Browsable(false)]
		public bool WebBDWithPages
		{
			get
			{
				bool result = this.m_WebBDWithPages;
				return result;
			}
		}

		/// <summary>
		/// Computed on each read by walking up the parent chain.
		/// </summary>
		[Browsable(false)]
		public string FullPath
		{
			get
			{
				string result = this.GetFullPath();
				return result;
			}
		}

		/// <summary>
		/// The persistence members below hand their work to TPersistentHelper. The explicit
		/// interface implementations call the virtual methods, so an override also takes effect
		/// when the object is reached through IPersistentVirtuals.
		/// </summary>
		protected internal virtual void AssignTo(MarshalByRefObject Dest)
		{
			global::Borland.Vcl.TPersistentHelper.AssignTo(this, Dest);
		}

		void global::Borland.Vcl.IPersistentVirtuals.AssignTo(MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		protected internal virtual void DefineProperties(global::Borland.Vcl.TFiler Filer)
		{
			global::Borland.Vcl.TPersistentHelper.DefineProperties(this, Filer);
		}

		void global::Borland.Vcl.IPersistentVirtuals.DefineProperties(global::Borland.Vcl.TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual MarshalByRefObject GetOwner()
		{
			return global::Borland.Vcl.TPersistentHelper.GetOwner(this);
		}

		MarshalByRefObject global::Borland.Vcl.IPersistentVirtuals.GetOwner()
		{
			return this.GetOwner();
		}

		public virtual void Assign(MarshalByRefObject Source)
		{
			global::Borland.Vcl.TPersistentHelper.Assign(this, Source);
		}

		public virtual string GetNamePath()
		{
			return global::Borland.Vcl.TPersistentHelper.GetNamePath(this);
		}

		public virtual global::Borland.Vcl.IDesignerNotify GetRootDesigner()
		{
			return global::Borland.Vcl.TPersistentHelper.GetRootDesigner(this);
		}

		public void Free()
		{
			global::Borland.Delphi.TObjectHelper.Free(this);
		}

		/// <summary>
		/// The class-information members below call TObjectHelper. The static ones take the
		/// TBreakdownComponentClass metaclass as Self instead of an instance.
		/// </summary>
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public global::Borland.Delphi.TClass ClassType()
		{
			global::Borland.Delphi.TClass result = global::Borland.Delphi.TObjectHelper.ClassType(this);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static string ClassName(global::LraChartData.TBreakdownComponent.TBreakdownComponentClass Self)
		{
			string result = global::Borland.Delphi.TObjectHelper.ClassName(Self);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool ClassNameIs(global::LraChartData.TBreakdownComponent.TBreakdownComponentClass Self, [In] string Name)
		{
			bool result = global::Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		[return: global::Borland.Delphi.TAliasType(typeof(global::Borland.Delphi.TClass))]
		public static global::Borland.Delphi.TClass ClassParent(global::LraChartData.TBreakdownComponent.TBreakdownComponentClass Self)
		{
			global::Borland.Delphi.TClass result = global::Borland.Delphi.TObjectHelper.ClassParent(Self);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static Type ClassInfo(global::LraChartData.TBreakdownComponent.TBreakdownComponentClass Self)
		{
			Type result = global::Borland.Delphi.TObjectHelper.ClassInfo(Self);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static bool InheritsFrom(global::LraChartData.TBreakdownComponent.TBreakdownComponentClass Self, global::Borland.Delphi.TClass AClass)
		{
			bool result = global::Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static global::System.Reflection.MemberInfo MethodAddress(global::LraChartData.TBreakdownComponent.TBreakdownComponentClass Self, [In] string AName)
		{
			global::System.Reflection.MemberInfo result = global::Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		[global::Borland.Delphi.TMethod(4u)]
		public static string MethodName(global::LraChartData.TBreakdownComponent.TBreakdownComponentClass Self, global::System.Reflection.MemberInfo ACode)
		{
			string result = global::Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		public object FieldAddress([In] string AName)
		{
			object result = global::Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			global::Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		#region Formerly in the initialization section
		/// <summary>
		/// Runs the LraChartData unit's class constructor before this type is first used.
		/// </summary>
		static TBreakdownComponent()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::LraChartData.Units.LraChartData).TypeHandle);
		}
		#endregion

		#region TBreakdownComponent__Class
		[global::System.Runtime.InteropServices.ComVisible(false)]
		[global::System.CLSCompliant(false)]
		public partial class TBreakdownComponentClass : global::Borland.Delphi.TClass
		{
			/// <summary>
			/// Single metaclass object. The static constructor creates it and then runs
			/// TBreakdownComponent's class constructor.
			/// </summary>
			public static readonly TBreakdownComponentClass Instance;
			static TBreakdownComponentClass()
			{
				Instance = new global::LraChartData.TBreakdownComponent.TBreakdownComponentClass();
				RuntimeHelpers.RunClassConstructor(typeof(global::LraChartData.TBreakdownComponent).TypeHandle);
			}

			public TBreakdownComponentClass()
				: base()
			{
				FInstanceTypeHandle = typeof(global::LraChartData.TBreakdownComponent).TypeHandle;
			}

			#region Methods
			/// <summary>
			/// Calls the public constructor, so the new node is attached to AParent and registered
			/// exactly as a direct construction would be.
			/// </summary>
			public virtual object CreateInstance(global::LraChartData.TBreakdownComponent AParent, int APathID, string inName, string inType, string inFullName)
			{
				object Result = new global::LraChartData.TBreakdownComponent(AParent, APathID, inName, inType, inFullName);
				return Result;
			}
			#endregion
		}
		#endregion

	}
}
