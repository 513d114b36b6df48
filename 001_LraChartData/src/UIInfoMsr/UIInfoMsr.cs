/*
 * Keeps per-title display settings (color, point size, axes, scale, activity) as TUIInfo records
 * in a string hash table keyed by Title, with a second dictionary that maps an optional alternate
 * UI title back to its record. Each TUIInfo holds its owning table so that changing UITitle can
 * unregister the old alias and register the new one. Records are created on demand by
 * FindOrCreatePtr. A caller can stamp records with CountStamp and then call DeleteOldCountStamps
 * to drop every record whose stamp is older.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Borland.Vcl;
using System.ComponentModel;
using Borland.Delphi;
using TeEngine;
using GeneralClasses;
using Analysis.Services;
using LraSeries;




namespace UIInfoMsr
{
	//========================= Data Structures ======================
	[TUnitNameAttribute("UIInfoMsr")]
	public partial class TUIInfo
	{
		public TUIInfoState State;
		public String Title;
		public TColor Color;
		public int PointWidth;
		public int PointHeight;
		public TVertAxis VerticalAxis;
		public THorizAxis HorizontalAxis;
		public bool Active;
		public double Scale;
		public TScaleStat ScaleStat;
		internal String fUITitle = "";
		internal TUIInfosByTitle fOwner;
		internal int fCountStamp;

		[Browsable(false)]
		public int CountStamp
		{
			get
			{
				int Result = fCountStamp;
				
				return Result;
			}
			set
			{
				fCountStamp = value;
			}
		}
		/// <summary>
		/// Falls back to Title when no alias is stored, so the getter never returns an empty UI
		/// title for a titled record.
		/// </summary>
		internal String GetUITitle()
		{
			String Result;
			if (String.IsNullOrEmpty(fUITitle))
			{
				Result = Title;
			}
			else
			{
				Result = fUITitle;
				
			}
			
			return Result;
		}

		/// <summary>
		/// Unregisters the old alias before changing it. A value equal to Title is stored as empty
		/// and not registered, so for Title "A", setting "A" leaves only the primary key.
		/// </summary>
		internal void SetUITitle([In] String Value)
		{
			RemoveUITitleFromOwner();
			if (String.Compare(Value, Title) == 0)
			{
				fUITitle = "";
			}
			else
			{
				fUITitle = Value;
			}
			AddUITitleToOwner();
		}

		[Browsable(false)]
		public String UITitle
		{
			get
			{
				String Result = GetUITitle();
				
				return Result;
			}
			set
			{
				SetUITitle(value);
			}
		}
		

		internal void RemoveUITitleFromOwner()
		{
			if (String.Compare(fUITitle, "") != 0)
			{
				fOwner.DeleteUITitle(fUITitle);
			}
		}
		internal void AddUITitleToOwner()
		{
			if (String.Compare(fUITitle, "") != 0)
			{
				fOwner.AddUITitle(fUITitle, this);
			}
		}

		public TUIInfo(TUIInfosByTitle aOwner)
		{
			fOwner = aOwner;
		}


		public void Free()
		{
			TObjectHelper.Free(this);
		}

		/// <summary>
		/// Unlike UITitle, returns the empty string when no alias was set.
		/// </summary>
		public String GetRealUITitle()
		{
			String Result = fUITitle;
			return Result;
		}
	}
	//**********************************************
	// class TUIInfosByTitle
	//		string to TUIInfo hash table
	//**********************************************
	[TUnitNameAttribute("UIInfoMsr")]
	public  class TUIInfosByTitle : TBaseStrHashTable
	{
		protected internal Dictionary<String, TUIInfo> m_UITitleHash;
		/// <summary>
		/// IsNew is true and m_Count grows only when a record is inserted; a lookup hit leaves both
		/// unchanged.
		/// </summary>
		protected internal TUIInfo FindOrCreatePtr([In] String Title, Boolean CreateIfNotFound, ref Boolean IsNew)
		{
			object D;
			TUIInfo Item;
			TUIInfo Result = null;
			IsNew = false;
			D = this.TryGetElement(Title);
			if (D != null)
			{
				Item = (TUIInfo) D;
				Result = Item;
			}
			else
				if (CreateIfNotFound)
			{
				Item = new TUIInfo(this);
					Item.State = TUIInfoState.infoNew;
				Item.Title = Title;
				Insert(Title, Item);
				Result = Item;
				m_Count++;
				IsNew = true;
			}
			
			return Result;
		}


		public TUIInfosByTitle(int Size):base(Size)
		{
			m_UITitleHash = new Dictionary<String, TUIInfo>();
		}

		public override void Clear()
		{
			m_UITitleHash.Clear(); 
			base.Clear();
			m_Count = 0;
		}
		public TUIInfo FindByUITitle(String aUITitle)
		{
			TUIInfo Result;
			if (!m_UITitleHash.TryGetValue(aUITitle, out Result))
			{
				Result = null;
			}
			return Result;
		}
		/// <summary>
		/// Kept by hand: raised on creation, lowered by Delete and DeleteOldCountStamps, and zeroed
		/// by Clear.
		/// </summary>
		protected internal int m_Count = 0;

		
		public TUIInfo FindPtr([In] String Title)
		{
			TUIInfo Result;
			Boolean aDummy=false;
			Result = FindOrCreatePtr(Title, false, ref aDummy);
			return Result;
		}
		public TUIInfo FindOrCreatePtr([In] String Title, ref Boolean IsNew)
		{
			TUIInfo Result = FindOrCreatePtr(Title, true, ref IsNew);
			
			return Result;
		}
		/// <summary>
		/// Dictionary.Add throws on a duplicate key, so two records cannot share one alias.
		/// </summary>
		protected internal void AddUITitle(String aUITitle, TUIInfo aObj)
		{
			m_UITitleHash.Add(aUITitle, aObj);
		}


		protected internal void DeleteUITitle(String aUITitle)
		{
			m_UITitleHash.Remove(aUITitle);
		}

		
		public TUIInfo ItGet(Dictionary<String,Object>.Enumerator It)
		{
			TUIInfo Result = (TUIInfo) this.ItData(It);
			
			return Result;
		}
		
		public void DeleteOldCountStamps(int aCountStamp)
		{
			TUIInfo MI;
			Dictionary<String, Object> Data = (Dictionary<String, Object>)m_DataArray;
			// Keys are copied first because removing from a Dictionary while enumerating it would
			// invalidate the enumerator.
			String[] T1 = new String[Data.Count];
			Data.Keys.CopyTo(T1, 0);
			for (int I = 0; I < T1.Length; I++)
			{
				MI = (TUIInfo)Data[T1[I]];
				if (MI.CountStamp < aCountStamp)
				{
					// Entries are removed straight from the underlying dictionary, so m_Count is
					// lowered here.
					Data.Remove(MI.Title);
					m_Count--;
					// With no alias set, UITitle yields Title, and Remove on a key that is absent
					// has no effect.
					DeleteUITitle(MI.UITitle);
					MI.Free();
				}
			}
		}
		
		[Browsable(false)]
		public int Count
		{
			get
			{
				int Result = m_Count;
				
				return Result;
			}
		}
		public override int Delete(String Key)
		{
			int Result;
			TUIInfo Item;
			Item = FindPtr(Key);
			if (Item != null)
			{
				DeleteUITitle(Item.UITitle);
				// The alias is removed before the record leaves the table; a missing key returns
				// -1 and leaves m_Count unchanged.
				Result = this.Delete(Key, true);
				m_Count--;
			}
			else
			{
				Result = -1;
			}
			return Result;
		}

		public TUIInfosByTitle() : this(0)
		{
		}
}
}
