/*
 * Keeps two parallel object lists of series infos, a primary one and a base one, where the same
 * index refers to the same slot in both, plus a cached array that mirrors the primary list.
 * Changing Count resizes both lists and then rebuilds the array through SyncSeriesArray; Clear
 * drops the array until the next resize or Assign. An ownership flag is applied to both lists at
 * once, and SetSIs briefly switches it off while moving an object between the lists. A second
 * class is a typed object list of TLra_Series.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using Borland.Vcl;


using Analysis.CommonUI;

using Borland.Delphi;
using TString = System.String;
using Int8 = System.SByte;
using UInt8 = System.Byte;
using Int16 = System.Int16;
using UInt16 = System.UInt16;
using Int32 = System.Int32;
using UInt32 = System.UInt32;
using Int64 = System.Int64;
using UInt64 = System.UInt64;
using IntPtr = System.Int32;
using UIntPtr = System.UInt32;
using Real = System.Double;
using Real48 = System.Double;
using Single = System.Single;
using Double = System.Double;
using Extended = System.Double;
using Float = System.Double;




namespace LraSeries
{
	using Workarounds;

	

	

	
	[Borland.Delphi.TUnitNameAttribute("LraSeries")]
	public partial class TLra_SeriesInfosGroup : System.IDisposable
	{
		#region Fields
		/// <summary>
		/// Base entry for each index, kept parallel to m_SIs; SetCount and Clear always act on both
		/// lists together.
		/// </summary>
		internal TObjectList m_BaseSIs;
		internal TObjectList m_SIs;
		/// <summary>
		/// Remembered separately so SetSIs can restore each list's OwnsObjects after switching it
		/// off for a moment.
		/// </summary>
		internal bool m_OwnsSIs;
		/// <summary>
		/// Set by Dispose so a second call does nothing.
		/// </summary>
		protected internal bool Disposed_;
		#endregion
		
		#region GetCount()
		internal int GetCount()
		{
			int Result;
			Result = this.m_SIs.Count;
			return Result;
		}
		#endregion
		
		#region SetCount()
		/// <summary>
		/// The array is rebuilt after both lists are resized so that SeriesInfoArray's length again
		/// equals Count.
		/// </summary>
		internal void SetCount([In] int Value)
		{
			Workarounds.Units.Workarounds.SetListCount(this.m_SIs, Value);
			Workarounds.Units.Workarounds.SetListCount(this.m_BaseSIs, Value);
			SyncSeriesArray();
		}
		#endregion
		
		#region GetItem()
		/// <summary>
		/// An index at or above Count yields null instead of failing; a negative index is passed on
		/// to the list unchecked.
		/// </summary>
		internal TLra_SeriesInfo GetItem(int Index)
		{
			TLra_SeriesInfo Result;
			if (Index < Count)
			{
				Result = this.m_SIs[Index] as TLra_SeriesInfo;
			}
			else
			{
				Result = null;
			}
			return Result;
		}
		#endregion
		#region SetItem()
		/// <summary>
		/// Writes only the primary list and the same array slot, so the array must be non-null and
		/// at least Index+1 long, which holds after SetCount or Assign but not right after Clear.
		/// </summary>
		internal void SetItem(int Index, [In] TLra_SeriesInfo Value)
		{
			this.m_SIs[Index]= Value;
			this.m_SeriesInfoArray[Index] = this.m_SIs[Index] as TLra_SeriesInfo;
		}
		#endregion
		
		#region SetOwnsSIs()
		internal void SetOwnsSIs([In] bool Value)
		{
			this.m_SIs.OwnsObjects = Value;
			this.m_BaseSIs.OwnsObjects = Value;
			this.m_OwnsSIs = Value;
		}
		#endregion
		
		#region SyncSeriesArray()
		/// <summary>
		/// Builds a new array of length Count, copies the overlapping part of the old array, then
		/// refills every slot from the indexer. For example, with an old length of 5 and a Count of
		/// 3, three entries are copied and slots 0 to 2 are then overwritten from m_SIs.
		/// </summary>
		internal void SyncSeriesArray()
		{
			{
				TLra_SeriesInfosGroup s = this;
				TLra_SeriesInfo[] x = this.m_SeriesInfoArray;
				int I;
				int tmp;
				int tmp1;
				int tmp2;
				int tmp3;
				tmp = Count;
				TLra_SeriesInfo[] old = x;
				if (tmp < 0)
				{
					tmp1 = 0;
				}
				else
				{
					tmp1 = tmp;
				}
				// A negative count is clamped to a zero-length array.
				TLra_SeriesInfo[] local = new TLra_SeriesInfo[ tmp1];
				TLra_SeriesInfo[] result = local;
				// A null old array (after Clear or on first use) skips the copy.
				if (tmp > 0 && old != null)
				{
					tmp2 = old.Length;
					if (tmp2 > tmp)
					{
						tmp3 = tmp;
					}
					else
					{
						tmp3 = tmp2;
					}
					if (tmp3 > 0)
					{
						System.Array.Copy((System.Array)old, (System.Array)result, tmp3);
					}
				}
				s.m_SeriesInfoArray = local;
				// Every slot is overwritten from the list, so the array ends up matching m_SIs
				// whatever the copy left.
				for (I = 0, tmp = Count-1; I <= tmp; I++)
				{
					this.m_SeriesInfoArray[I] = this[I];
				}
			}
		}
		#endregion
		
		#region Create()
		/// <summary>
		/// Both lists start with the same ownership; the array stays unset until Count is first
		/// set.
		/// </summary>
		public TLra_SeriesInfosGroup([DefaultParameterValue( true)] bool InOwnsSIs)
		{
			this.m_SIs = new TObjectList(InOwnsSIs);
			this.m_BaseSIs = new TObjectList(InOwnsSIs);
			this.m_OwnsSIs = InOwnsSIs;
		}
		#endregion
		
		
		#region Destroy()
		public virtual void Dispose()
		{
			if (! Disposed_)
			{
				// Clear runs before the lists are freed, so owned entries are released through the
				// list clear.
				Clear();
				this.m_SIs.Free();
				this.m_BaseSIs.Free();
				Disposed_ = true;
			}
		}
		#endregion
		#region Assign()
		/// <summary>
		/// Assigning a group to itself does nothing. Otherwise Count resizes both lists and the
		/// array, and each non-null entry of Other is cloned into a new TLra_SeriesInfo through its
		/// own Assign, so the two groups hold no shared entries. Slots that are null in Other keep
		/// whatever SetCount left there.
		/// </summary>
		public void Assign(TLra_SeriesInfosGroup Other)
		{
			if (! object.Equals(this, Other))
			{
				Clear();
				Count = Other.Count;
				for (int I = 0, tmp = Other.Count-1; I <= tmp; I++)
				{
					if (Other.m_SIs[I] != null)
					{
						this.m_SIs[I]= new TLra_SeriesInfo();
						(this.m_SIs[I] as TLra_SeriesInfo).Assign(Other.m_SIs[I] as TLra_SeriesInfo);
					}
					if (Other.m_BaseSIs[I] != null)
					{
						this.m_BaseSIs[I]= new TLra_SeriesInfo();
						(this.m_BaseSIs[I] as TLra_SeriesInfo).Assign(Other.m_BaseSIs[I] as TLra_SeriesInfo);
					}
				}
				this.m_OwnsSIs = Other.m_OwnsSIs;
				SyncSeriesArray();
			}
		}
		#endregion
		
		#region Clear()
		/// <summary>
		/// After this, SeriesInfoArray returns null until SetCount or Assign rebuilds it.
		/// </summary>
		public void Clear()
		{
			Workarounds.Units.Workarounds.ClearObjectList(this.m_SIs);
			Workarounds.Units.Workarounds.ClearObjectList(this.m_BaseSIs);
			this.m_SeriesInfoArray = null;
		}
		#endregion
		
		#region SetSIs()
		/// <summary>
		/// If a slot in one list holds the object now being put into the other list, that slot is
		/// cleared with OwnsObjects off, so an owning list does not free an object that is only
		/// moving. For example, if m_SIs[2] is B and B is passed as BaseSI, m_SIs[2] is nulled
		/// without freeing B, and B then lands in m_BaseSIs[2].
		/// </summary>
		public void SetSIs(int Index, TLra_SeriesInfo SI, TLra_SeriesInfo BaseSI)
		{
			if (object.Equals(this.m_SIs[Index],BaseSI))
			{
				this.m_SIs.OwnsObjects = false;
				this.m_SIs[Index]= null;
				this.m_SIs.OwnsObjects = this.m_OwnsSIs;
			}
			if (object.Equals(this.m_BaseSIs[Index],SI))
			{
				this.m_BaseSIs.OwnsObjects = false;
				this.m_BaseSIs[Index]= null;
				this.m_BaseSIs.OwnsObjects = this.m_OwnsSIs;
			}
			this.m_SIs[Index]= SI;
			this.m_BaseSIs[Index]= BaseSI;
			// Like SetItem, this needs the array to be at least Index+1 long.
			this.m_SeriesInfoArray[Index] = this.m_SIs[Index] as TLra_SeriesInfo;
		}
		#endregion
		
		#region GetSIs()
		/// <summary>
		/// Unlike the indexer, this passes Index straight to both lists with no Count check.
		/// </summary>
		public void GetSIs(int Index, ref TLra_SeriesInfo SI, ref TLra_SeriesInfo BaseSI)
		{
			SI = this.m_SIs[Index] as TLra_SeriesInfo;
			BaseSI = this.m_BaseSIs[Index] as TLra_SeriesInfo;
		}
		#endregion
		
		#region Property: Count
		[Browsable(false)]
		public int Count
		{
			get
			{
				int Result = GetCount();
				return Result;
			}
			[param: In]
			set
			{
				SetCount(value);
			}
		}
		#endregion
		
		#region Property: [Index: int]
		[Browsable(false)]
		public TLra_SeriesInfo this [int Index]
		{
			get
			{
				TLra_SeriesInfo Result = GetItem(Index);
				return Result;
			}
			[param: In]
			set
			{
				SetItem(Index, value);
			}
		}
		#endregion
		
		#region Property: OwnsSIs
		[Browsable(false)]
		public bool OwnsSIs
		{
			get
			{
				bool Result;
				Result = this.m_OwnsSIs;
				return Result;
			}
			[param: In]
			set
			{
				SetOwnsSIs(value);
			}
		}
		#endregion
		
		#region Property: SeriesInfoArray
		/// <summary>
		/// Returns the cached array itself; it is null after Clear and before Count is first set.
		/// </summary>
		[Browsable(false)]
		public TLra_SeriesInfo[] SeriesInfoArray
		{
			get
			{
				TLra_SeriesInfo[] Result;
				Result = this.m_SeriesInfoArray;
				return Result;
			}
		}
		#endregion
		
		#region Free()
		/// <summary>
		/// Free and the class-information members below all forward to TObjectHelper with this
		/// instance or Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		#endregion
		
		#region ClassType()
		[return: TAliasType(typeof(TClass))]
		public TClass ClassType()
		{
			TClass Result;
			Result = TObjectHelper.ClassType(this);
			return Result;
		}
		#endregion
		
		#region ClassName()
		[TMethod(4u)]
		public static TString ClassName(TLra_SeriesInfosGroup.af Self)
		{
			TString Result;
			Result = TObjectHelper.ClassName(Self);
			return Result;
		}
		#endregion
		
		#region ClassNameIs()
		[TMethod(4u)]
		public static bool ClassNameIs(TLra_SeriesInfosGroup.af Self, [In] TString Name)
		{
			bool Result;
			Result = TObjectHelper.ClassNameIs(Self, Name);
			return Result;
		}
		#endregion
		
		#region ClassParent()
		[TMethod(4u)]
		[return: TAliasType(typeof(TClass))]
		public static TClass ClassParent(TLra_SeriesInfosGroup.af Self)
		{
			TClass Result;
			Result = TObjectHelper.ClassParent(Self);
			return Result;
		}
		#endregion
		
		#region ClassInfo()
		[TMethod(4u)]
		public static Type ClassInfo(TLra_SeriesInfosGroup.af Self)
		{
			Type Result;
			Result = TObjectHelper.ClassInfo(Self);
			return Result;
		}
		#endregion
		
		#region InheritsFrom()
		[TMethod(4u)]
		public static bool InheritsFrom(TLra_SeriesInfosGroup.af Self, TClass AClass)
		{
			bool Result;
			Result = TObjectHelper.InheritsFrom(Self, AClass);
			return Result;
		}
		#endregion
		
		#region MethodAddress()
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TLra_SeriesInfosGroup.af Self, [In] TString AName)
		{
			MemberInfo Result;
			Result = TObjectHelper.MethodAddress(Self, AName);
			return Result;
		}
		#endregion
		
		#region MethodName()
		[TMethod(4u)]
		public static TString MethodName(TLra_SeriesInfosGroup.af Self, MemberInfo ACode)
		{
			TString Result;
			Result = TObjectHelper.MethodName(Self, ACode);
			return Result;
		}
		#endregion
		
		#region FieldAddress()
		public object FieldAddress([In] TString AName)
		{
			object Result;
			Result = TObjectHelper.FieldAddress(this, AName);
			return Result;
		}
		#endregion
		
		#region Dispatch()
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		#endregion
		
		#region static constructor
		/// <summary>
		/// Runs the LraSeries unit's class constructor before this type is first used.
		/// </summary>
		static TLra_SeriesInfosGroup()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraSeries.Units.LraSeries).TypeHandle);
		}
		#endregion
	}
	
	
	[Borland.Delphi.TUnitNameAttribute("LraSeries")]
	public partial class TLra_SeriesList : TObjectList
	{
		#region GetItem()
		/// <summary>
		/// The as cast turns an entry that is not a TLra_Series into null.
		/// </summary>
		protected internal TLra_Series GetItem(int Index)
		{
			TLra_Series Result;
			Result = base[Index] as TLra_Series;
			return Result;
		}
		#endregion
		#region SetItem()
		protected internal void SetItem(int Index, TLra_Series Series)
		{
			base[Index] = Series;
		}
		#endregion
		#region Add()
		/// <summary>
		/// Returns the index the base list gives the new entry.
		/// </summary>
		public int Add(TLra_Series Series)
		{
			int Result;
			Result = base.Add(Series);
			return Result;
		}
		#endregion
		#region Property: Items
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[Browsable(false)]
		public TLra_Series this [int Index]
		{
			get
			{
				TLra_Series Result = 
					this.GetItem(Index);
				return Result;
			}
			set
			{
				this.SetItem(Index, value);
			}
		}
		#endregion
		
		#region static constructor
		static TLra_SeriesList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(global::LraSeries.Units.LraSeries).TypeHandle);
		}
		#endregion
		#region Create()
		public TLra_SeriesList()
		{
		}
		#endregion
		#region Create()
		/// <summary>
		/// AOwnsObjects decides whether the base list frees entries it removes.
		/// </summary>
		public TLra_SeriesList(bool AOwnsObjects)
			: base(AOwnsObjects)
		{
		}
		#endregion
	}
	
}
