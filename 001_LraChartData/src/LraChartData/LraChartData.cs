using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

using Borland.Vcl;
using Borland.Delphi;
using Analysis.Services;
using GeneralClasses;
using Microsoft.Win32;

namespace LraChartData
{
	[TUnitNameAttribute("LraChartData")]
	public partial class TBreakdownTree : IDisposable
	{
		// contains a tree of component per point of the breakdown graph
		// for example
		//(Test) --audio
		//        |--(0--12.27) --audio
		//        |             |--(FirstPlay) --audio
		//        |             |            |--(Staccato) --audio
		//        |             |            |--(Staccato) --video
		//        |             |            |--(Legato)
		//        |             |            |--(based0) --audio
		//        |             |            |--(based0) --video
		//        |             |--(FirstPlay) --audio
		//        |             |            |--(Staccato) --audio
		//        |             |            |--(Staccato) --video
		//        |             |            |--(Legato)
		//        |             |            |--(based0) --audio
		//        |             |            |--(based0) --video
		//********************************************
		//                         Page1
		//********************************************
		//        |--(0--12.26) --audio
		//        |             |--(FirstPlay) --audio
		//        |             |            |--(Staccato) --audio
		//        |             |            |--(Staccato) --video
		//        |             |            |--(Legato)
		//        |             |            |--(based0) --audio
		//        |             |            |--(based0) --video
		//        |             |--(FirstPlay) --audio
		//        |                          |--(Staccato) --audio
		//        |                          |--(Staccato) --video
		//        |                          |--(Legato)
		//        |                          |--(based0) --audio
		//        |                          |--(based0) --video
		//		    |--(0--12.25) --audio
		//        |             |--(FirstPlay) --audio
		//        |             |            |--(Staccato) --audio
		//        |             |            |--(Staccato) --video
		//        |             |            |--(Legato)
		//        |             |            |--(based0) --audio
		//        |             |            |--(based0) --video
		//        |             |--(FirstPlay) --audio
		//        |                          |--(Staccato) --audio
		//        |                          |--(Staccato) --video
		//        |                          |--(Legato)
		//        |                          |--(based0) --audio
		//        |                          |--(based0) --video
		// *******************************************
		//                          Page0
		// *******************************************
		//     (TimesDisplayed) --Times Displayed
		//                      (0--12.27)
		//                      (0--12.26)
		//                      (0--12.25)
		//---- Description (in the example above) -----
		//    Values for the axis that are called Items
		//      Test
		//      0--12.27
		//      0--12.26
		//      0--12.25
		//    Values for the callButton type
		//       FirstPlay
		//       Based0
		//       Staccato
		//       Legato
		//	  0--12.27 and 0--12.26 will form pages that would
		//	  present the same items
		//    Unless Page0 that isn't a page for item0 in the
		//    first vertical axis, but the values that are displayed
		//    in most upright coordinate.
		//    Page0 is special because it contains only root item
		//    Test and TimesDisplayed which is its son.
		//    TimesDisplayed is on the same horizontal axis as Test
		// because there are no items on the second vertical axis
		// when the value is presented
		// as TimesDisplayed
		public TBreakdownTree()
		{
			// The root has no parent and uses -2 as its marker value. It is registered in
			// FByPathID under its own PathID so a path-ID lookup can reach it.
			FRoot = new TBreakdownComponent(null, -2, "", "", "");
			FRoot.m_BDTree = this;
			FPages = new TList();
			FByPathID = new TPathIdToBreakdownComponent();
			FByPathID[FRoot.PathID] = FRoot;
		}
		/// <summary>
		/// The map and the page list are freed before the root, because both hold references into
		/// the tree that the root owns.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FByPathID.Free();
				FPages.Free();
				FRoot.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The path map is cleared and the root registered again before the copy, so entries from
		/// the old tree are gone. FRoot.Assign then refills the map from Other. The page list is
		/// rebuilt from the copied nodes afterwards, because the old pages point into the replaced
		/// tree.
		/// </summary>
		public void Assign(TBreakdownTree Other)
		{
			
			FByPathID.Clear();
			FByPathID[FRoot.PathID] = FRoot;
			FRoot.Assign(Other.FRoot);
			FPages.Clear();
			RetrievePagesForItem(FRoot);
		}
		
		[Browsable(false)]
		public TBreakdownComponent Root
		{
			get
			{
				TBreakdownComponent Result = FRoot;
				
				return Result;
			}
		}

