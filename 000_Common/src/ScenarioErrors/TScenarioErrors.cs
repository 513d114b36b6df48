using System.Collections;

namespace ScenarioErrors
{
    /// <summary>A list of scenario error messages.</summary>
    [System.Serializable]
    public partial class TScenarioErrors : CollectionBase
    {
        public void Add(ScenarioError.TScenarioError Item) { InnerList.Add(Item); }
        /// <summary>
        /// The indexer casts, so an item of another type would throw on read.
        /// </summary>
        public ScenarioError.TScenarioError this[int Index] { get { return (ScenarioError.TScenarioError)InnerList[Index]; } }
        /// <summary>
        /// Gives the item count, for example "TScenarioErrors:3".
        /// </summary>
        public override string ToString() { return "TScenarioErrors:" + Count; }
    }
}
