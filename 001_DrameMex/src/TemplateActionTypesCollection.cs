/*
 * Wraps TemplateActionTypes entities in a BindingList. An attached TemplateActionTypesFactory
 * deletes each item as it is removed, before the item leaves the list. Sorting reorders the inner
 * List in place using a PropertyComparer and raises a Reset.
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
    /// The factory is not serialized; when it is null, as after deserialization or the
    /// parameterless constructor, RemoveItem only removes the item from the list.
    /// </summary>
    [Serializable]
    public class TemplateActionTypesCollection : System.ComponentModel.BindingList<TemplateActionTypes>
    {
        [NonSerialized]
        private TemplateActionTypesFactory _factory;

        public TemplateActionTypesCollection()
        {
        }

        public TemplateActionTypesCollection(TemplateActionTypesFactory pFactory)
        {
            _factory = pFactory;
        }

        public void AddRange(IList pList)
        {
            // Every element is cast and added separately, each raising a notification. A
            // wrong-typed element throws, and the items added before it are kept.
            foreach (TemplateActionTypes item in pList)
            {
                this.Add(item);
            }
        }

        protected override void RemoveItem(int pIndex)
        {
            // The factory delete happens first, so an exception from it leaves the item where it
            // was. Clear runs through ClearItems and bypasses this delete.
            TemplateActionTypes lItem = this.Items[pIndex];
            if (_factory != null)
                _factory.Delete(lItem);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, TemplateActionTypes pTemplateActionTypes)
        {
            base.InsertItem(pIndex, pTemplateActionTypes);
        }
        #region sorting

        /// <summary>
        /// Serialized, whereas the direction and the sort property are not.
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
        /// The list sorts by the passed direction and stores it as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            List<TemplateActionTypes> lItems = this.Items as List<TemplateActionTypes>;
            if (lItems != null)
            {
                PropertyComparer<TemplateActionTypes> lPropertyComparer = new PropertyComparer<TemplateActionTypes>(pProperty, pDirection);
                // Equal keys may not keep their earlier order, because List.Sort is unstable.
                lItems.Sort(lPropertyComparer);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // Reset at -1 makes bound controls reread all items.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Only the flag is cleared; the list stays in its last sorted order and the property
            // stays stored.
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