		internal TBreakdownComponent GetPage(int Index)
		{
			TBreakdownComponent Result;
			Result = FPages.get_Items(Index) as TBreakdownComponent;
			return Result;
		}

		public int PagesCount()
		{
			int Result = FPages.Count;
			
			return Result;
		}
		[IndexerName("Pages")]
		[Browsable(false)]
		public TBreakdownComponent this[int Index]
		{
			get
			{
				TBreakdownComponent Result = GetPage(Index);
				
				return Result;
			}
		}
		/// <summary>
		/// Walks the tree depth first, parent before sons, so pages are listed in tree order. A
		/// node is a page when its type string is exactly "Page".
		/// </summary>
		internal void RetrievePagesForItem(TBreakdownComponent Item)
		{
			if (String.Compare(Item.Get_Type, "Page") == 0)
			{
				FPages.Add(Item);
			}
			for (var I = 0; I <= Item.NumOfSons - 1; I++)
				RetrievePagesForItem(Item[I]);
		}
		internal TList FPages;
		internal TPathIdToBreakdownComponent FByPathID;
		protected internal bool Disposed_;
		
		public void Free()
		{
			this.Dispose();
		}

		
	}
	//**********************************************
	// class TPathIdToBreakdownComponent
	//**********************************************
	[TUnitNameAttribute("LraChartData")]
	public class TPathIdToBreakdownComponent : TMapIndToData
	{
		internal TBreakdownComponent GetBDComp(int Id)
		{
			TBreakdownComponent Result;
			// A read passes false so an unknown Id returns null instead of adding an empty record.
			TPathIdToBreakdownComponentRec Rec = this.GetData(Id, false) as TPathIdToBreakdownComponentRec;
			if (Rec != null)
			{
				Result = Rec.Item;
			}
			else
			{
				Result = null;
			}
			
			return Result;
		}
		internal void SetBDComp(int Id, TBreakdownComponent BDComp)
		{
			// A write passes true, which creates the record for the Id when it is missing, so
			// assigning through the indexer always succeeds.
			TPathIdToBreakdownComponentRec Rec = this.GetData(Id, true) as TPathIdToBreakdownComponentRec;
			Rec.Item = BDComp;
		}
		protected internal override int GetInd(Object Data)
		{
			TPathIdToBreakdownComponentRec Rec = Data as TPathIdToBreakdownComponentRec;
			int Result = Rec.Id;
			
			return Result;
		}

		protected internal override Object CreateDataForInd(int Ind)
		{
			Object Result;
			TPathIdToBreakdownComponentRec Rec = new TPathIdToBreakdownComponentRec();
			Rec.Id = Ind;
			Result = Rec;
			return Result;
		}
		/// <summary>
		/// Does nothing on purpose. Records only point at tree components, and those are freed
		/// through the tree's root, not through this map.
		/// </summary>
		protected internal override void FreeData(Object Data)
		{
		}


		/// <summary>
		/// Inserts the Id at the position given by the iterator and stores the component in the new
		/// record.
		/// </summary>
		public THashTableIter Insert(THashTableIter It, int Id, TBreakdownComponent Item)
		{
			THashTableIter Result = this.InsertData(It, Id);
			(this.ItData(Result) as TPathIdToBreakdownComponentRec).Item = Item;
			
			return Result;
		}
		public int ItId(THashTableIter It)
		{
			int Result = (this.ItData(It) as TPathIdToBreakdownComponentRec).Id;
			
			return Result;
		}
		public TBreakdownComponent ItItem(THashTableIter It)
		{
			TBreakdownComponent Result = (this.ItData(It) as TPathIdToBreakdownComponentRec).Item;
			
			return Result;
		}
		
		[IndexerName("BDComp")]
		[Browsable(false)]
		public TBreakdownComponent this[int Id]
		{
			get
			{
				TBreakdownComponent Result = GetBDComp(Id);
				
				return Result;
			}
			set
			{
				this.SetBDComp(Id, value);
			}
		}
}
//**********************************************
// class TPathIdToBreakdownComponentRec
//**********************************************
	[TUnitNameAttribute("LraChartData")]
	public class TPathIdToBreakdownComponentRec
	{
		public int Id;
		public TBreakdownComponent Item;
	
		public void Free()
		{
			TObjectHelper.Free(this);
		}
}
}
