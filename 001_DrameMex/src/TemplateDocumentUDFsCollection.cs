/*
 * Bindable list of TemplateDocumentUDFs entities. When created with a TemplateDocumentUDFsFactory,
 * it deletes each item through the factory before removing it from the list. Sorting is in place
 * on the inner List with a PropertyComparer, followed by a full Reset notification.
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
    /// The factory is not serialized; with the parameterless constructor or after deserialization
    /// it is null and RemoveItem only removes the item from the list.
    /// </summary>
    [Serializable]
    public class TemplateDocumentUDFsCollection : System.ComponentModel.BindingList<TemplateDocumentUDFs>
    {
        [NonSerialized]
        private TemplateDocumentUDFsFactory _factory;

        public TemplateDocumentUDFsCollection()
        {
        }

        public TemplateDocumentUDFsCollection(TemplateDocumentUDFsFactory pFactory)
        {
            _factory = pFactory;
        }

        public void AddRange(IList pList)
        {
            // Adds element by element through Add, so each raises its own notification. A
            // non-TemplateDocumentUDFs element throws on the cast, leaving the previously added
            // ones in place.
            foreach (TemplateDocumentUDFs item in pList)
            {
                this.Add(item);
            }
        }

        protected override void RemoveItem(int pIndex)
        {
            // Delete runs before the base removal, so a thrown exception keeps the item in the
            // list. Clear takes the ClearItems path and removes items without deleting them.
            TemplateDocumentUDFs lItem = this.Items[pIndex];
            if (_factory != null)
                _factory.Delete(lItem);
            base.RemoveItem(pIndex);
        }

        protected override void InsertItem(int pIndex, TemplateDocumentUDFs pTemplateDocumentUDFs)
        {
            base.InsertItem(pIndex, pTemplateDocumentUDFs);
        }
        #region sorting

        /// <summary>
        /// This flag is serialized, but the direction and the sort property are not.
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
        /// Sorting uses the pDirection argument and stores it as the current direction.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            List<TemplateDocumentUDFs> lItems = this.Items as List<TemplateDocumentUDFs>;
            if (lItems != null)
            {
                PropertyComparer<TemplateDocumentUDFs> lPropertyComparer = new PropertyComparer<TemplateDocumentUDFs>(pProperty, pDirection);
                // List.Sort is unstable, so elements that compare equal can change places.
                lItems.Sort(lPropertyComparer);
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // The -1 index with Reset asks bound controls to refresh the entire list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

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
