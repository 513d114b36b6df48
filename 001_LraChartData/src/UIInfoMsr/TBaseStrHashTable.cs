using System.Collections.Generic;

namespace UIInfoMsr
{
    /// <summary>
    /// A table of objects by string key (GeneralClasses' hash table shape: Insert, TryGetElement,
    /// Delete, iteration with ItBegin / ItNext / ItData). Size is the expected number of entries.
    /// </summary>
    public class TBaseStrHashTable
    {
        protected internal Dictionary<string, object> m_DataArray;

        public TBaseStrHashTable() : this(0)
        {
        }

        public TBaseStrHashTable(int Size)
        {
            m_DataArray = new Dictionary<string, object>(System.Math.Max(Size, 0));
        }

        /// <summary>The object kept under Key, null when none.</summary>
        public object TryGetElement(string Key)
        {
            object Result;
            return m_DataArray.TryGetValue(Key ?? "", out Result) ? Result : null;
        }

        public void Insert(string Key, object Data)
        {
            m_DataArray[Key ?? ""] = Data;
        }

        /// <summary>Removes Key (and frees its object with FreeData); 0 when found, -1 when not.</summary>
        public virtual int Delete(string Key, bool FreeData)
        {
            object Data;
            if (!m_DataArray.TryGetValue(Key ?? "", out Data))
            {
                return -1;
            }
            m_DataArray.Remove(Key ?? "");
            if (FreeData && Data != null)
            {
                Borland.Delphi.TObjectHelper.Free(Data);
            }
            return 0;
        }

        public virtual int Delete(string Key)
        {
            return Delete(Key, true);
        }

        public virtual void Clear()
        {
            m_DataArray.Clear();
        }

        /// <summary>An iterator before the first entry; ItNext moves it on.</summary>
        public Dictionary<string, object>.Enumerator ItBegin()
        {
            return m_DataArray.GetEnumerator();
        }

        public bool ItNext(ref Dictionary<string, object>.Enumerator It)
        {
            return It.MoveNext();
        }

        public object ItData(Dictionary<string, object>.Enumerator It)
        {
            return It.Current.Value;
        }

        public void Free()
        {
            Clear();
        }
    }
}
