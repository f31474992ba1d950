/*
 * Exposes SecurityLog entities as a bindable list. With a SecurityLogFactory attached, each item
 * removed from the list is first deleted through it. Sorting reorders the inner List with a
 * PropertyComparer and then signals a full Reset.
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
    /// The factory is not serialized; if absent, as after deserialization or with the parameterless
    /// constructor, RemoveItem only removes the item from the list.
    /// </summary>
    [Serializable]
    public class SecurityLogCollection : System.ComponentModel.BindingList<SecurityLog>
    {
        [NonSerialized]
        private SecurityLogFactory _factory;

        public SecurityLogCollection()
        {
        }

        public SecurityLogCollection(SecurityLogFactory pFactory)
        {
            _factory = pFactory;
        }

        public void AddRange(IList pList)
        {
            // Goes through Add, so each element raises a separate change notification. An element
            // that is not a SecurityLog throws on the cast after the earlier ones are already
            // added.
            foreach (SecurityLog item in pList)
            {
                this.Add(item);
            }
        }

        protected override void RemoveItem(int pIndex)
        {
            // Deletion precedes the base removal, so an exception from Delete keeps the item in
            // the list. Clear uses ClearItems and never reaches this method.
            SecurityLog lItem = this.Items[pIndex];
            if (_factory != null)
                _factory.Delete(lItem);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, SecurityLog pSecurityLog)
        {
            base.InsertItem(pIndex, pSecurityLog);
        }
        #region sorting

        /// <summary>
        /// This flag is serialized, while the direction and the sort property are not.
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
        /// pDirection drives the sort and is stored as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            List<SecurityLog> lItems = this.Items as List<SecurityLog>;
            if (lItems != null)
            {
                PropertyComparer<SecurityLog> lPropertyComparer = new PropertyComparer<SecurityLog>(pProperty, pDirection);
                // List.Sort is unstable, so entries with equal values may reorder.
                lItems.Sort(lPropertyComparer);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // Index -1 with Reset makes bound controls reload every row.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // The order produced by the last sort remains; only the flag changes.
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
