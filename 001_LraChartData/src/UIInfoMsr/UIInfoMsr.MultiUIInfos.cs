/*
 * Holds an ordered list of TUIInfos tables, one per filter index, and forwards lookups, creation
 * and stamp deletion to the table at the given index. Resizing the list fills new slots with empty
 * tables. EnforceMaxCount bounds the combined entry count of all tables by removing one stamp at a
 * time from every table. SaveToFile and LoadFromFile store the table count in a MultiUIInfos
 * section and each table in its own section named UIInfo plus its index.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using MyIniFiles;
using UIInfoMsr;

namespace UIInfoMsr
{
   using PUIInfo = TUIInfo;

   [TUnitName("UIInfoMsr")]
   public class TMultiUIInfos : IDisposable
   {
      protected internal TObjectList m_List;
      protected internal int m_MaxCount;

      protected internal bool Disposed_;

      protected internal int GetFilterCount()
      {
         int Result;
         Result = m_List.Count;
         return Result;
      }

      /// <summary>
      /// After resizing, slots from the old count up to the new last index get fresh empty tables.
      /// Growing from 2 to 5 creates tables at 2, 3 and 4, while a smaller count creates none.
      /// </summary>
      protected internal void SetFilterCount([In] int Value)
      {
         int FilterInd;
         int tmp1;
         int tmp2;
         tmp1 = m_List.Count;
         Workarounds.Units.Workarounds.SetListCount(m_List, Value);
         {
            tmp2 = m_List.Count - 1;
            FilterInd = tmp1;
            if (FilterInd <= tmp2)
            {
               do
               {
                  m_List[FilterInd] = new TUIInfos();
                  FilterInd = FilterInd + 1;
               }

               while (!(FilterInd == tmp2 + 1));
            }

         }
      }

      protected internal TUIInfos GetUIInfos(int FilterInd)
      {
         TUIInfos Result;
         Result = m_List[FilterInd] as TUIInfos;
         return Result;
      }

      /// <summary>
      /// Sums the entry counts of all tables by reading each table's m_Hash directly; with no
      /// tables the total is 0.
      /// </summary>
      protected internal int GetTotalCount()
      {
         int Result;
         int i;
         int tmp1;
         int tmp2;
         Result = 0;
         {
            tmp1 = FilterCount - 1;
            i = 0;
            if (i <= tmp1)
            {
               tmp2 = tmp1 + 1;
               do
               {
                  Result = Result + this.GetUIInfos(i).m_Hash.Count;
                  i = i + 1;
               }

               while (!(i == tmp2));
            }

         }
         return Result;
      }

      public TMultiUIInfos()
      {
         m_List = new TObjectList();
         m_MaxCount = 1024;
      }

      public virtual void Dispose()
      {
         if (!Disposed_)
         {
            m_List.Free();
            Disposed_ = true;
         }
      }

      public void Free()
      {
         TObjectHelper.Free(this);
      }

      public void ClearAll()
      {
         int tmp1;
         int tmp2;
         {
            tmp1 = FilterCount - 1;
            int FilterInd = 0;
            if (FilterInd <= tmp1)
            {
               tmp2 = tmp1 + 1;
               do
               {
                  this.GetUIInfos(FilterInd).Clear();
                  FilterInd = FilterInd + 1;
               }

               while (!(FilterInd == tmp2));
            }

         }
      }

      public TUIInfo Find(int FilterInd, [In] string MsrTitle)
      {
         TUIInfo Result;
         Result = this.GetUIInfos(FilterInd).Find(MsrTitle);
         return Result;
      }

      public TUIInfo FindOrCreate(int FilterInd, [In] string MsrTitle, ref bool IsNew)
      {
         TUIInfo Result;
         Result = this.GetUIInfos(FilterInd).FindOrCreate(MsrTitle, ref IsNew);
         return Result;
      }

      public TUIInfo FindByUITitle(int FilterInd, string aUITitle)
      {
         TUIInfo Result;
         Result = this.GetUIInfos(FilterInd).FindByUITitle(aUITitle);
         return Result;
      }

      public string ConvertUITitleToMsrTitle(int FilterInd, [In] string aUITitle)
      {
         string Result;
         Result = this.GetUIInfos(FilterInd).ConvertUITitleToMsrTitle(aUITitle);
         return Result;
      }

      public void DeleteOldCountStamps(int FilterInd, int aCountStamp)
      {
         this.GetUIInfos(FilterInd).DeleteOldCountStamps(aCountStamp);
      }

      public void EnforceMaxCount()
      {
         int FilterInd;
         int tmp1;
         int tmp2;
         int tmp3;
         int tmp4;
         int MinCountStamp;
         bool IsMore = false;
         while (GetTotalCount() > MaxCount)
         {
            MinCountStamp = int.MaxValue;
            {
               tmp1 = FilterCount - 1;
               FilterInd = 0;
               if (FilterInd <= tmp1)
               {
                  tmp2 = tmp1 + 1;
                  do
                  {
                     // Only tables holding more than one distinct stamp take part in the choice.
                     // With table A stamps 1,4 and table B stamps 0,0, B is passed over and 1 is
                     // chosen. IsMore is reset by each FindMinCountStamp call, so it always
                     // describes the current table.
                     tmp3 = this.GetUIInfos(FilterInd).FindMinCountStamp(ref IsMore);
                     if (IsMore && tmp3 < MinCountStamp)
                     {
                        MinCountStamp = tmp3;
                     }

                     FilterInd = FilterInd + 1;
                  }
                  while (!(FilterInd == tmp2));
               }

            }
            // When no table has a stamp above its own minimum, nothing can be chosen and the loop
            // ends even if the total is still above MaxCount.
            if (MinCountStamp == int.MaxValue) break;
            {
               tmp3 = FilterCount - 1;
               FilterInd = 0;
               if (FilterInd <= tmp3)
               {
                  tmp4 = tmp3 + 1;
                  do
                  {
                     // The chosen stamp is removed from every table, including tables where it is
                     // the only stamp present.
                     this.GetUIInfos(FilterInd).ClearCountStamp(MinCountStamp);
                     FilterInd = FilterInd + 1;
                  }
                  while (!(FilterInd == tmp4));
               }

            }
         }
      }

      public void SaveToFile(TMyMemIniFile IniFile, int MinCountStamp)
      {
         int tmp1;
         int tmp2;
         IniFile.WriteInteger("MultiUIInfos", "Count", this.FilterCount);
         {
            tmp1 = FilterCount - 1;
            int i = 0;
            if (i <= tmp1)
            {
               tmp2 = tmp1 + 1;
               do
               {
                  // Every table gets the same MinCountStamp, so each section keeps only that
                  // table's entries stamped at or above it.
                  this[i].SaveToFile(IniFile, "UIInfo" + SysUtils.IntToStr(i), MinCountStamp);
                  i = i + 1;
               }

               while (!(i == tmp2));
            }

         }
      }

      public void LoadFromFile(TMyMemIniFile IniFile)
      {
         int tmp1;
         int tmp2;
         // Without the MultiUIInfos section nothing changes. Otherwise FilterCount is set from the
         // stored Count (0 when the key is missing), resizing the list and adding empty tables
         // before each table is loaded.
         if (IniFile.SectionExists("MultiUIInfos"))
         {
            this.FilterCount = IniFile.ReadInteger("MultiUIInfos", "Count", 0);
            {
               tmp1 = FilterCount - 1;
               int i = 0;
               if (i <= tmp1)
               {
                  tmp2 = tmp1 + 1;
                  do
                  {
                     // Loading merges into the existing table at that index rather than replacing
                     // it, since TUIInfos.LoadFromFile updates or creates entries without clearing
                     // the rest.
                     this[i].LoadFromFile(IniFile, "UIInfo" + SysUtils.IntToStr(i));
                     i = i + 1;
                  }

                  while (!(i == tmp2));
               }

            }
         }
      }

      [Browsable(false)]
      public int MaxCount
      {
         get
         {
            int result = m_MaxCount;
            return result;
         }
         set
         {
            m_MaxCount = value;
         }

      }

      [Browsable(false)]
      public int FilterCount
      {
         get
         {
            int result = this.GetFilterCount();
            return result;
         }
         [param: In]
         set
         {
            this.SetFilterCount(value);
         }

      }

      /// <summary>
      /// Read-only access to the table at a filter index. IndexerName exposes this indexer under
      /// the name UIInfos to other .NET languages.
      /// </summary>
      [System.Runtime.CompilerServices.IndexerName("UIInfos")]
      [Browsable(false)]
      public TUIInfos this[int FilterInd]
      {
         get
         {
            TUIInfos result = this.GetUIInfos(FilterInd);
            return result;
         }
      }
   }
   /// <summary>
   /// Hooks called by TUIInfos.FindOrCreate: InitUIInfo for an entry the table has just created and
   /// UpdateUIInfo for one it already held. A TUIInfos holding a rules object calls Free on it when
   /// it is replaced or disposed.
   /// </summary>
   [TUnitName("UIInfoMsr")]
   public abstract class TUIInfosRules
   {
      public abstract void InitUIInfo(TUIInfo PUIInfo);
      public abstract void UpdateUIInfo(TUIInfo PUIInfo);

      public void Free()
      {
         TObjectHelper.Free(this);
      }
   }
}
