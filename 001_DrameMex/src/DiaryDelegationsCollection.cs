/*
 * Keeps DiaryDelegations entities in a bindable list. If a DiaryDelegationsFactory is supplied,
 * removing an item first deletes it through that factory. Sorting reorders the inner List in place
 * with a PropertyComparer, then raises a Reset so bound views reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using NHibernate;
using NHibernate.Criterion;

namespace DrameMex
{
    /// <summary>
    /// The factory is not serialized; when created without one or deserialized, it is null and
    /// RemoveItem only removes the item from the list.
    /// </summary>
    [Serializable]
    public class DiaryDelegationsCollection : System.ComponentModel.BindingList<DiaryDelegations>
    {
        [NonSerialized]
        private DiaryDelegationsFactory _factory;

        public DiaryDelegationsCollection()
        {
        }

        public DiaryDelegationsCollection(DiaryDelegationsFactory pFactory)
        {
            _factory = pFactory;
        }

        public void AddRange(IList pList)
        {
            // Adds through Add one element at a time, each with its own notification. A
            // non-DiaryDelegations element throws on the cast, leaving the earlier ones in the
            // list.
            foreach (DiaryDelegations item in pList)
            {
                this.Add(item);
            }
        }

        protected override void RemoveItem(int pIndex)
        {
            // Deleting comes first, so a failing delete leaves the item in the list. Clear does
            // not pass through here, so it deletes nothing.
            DiaryDelegations lItem = this.Items[pIndex];
            if (_factory != null)
                _factory.Delete(lItem);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, DiaryDelegations pDiaryDelegations)
        {
            base.InsertItem(pIndex, pDiaryDelegations);
        }
        #region sorting

        /// <summary>
        /// Serialized, unlike the direction and the property beside it.
        /// </summary>
        private bool _isSorted = false;

        [NonSerialized]
        private ListSortDirection _currentDirection = ListSortDirection.Ascending;
        [NonSerialized]
        private PropertyDescriptor _currentSortProp = null;

        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }

        /// <summary>
        /// Sorts by the requested direction and stores it as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            // Both constructors leave Items as the List that BindingList creates. If the cast
            // failed, nothing would be sorted, yet the property would still be stored and Reset
            // raised.
            List<DiaryDelegations> lItems = this.Items as List<DiaryDelegations>;
            if (lItems != null)
            {
                PropertyComparer<DiaryDelegations> lPropertyComparer = new PropertyComparer<DiaryDelegations>(pProperty, pDirection);
                // The sort is not stable: items with equal keys can swap places.
                lItems.Sort(lPropertyComparer);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Resets the flag only; the items keep their sorted order.
        /// </summary>
        protected override void RemoveSortCore()
        {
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
