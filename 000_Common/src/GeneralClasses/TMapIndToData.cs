using System.Collections.Generic;

namespace GeneralClasses
{
    /// <summary>
    /// A map from int keys to data objects that the subclass makes (CreateDataForInd), keys
    /// (GetInd) and frees (FreeData). Entries keep their insertion order for the It* iteration.
    /// </summary>
    public class TMapIndToData
    {
        private readonly Dictionary<int, object> FData = new Dictionary<int, object>();
        private readonly List<int> FOrder = new List<int>();

        protected internal virtual int GetInd(object Data) { return 0; }
        protected internal virtual object CreateDataForInd(int Ind) { return null; }
        protected internal virtual void FreeData(object Data) { }

        public int Count { get { return FOrder.Count; } }

        /// <summary>The data of Ind; when missing, made and added if bCreate, else null.</summary>
        public object GetData(int Ind, bool bCreate)
        {
            object Data;
            if (FData.TryGetValue(Ind, out Data)) return Data;
            if (!bCreate) return null;
            Data = CreateDataForInd(Ind);
            FData[Ind] = Data;
            FOrder.Add(Ind);
            return Data;
        }

        /// <summary>Adds a new entry for Ind before position It (at the end when It is past the last) and returns its position.</summary>
        public THashTableIter InsertData(THashTableIter It, int Ind)
        {
            Remove(Ind);
            int Pos = System.Math.Max(0, System.Math.Min(It.Index, FOrder.Count));
            FData[Ind] = CreateDataForInd(Ind);
            FOrder.Insert(Pos, Ind);
            return new THashTableIter(Pos);
        }

        public void Remove(int Ind)
        {
            object Data;
            if (!FData.TryGetValue(Ind, out Data)) return;
            FreeData(Data);
            FData.Remove(Ind);
            FOrder.Remove(Ind);
        }

        public THashTableIter ItBegin() { return new THashTableIter(0); }
        public bool ItIsEnd(THashTableIter It) { return It.Index >= FOrder.Count; }
        public THashTableIter ItNext(THashTableIter It) { return new THashTableIter(It.Index + 1); }
        public object ItData(THashTableIter It) { return FData[FOrder[It.Index]]; }
        public int ItInd(THashTableIter It) { return FOrder[It.Index]; }

        public void Clear()
        {
            foreach (int Ind in FOrder) FreeData(FData[Ind]);
            FData.Clear();
            FOrder.Clear();
        }

        public void Free()
        {
            Clear();
        }
    }
}
