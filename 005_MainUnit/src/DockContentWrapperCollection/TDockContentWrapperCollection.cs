/*
 * A typed list of dock-content wrappers built on CollectionBase. Each member forwards to
 * InnerList, and the indexer casts stored items back to the wrapper type. Because InnerList is
 * used directly, CollectionBase's OnInsert, OnRemove and OnValidate hooks are not raised.
 */
namespace DockContentWrapperCollection
{
    #region Interface

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using Borland.Delphi;
    using Borland.Delphi.Units;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using DockContentWrapper;
    using cxGrid;
    #endregion Interface

    #region Implementation

    /// <summary>
    /// Implementation of Pascal unit DockContentWrapperCollection in file DockContentWrapperCollection.pas.
    /// </summary>
    [TUnitName("DockContentWrapperCollection")]
    public partial class TDockContentWrapperCollection : global::System.Collections.CollectionBase
    {
        public TDockContentWrapperCollection()
        {
        }

        [Browsable(false)]
        public TDockContentWrapper this[int index]
        {
            // The as-cast gives null, not an exception, if a slot holds some other type. An index
            // outside 0..Count-1 still throws from the underlying ArrayList.
            get => InnerList[index] as TDockContentWrapper;
            [param: In]
            set => InnerList[index] = value;
        }

        public void Add(TDockContentWrapper dcwObj)
        {
            // There is no duplicate check, so the same wrapper can be added twice.
            InnerList.Add(dcwObj);
        }

        public void Remove(TDockContentWrapper dcwObj)
        {
            // Removes only the first matching occurrence. A wrapper that is not in the list is
            // ignored.
            InnerList.Remove(dcwObj);
        }

        public int IndexOf(TDockContentWrapper value)
        {
            // Gives -1 when the wrapper is not in the list.
            int result = InnerList.IndexOf(value);
            return result;
        }

        public bool Contains(TDockContentWrapper item)
        {
            bool result = InnerList.Contains(item);
            return result;
        }
    }
    #endregion Implementation
}
