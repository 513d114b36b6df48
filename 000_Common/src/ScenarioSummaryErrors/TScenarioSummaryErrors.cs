using System.Collections;

namespace ScenarioSummaryErrors
{
    /// <summary>
    /// The summary errors of a collection (errors, alerts), with the state of their processing;
    /// ToString changes with the content.
    /// </summary>
    [System.Serializable]
    public partial class TScenarioSummaryErrors : CollectionBase
    {
        public string CollectionName = "";
        public bool DoneProcessing;
        public System.Exception ProblemCause;

        public void Add(ScenarioSummaryError.TScenarioSummaryError Item) { InnerList.Add(Item); }
        public ScenarioSummaryError.TScenarioSummaryError this[int Index] { get { return (ScenarioSummaryError.TScenarioSummaryError)InnerList[Index]; } }

        /// <summary>Most messages first.</summary>
        public void Sort()
        {
            // Sorts a copy, then refills InnerList in the new order.
            ArrayList L = new ArrayList(InnerList);
            // Comparing b to a makes the order descending by TotalMessages.
            Global.StableSort(L, (a, b) => ((ScenarioSummaryError.TScenarioSummaryError)b).TotalMessages.CompareTo(((ScenarioSummaryError.TScenarioSummaryError)a).TotalMessages));
            InnerList.Clear();
            InnerList.AddRange(L);
        }

        public override string ToString()
        {
            int Total = 0;
            foreach (ScenarioSummaryError.TScenarioSummaryError E in InnerList) Total += E.TotalMessages;
            // For example "Errors:2:15:True:False" is the name, item count, total messages, done
            // flag, and whether a problem cause is set.
            return CollectionName + ":" + Count + ":" + Total + ":" + DoneProcessing + ":" + (ProblemCause != null);
        }
    }

    internal static class Global
    {
        /// <summary>Sorts keeping the order of equal items.</summary>
        public static void StableSort(ArrayList L, System.Comparison<object> Cmp)
        {
            object[] A = L.ToArray();
            int[] Order = new int[A.Length];
            for (int i = 0; i < Order.Length; i++) Order[i] = i;
            // Array.Sort is not stable. Breaking ties on the original index keeps equal items in
            // insertion order.
            System.Array.Sort(Order, (x, y) => { int c = Cmp(A[x], A[y]); return c != 0 ? c : x.CompareTo(y); });
            L.Clear();
            foreach (int i in Order) L.Add(A[i]);
        }
    }
}
