/*
 * Holds CasePlanCodes entities for data binding. When built with a CasePlanCodesFactory, it
 * deletes each removed item through that factory before dropping it from the list. Sorting happens
 * in place on the inner List with a PropertyComparer and is announced as a full Reset.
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
    /// The factory is not serialized; created without one or deserialized, it is null and
    /// RemoveItem only removes the item from the list.
    /// </summary>
    [Serializable]
    public class CasePlanCodesCollection : System.ComponentModel.BindingList<CasePlanCodes>
    {
        [NonSerialized]
        private CasePlanCodesFactory _factory;

        public CasePlanCodesCollection()
        {
        }

        public CasePlanCodesCollection(CasePlanCodesFactory pFactory)
        {
            _factory = pFactory;
        }

        public void AddRange(IList pList)
        {
            // Each element is cast and passed to Add, so each one raises its own change
            // notification. An element of another type throws on the cast, and the elements before
            // it stay added.
            foreach (CasePlanCodes item in pList)
            {
                this.Add(item);
            }
        }

        protected override void RemoveItem(int pIndex)
        {
            // The delete runs before the base removal, so if it throws, the item stays in the
            // list. Clear goes through ClearItems rather than this method and deletes nothing.
            CasePlanCodes lItem = this.Items[pIndex];
            if (_factory != null)
                _factory.Delete(lItem);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, CasePlanCodes pCasePlanCodes)
        {
            base.InsertItem(pIndex, pCasePlanCodes);
        }
        #region sorting

        /// <summary>
        /// Unlike the direction and the sort property, this flag is serialized.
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
        /// The requested direction is used and stored as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            List<CasePlanCodes> lItems = this.Items as List<CasePlanCodes>;
            if (lItems != null)
            {
                PropertyComparer<CasePlanCodes> lPropertyComparer = new PropertyComparer<CasePlanCodes>(pProperty, pDirection);
                // List.Sort is not stable, so items with equal keys may change their relative
                // order.
                lItems.Sort(lPropertyComparer);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // A Reset with index -1 tells bound controls to reread the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Only clears the flag; the current order and the stored sort property stay as they are.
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
