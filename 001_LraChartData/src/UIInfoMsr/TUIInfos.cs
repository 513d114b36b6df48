/*
 * Keeps a table of TUIInfo entries keyed by measurement title, each with a CountStamp, plus an
 * optional TUIInfosRules object that FindOrCreate calls on new or found entries. EnforceMaxCount
 * keeps the size down by dropping whole groups of entries that share the lowest stamp. SaveToFile
 * writes entries at or above a stamp to an INI section as numbered keys. LoadFromFile reads them
 * back through FindOrCreate, so the rules run before stored values overwrite fields.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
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
   public class TUIInfos : IDisposable
   {
      protected internal TUIInfosByTitle m_Hash;
      protected internal int m_MaxCount;
      protected internal TUIInfosRules m_UIInfosRules;

      protected internal bool Disposed_;

      /// <summary>
      /// Returns the smallest CountStamp present, or int.MaxValue when the table is empty. IsMore
      /// is set when any stamp larger than the minimum is present, wherever it occurs; with stamps
      /// 5,3,7 or 3,5,7 it is true, with 3,3 false.
      /// </summary>
      protected internal int FindMinCountStamp(ref bool IsMore)
      {
         int Result;
         IsMore = false;
         var x = m_Hash.ItBegin();
         Result = int.MaxValue;
         while (m_Hash.ItNext(ref x))
         {
            TUIInfo d = m_Hash.ItGet(x);
            if (d.CountStamp < Result)
            {
               // A new minimum means the previous minimum was larger, except on the first entry,
               // where Result still holds its int.MaxValue start value.
               IsMore = Result != int.MaxValue;
               Result = d.CountStamp;
            }
            else if (d.CountStamp > Result)
            {
               IsMore = true;
            }
         }
         return Result;
      }

      protected internal void ClearCountStamp(int Stamp)
      {
         // Keys are gathered during the walk and deleted afterwards, so the table is not changed
         // while its iterator is in use.
         List<string> ToDelete = new List<string>();
         var x = m_Hash.ItBegin();
         while (m_Hash.ItNext(ref x))
         {
            TUIInfo d = m_Hash.ItGet(x);
            if (d.CountStamp == Stamp)
            {
               ToDelete.Add(x.Current.Key);
            }
         }
         foreach (string key in ToDelete)
         {
            m_Hash.Delete(key);
         }
         TObjectHelper.Free(ToDelete);
      }

      protected internal void SetUIInfosRules(TUIInfosRules Value)
      {
         // The instance owns its rules object: Free is called on a replaced one, but assigning the
         // same object again leaves it alone.
         if (!Equals(Value, m_UIInfosRules)) m_UIInfosRules?.Free();
         m_UIInfosRules = Value;
      }

      public TUIInfos()
      {
         // Both the table's initial size and the default MaxCount are 1024. MaxCount is only a
         // target checked by EnforceMaxCount, not a limit on inserts.
         m_Hash = new TUIInfosByTitle(1024);
         m_MaxCount = 1024;
         m_UIInfosRules = null;
      }

      public virtual void Dispose()
      {
         if (!Disposed_)
         {
            m_Hash.Free();
            m_UIInfosRules?.Free();
            Disposed_ = true;
         }
      }

      public void Free()
      {
         TObjectHelper.Free(this);
      }

      public void Clear()
      {
         m_Hash.Clear();
      }

      public TUIInfo Find([In] string MsrTitle)
      {
         var result = m_Hash.FindPtr(MsrTitle);
         return result;
      }

      public TUIInfo FindOrCreate([In] string MsrTitle, ref bool IsNew)
      {
         var result = m_Hash.FindOrCreatePtr(MsrTitle, ref IsNew);
         // Without rules the entry comes back exactly as the table holds it. IsNew picks which of
         // the two hooks runs.
         if (m_UIInfosRules != null)
         {
            if (IsNew) m_UIInfosRules.InitUIInfo(result);
            else m_UIInfosRules.UpdateUIInfo(result);
         }
         return result;
      }

      public TUIInfo FindByUITitle(string aUITitle)
      {
         var result = m_Hash.FindByUITitle(aUITitle);
         return result;
      }

      public void DeleteOldCountStamps(int aCountStamp)
      {
         m_Hash.DeleteOldCountStamps(aCountStamp);
      }

      public string ConvertUITitleToMsrTitle([In] string aUITitle)
      {
         string Result;
         TUIInfo Info = this.FindByUITitle(aUITitle);
         // The argument is first taken as a UI title. If no entry has it, it is tried as a
         // measurement title, and the empty string is returned when neither matches.
         if (Info == null)
         {
            Info = this.Find(aUITitle);
            if (Info != null) Result = Info.Title;
            else Result = "";
         }
         else
         {
            Result = Info.Title;
         }
         return Result;
      }

      public void EnforceMaxCount()
      {
         bool IsMore = false;
         int MinCountStamp;
         // Each pass removes every entry with the lowest stamp; with MaxCount 2 and stamps
         // 1,1,2,3, one pass deletes both 1s and stops at count 2. When all remaining entries
         // share one stamp, IsMore is false and the loop ends even if the count is still above
         // MaxCount.
         while (m_Hash.Count > MaxCount)
         {
            MinCountStamp = FindMinCountStamp(ref IsMore);
            if (IsMore) ClearCountStamp(MinCountStamp);
            else break;
         }
      }

      public void SaveToFile(TMyMemIniFile IniFile, string SectionName, int MinCountStamp)
      {
         IniFile.EraseSection(SectionName);
         TStringList Strs;
         Strs = new TStringList();
         try
         {
            IniFile.ReadSection(SectionName, Strs);
            Strs.BeginUpdate();
            var x = m_Hash.ItBegin();
            // i counts only saved entries, so keys stay numbered 0,1,2,... without gaps even when
            // older entries are skipped. LoadFromFile relies on this because it stops at the first
            // missing Title.
            int i = 0;
            while (m_Hash.ItNext(ref x))
            {
               TUIInfo p = m_Hash.ItGet(x);
               string SI;
               if (p.CountStamp >= MinCountStamp)
               {
                  // Each line has the form name+index=value, such as Title0=... or Color0=...; the
                  // list then replaces the section's contents.
                  SI = SysUtils.IntToStr(i) + "=";
                  Strs.Add("Title" + SI + p.Title);
                  Strs.Add("Color" + SI + SysUtils.IntToStr((int)p.Color));
                  Strs.Add("Active" + SI + SysUtils.BoolToStr(p.Active, false));
                  Strs.Add("Scale" + SI + p.Scale);
                  Strs.Add("ScaleState" + SI + UIInfoMsr.Units.UIInfoMsr.ScaleStateToStr[(int)(byte)p.ScaleStat]);
                  Strs.Add("UITitle" + SI + p.GetRealUITitle());
                  i++;
               }
            }
            Strs.EndUpdate();
            IniFile.WriteSection(SectionName, Strs);
         }
         finally
         {
            Strs.Free();
         }
      }

      public void LoadFromFile(TMyMemIniFile IniFile, string SectionName)
      {
         TUIInfo p;
         string SI, S;
         int i;
         bool IsNew = false;

         // Reading stops at the first index whose Title is absent or empty. Missing fields fall
         // back to Color 0, Active true, Scale 1 and an empty UITitle. Matching entries are
         // updated in place, and entries not in the section are kept.
         i = 0;
         while (true)
         {
            SI = SysUtils.IntToStr(i);
            S = "Title" + SI;
            S = IniFile.ReadString(SectionName, S, "");
            if (S == "") break;
            p = FindOrCreate(S, ref IsNew);
            S = "Color" + SI;
            p.Color = (TColor)IniFile.ReadInteger(SectionName, S, 0);
            S = "Active" + SI;
            p.Active = IniFile.ReadBool(SectionName, S, true);
            S = "Scale" + SI;
            p.Scale = IniFile.ReadFloat(SectionName, S, 1);
            S = "ScaleState" + SI;
            p.ScaleStat = UIInfoMsr.Units.UIInfoMsr.ScaleStateFromStr(IniFile.ReadString(SectionName, S, ""));
            S = "UITitle" + SI;
            p.UITitle = IniFile.ReadString(SectionName, S, "");
            i = i + 1;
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
      public TUIInfosRules UIInfosRules
      {
         get
         {
            TUIInfosRules result = m_UIInfosRules;
            return result;
         }
         set
         {
            this.SetUIInfosRules(value);
         }

      }
   }
}
