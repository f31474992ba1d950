using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// This class represents of a collection of Departments.
    /// This class provides sorting.
    /// </summary>
    [Serializable]
    public class DepartmentsCollection : BindingList<Departments>
    {
        /// \Persistence: CRUD operations factory.
        [NonSerialized]
        private DepartmentsFactory _factory;

        /// \Sorting: Defines whether this list is sorted. 
        private bool _isSorted = false;
        
        /// \Sorting: Defined the current sorting direction.
        [NonSerialized]
        private ListSortDirection _currentDirection = ListSortDirection.Ascending;

        /// \Sorting: Defines the current sorting property
        [NonSerialized]
        private PropertyDescriptor _currentSortProp = null;

        #region Section: Constructors
        /// <summary>
        /// Creates an empty collection.
        /// </summary>
        public DepartmentsCollection()
        { }

        /// <summary>
        /// Creates a collection bound to the factory used for delete operations.
        /// </summary>
        /// <param name="pFactory">Factory instance</param>
        public DepartmentsCollection(DepartmentsFactory pFactory)
        {
            _factory = pFactory;
        }

        /// <summary>
        /// This function adds a list of Departments into our current Collection.
        /// </summary>
        public void AddRange(System.Collections.IList pList)
        {
            foreach (Departments tmpDepartments in pList)
            {
                this.Add(tmpDepartments);
            }
        }
        #endregion

        #region Section: Redefining Base Functions
        /// <summary>
        /// Redefines the remove operation.
        /// </summary>
        protected override void RemoveItem(int pIndex)
        {
            // The row is deleted in the database before the item leaves the list. If the delete
            // throws, the item stays in the list. The factory is set only by the factory
            // constructor and is not serialized; without it the item only leaves the list.
            Departments tmpDepartments = this.Items[pIndex];
            if (_factory != null)
                _factory.Delete(tmpDepartments);
            base.RemoveItem(pIndex);
        }

        /// <summary>
        /// Redefines the insert operation.
        /// </summary>
        protected override void InsertItem(int pIndex, Departments pDepartments)
        {
            base.InsertItem(pIndex, pDepartments);
        }

        #endregion

        #region Section: Sorting Support

        /// <summary>
        /// This property defines if the collection supports specifics sorting.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// This property defines if the collection is currently sorted.
        /// </summary>
        protected override bool IsSortedCore
        {
            get
            {
                return _isSorted;
            }
        }

        /// <summary>
        /// This function applies the specific sorting function.
        /// </summary>
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            // The in-place sort needs the backing store to be a List. Otherwise the items stay in
            // their order, but the sort property is still recorded and a reset is still raised.
            List<Departments> tmpCurrentList = this.Items as List<Departments>;
            if (tmpCurrentList != null)
            {
                // The requested direction is used and stored, so SortDirection matches the order.
                PropertyComparer<Departments> tmpPC = new PropertyComparer<Departments>(pProperty, pDirection);
                tmpCurrentList.Sort(tmpPC);
                _currentDirection = pDirection;
                _isSorted = true;
            }

            _currentSortProp = pProperty;
            // A Reset notification makes bound controls reread the whole list after reordering.
            this.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// This function removes the current sorting.
        /// </summary>
        protected override void RemoveSortCore()
        {
            // This only clears the flag. The current order and the stored direction are kept.
            _isSorted = false;
        }

        /// <summary>
        /// This function returns the current sorting property.
        /// </summary>
        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return _currentSortProp;
            }
        }

        /// <summary>
        /// This function returns the current sorting direction
        /// </summary>
        protected override ListSortDirection SortDirectionCore
        {
            get
            {
                return _currentDirection;
            }
        }

        #endregion
    }
}
