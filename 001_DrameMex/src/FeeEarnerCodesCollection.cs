/*
 * Wraps FeeEarnerCodes items in a BindingList that bound controls can sort. A collection created
 * with a factory deletes each record through it when one item is removed, and only then does the
 * item leave the list. Sorting rearranges the inner list by property and direction and raises
 * Reset so every bound view refreshes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Bindable list of fee earner codes. Removing an item also deletes its record through the
    /// factory, when one is set.
    /// </summary>
    [Serializable]
    public class FeeEarnerCodesCollection : BindingList<FeeEarnerCodes>
    {
        #region " Declarations "
        /// <summary>
        /// Skipped by serialization, so a deserialized collection removes items without deleting
        /// their records.
        /// </summary>
        [NonSerialized]
        private FeeEarnerCodesFactory _factory;
        private bool _isSorted = false;
        [NonSerialized]
        private ListSortDirection _currentDirection = ListSortDirection.Ascending;
        [NonSerialized]
        private PropertyDescriptor _currentSortProp = null;
        #endregion

        #region " Ctor "
        public FeeEarnerCodesCollection()
        {
        }
        public FeeEarnerCodesCollection(FeeEarnerCodesFactory pFactory)
        {
            _factory = pFactory;
        }
        #endregion

        #region " Public members "
        public void AddRange(System.Collections.IList pList)
        {
            // An element of the wrong type causes a cast exception, and the elements before it
            // stay added.
            foreach (FeeEarnerCodes v in pList)
                Add(v);
        }
        #endregion

        #region " Overridden members "
        protected override void RemoveItem(int pIndex)
        {
            // Deleting first means an exception keeps the item in the list. Clearing the list
            // bypasses this method and deletes no records.
            FeeEarnerCodes voFeeEarnerCodes = Items[pIndex];
            if (_factory != null)
                _factory.Delete(voFeeEarnerCodes);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, FeeEarnerCodes pFeeEarnerCodes)
        {
            base.InsertItem(pIndex, pFeeEarnerCodes);
        }
        #endregion

        #region " Sorting members "
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        /// <summary>
        /// Sorts by pDirection and stores it as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            // Only a List store is sorted; any other store keeps its order and its sorted flag,
            // but the sort property is still saved.
            List<FeeEarnerCodes> voList = Items as List<FeeEarnerCodes>;
            if (voList != null)
            {
                PropertyComparer<FeeEarnerCodes> voPropertyComparer
                    = new PropertyComparer<FeeEarnerCodes>(pProperty,
                        pDirection);
                voList.Sort(voPropertyComparer);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // The items are not put back in any earlier order; only the flag is reset.
            _isSorted = false;
        }

        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _currentSortProp; }
        }

        protected override ListSortDirection SortDirectionCore
        {
            get { return _currentDirection; }
        }
        #endregion
    }
}
