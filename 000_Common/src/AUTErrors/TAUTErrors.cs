using System.Collections;

namespace AUTErrors
{
    /// <summary>A list of errors of the application under test.</summary>
    [System.Serializable]
    public partial class TAUTErrors : CollectionBase
    {
        public void Add(AUTError.TAUTError Item) { InnerList.Add(Item); }
        public AUTError.TAUTError this[int Index] { get { return (AUTError.TAUTError)InnerList[Index]; } }

        /// <summary>The errors of FirstTransaction first (each group keeps its order).</summary>
        public void Sort(string FirstTransaction)
        {
            ArrayList First = new ArrayList(), Rest = new ArrayList();
            foreach (AUTError.TAUTError E in InnerList)
                (string.Equals(E.Transaction, FirstTransaction, System.StringComparison.OrdinalIgnoreCase) ? First : Rest).Add(E);
            InnerList.Clear();
            InnerList.AddRange(First);
            InnerList.AddRange(Rest);
        }

        public override string ToString() { return "TAUTErrors:" + Count; }
    }
}
