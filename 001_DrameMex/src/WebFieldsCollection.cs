/*
 * Bindable list of WebFields entities. Given a WebFieldsFactory, it deletes each removed item
 * through it before the item leaves the list. Sorting runs in place on the inner List with a
 * PropertyComparer and ends with a Reset notification.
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
    /// The factory is not serialized; after deserialization or with the parameterless constructor
    /// it is null and RemoveItem only removes the item from the list.
    /// </summary>
    [Serializable]
    public class WebFieldsCollection : System.ComponentModel.BindingList<WebFields>
    {
        [NonSerialized]
        private WebFieldsFactory _factory;

        public WebFieldsCollection()
        {
        }

        public WebFieldsCollection(WebFieldsFactory pFactory)
        {
            _factory = pFactory;
        }

        public void AddRange(IList pList)
        {
            // Adds each element through Add with its own notification. An element of another type
            // throws on the cast once the earlier elements are already added.
            foreach (WebFields item in pList)
            {
                this.Add(item);
            }
        }

        protected override void RemoveItem(int pIndex)
        {
            // The delete precedes the base removal, so a failing delete keeps the item. Clear
            // never reaches this method and deletes nothing.
            WebFields lItem = this.Items[pIndex];
            if (_factory != null)
                _factory.Delete(lItem);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, WebFields pWebFields)
        {
            base.InsertItem(pIndex, pWebFields);
        }
        #region sorting

        /// <summary>
        /// Serialized, unlike the sort direction and the sort property.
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
        /// Each call sorts by the requested direction and stores it as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            List<WebFields> lItems = this.Items as List<WebFields>;
            if (lItems != null)
            {
                PropertyComparer<WebFields> lPropertyComparer = new PropertyComparer<WebFields>(pProperty, pDirection);
                // The sort is not stable, so equal keys may end up in a different order.
                lItems.Sort(lPropertyComparer);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // Reset at index -1 tells bound controls to reload everything.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Clears the flag without restoring any earlier order.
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
