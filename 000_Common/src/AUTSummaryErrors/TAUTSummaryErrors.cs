/*
 * Keeps one summary per error code, plus whether processing finished and the exception that
 * stopped it. Sort puts the summaries with the most messages first, and ToString packs the count,
 * the message total and both flags into one string.
 */
using System.Collections;

namespace AUTSummaryErrors
{
    /// <summary>The summary errors of the application under test, with the state of their processing; ToString changes with the content.</summary>
    [System.Serializable]
    public partial class TAUTSummaryErrors : CollectionBase
    {
        public bool DoneProcessing;
        public System.Exception ProblemCause;

        public void Add(AUTSummaryError.TAUTSummaryError Item) { InnerList.Add(Item); }
        /// <summary>
        /// Each item is cast as it is added, so a non-summary item throws InvalidCastException
        /// after the items before it are already in the list.
        /// </summary>
        public void AddRange(IEnumerable Items) { foreach (object O in Items) InnerList.Add((AUTSummaryError.TAUTSummaryError)O); }
        public AUTSummaryError.TAUTSummaryError this[int Index] { get { return (AUTSummaryError.TAUTSummaryError)InnerList[Index]; } }

        /// <summary>Most messages first (equal ones keep their order).</summary>
        public void Sort()
        {
            // Array.Sort is not stable, so the code sorts item indexes and breaks ties by index.
            // For example, counts 5, 9, 5 at indexes 0, 1, 2 give the order 1, 0, 2.
            object[] A = InnerList.ToArray();
            int[] Order = new int[A.Length];
            for (int i = 0; i < Order.Length; i++) Order[i] = i;
            System.Array.Sort(Order, (x, y) =>
            {
                // Comparing y to x, rather than x to y, gives descending order.
                int c = ((AUTSummaryError.TAUTSummaryError)A[y]).TotalMessages.CompareTo(((AUTSummaryError.TAUTSummaryError)A[x]).TotalMessages);
                return c != 0 ? c : x.CompareTo(y);
            });
            InnerList.Clear();
            foreach (int i in Order) InnerList.Add(A[i]);
        }

        public override string ToString()
        {
            int Total = 0;
            foreach (AUTSummaryError.TAUTSummaryError E in InnerList) Total += E.TotalMessages;
            // For example, two summaries with 3 and 4 messages, done, with no problem give
            // "AUT:2:7:True:False".
            return "AUT:" + Count + ":" + Total + ":" + DoneProcessing + ":" + (ProblemCause != null);
        }
    }
}
