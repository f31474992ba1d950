using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex{
    /// <summary>
    /// This class is a collection of ActionWorkTypes objects.  Use this class to loop through and fetch 
    /// ActionWorkTypes objects collections.
    /// <see cref="ActionWorkTypes"></see>
    /// <seealso cref="ActionWorkTypes"></seealso>
    /// <seealso cref="ActionWorkTypesFactory"></seealso>
    /// </summary>
	[Serializable]
	public class ActionWorkTypesCollection : BindingList<ActionWorkTypes>
	{
		/// <summary>
		/// This is for internal use only.
		/// </summary>
		[NonSerialized]
		private ActionWorkTypesFactory _factory;
		/// <summary>
		/// Whether the list is currently sorted. It is set by ApplySortCore and cleared by
		/// RemoveSortCore.
		/// </summary>
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null;
		#region Constructors
		/// <summary>
		/// Instantiates a new ActionWorkTypesCollection.
		/// </summary>
		public ActionWorkTypesCollection()
		{
		}

        /// <summary>
        /// Use this constructor internally.
        /// </summary>
        /// <param name="pFactory">Used internally only.</param>
		public ActionWorkTypesCollection( ActionWorkTypesFactory pFactory)
		{
			// RemoveItem deletes through this factory, so only collections built with this
			// constructor delete records on removal.
			_factory = pFactory;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a range of ActionWorkTypes objects into this collection.
        /// </summary>
        /// <param name="pList">Any object(s) that inherit from IList.</param>
        public void AddRange(IList pList)
		{
			// Each element must be an ActionWorkTypes, or the cast in the foreach throws partway
			// through the add.
			foreach (ActionWorkTypes _iActionWorkTypes in pList)
			{
				Add( _iActionWorkTypes );
			}

		}
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Used internally to delete ActionWorkTypes objects when removed from this 
        /// collection.
		/// This is an override, although the method signature reads RemoveItem(),
		/// the item actually used within a BindingList without RemoveItem() is
		/// Remove(object);
        /// </summary>
        /// <param name="pIndex">Used to overload RemoveItem(int).</param>
        protected override void RemoveItem(int pIndex)
        {
            // Capture the item at pIndex before the base call removes it.
            ActionWorkTypes _actionWorkTypes = this.Items[pIndex];
			// The database delete runs before the in-memory removal. A failing Delete leaves the
			// list unchanged.
			if (_factory != null)
				_factory.Delete( _actionWorkTypes );
            base.RemoveItem(pIndex);

        }

        /// <summary>
        /// Used internally to insert DrameMex.ActionWorkTypes objects
        /// into this collection.
        /// </summary>
        /// <param name="pIndex">The numeric index to add the ActionWorkTypes object at.</param>
        /// <param name="pActionWorkTypes">The object to add.</param>
        protected override void InsertItem(int pIndex, ActionWorkTypes pActionWorkTypes)
        {
            base.InsertItem(pIndex, pActionWorkTypes);
		}
		#endregion Protected Methods

        #region IBindingList experiemental methods

        #region Properties
        /// <summary>
        /// Overload the SupportsSortingCore to return true
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get { return true; }
        }

        /// <summary>
        /// Overload IsSortedCore with custom property.
        /// </summary>
        protected override bool IsSortedCore
        {
            get { return _isSorted; }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Method used to SORT.
        /// </summary>
        /// <param name="pProperty">The PropertyDescriptor to sort by.</param>
        /// <param name="pDirection">The ListSortDirection.</param>
        protected override void ApplySortCore(PropertyDescriptor pProperty,
            ListSortDirection pDirection)
        {
            //cast this to a list
            List<ActionWorkTypes> _itemList = this.Items as List<ActionWorkTypes>;

            if (_itemList != null)
            {
                // The sort uses the direction the caller requested and stores it.
                PropertyComparer<ActionWorkTypes> _pc = new PropertyComparer<ActionWorkTypes>(pProperty, pDirection);
                _itemList.Sort(_pc);

                //remember the direction
                _currentDirection = pDirection;

                //mark this list as being sorted.
                _isSorted = true;
            }

            //save this for later
            _currentSortProp = pProperty;

            // Reset makes bound controls refresh all rows at once.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Overload the RemoveSortCore() to handle setting the sorting flag.
        /// </summary>
        protected override void RemoveSortCore()
        {
            // Clears the sorted flag without restoring the earlier order.
            _isSorted = false;
        }

        /// <summary>
        /// Overload SortPropertyCore to return the sorted property.
        /// </summary>
        protected override PropertyDescriptor SortPropertyCore
        {
            get { return _currentSortProp; }
        }

        /// <summary>
        /// Overload the SortDirectionCore to return the stater of direction.
        /// <remarks>Which can be Descending or Ascending.</remarks>
        /// </summary>
        protected override ListSortDirection SortDirectionCore
        {
            // This is the direction the last ApplySortCore used.
            get { return _currentDirection; }
        }
        #endregion
        #endregion IBindingList experiemental methods
    }
}
