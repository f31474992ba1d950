using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex{
    /// <summary>
    /// This class is a collection of Control objects.  Use this class to loop through and fetch 
    /// Control objects collections.
    /// <see cref="Control"></see>
    /// <seealso cref="Control"></seealso>
    /// <seealso cref="ControlFactory"></seealso>
    /// </summary>
	[Serializable]
	public class ControlCollection : BindingList<Control>
	{
		/// <summary>
		/// This is for internal use only.
		/// </summary>
		[NonSerialized]
		private ControlFactory _factory;
		/// <summary>
		/// Whether the list is currently sorted. It is set by ApplySortCore and cleared by
		/// RemoveSortCore.
		/// </summary>
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		/// <summary>
		/// The sort property is not serialized, so it is null again after deserialization.
		/// </summary>
		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null;
		#region Constructors
		/// <summary>
		/// Instantiates a new ControlCollection.
		/// </summary>
		public ControlCollection()
		{
		}

        /// <summary>
        /// Use this constructor internally.
        /// </summary>
        /// <param name="pFactory">Used internally only.</param>
		public ControlCollection( ControlFactory pFactory)
		{
			// RemoveItem deletes through this factory, so only collections built with this
			// constructor delete records on removal.
			_factory = pFactory;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a range of Control objects into this collection.
        /// </summary>
        /// <param name="pList">Any object(s) that inherit from IList.</param>
        public void AddRange(IList pList)
		{
			// Every element of pList must be a Control, or the foreach cast throws. Items added
			// before a bad element stay in the list.
			foreach (Control _iControl in pList)
			{
				Add( _iControl );
			}

		}
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Used internally to delete Control objects when removed from this 
        /// collection.
		/// This is an override, although the method signature reads RemoveItem(),
		/// the item actually used within a BindingList without RemoveItem() is
		/// Remove(object);
        /// </summary>
        /// <param name="pIndex">Used to overload RemoveItem(int).</param>
        protected override void RemoveItem(int pIndex)
        {
            // Take the item first, because base.RemoveItem shifts the later indexes.
            Control _control = this.Items[pIndex];
			// Removing from the list deletes the record first. If Delete throws, the item is not
			// removed from the list.
			if (_factory != null)
				_factory.Delete( _control );
            base.RemoveItem(pIndex);

        }

        /// <summary>
        /// Used internally to insert DrameMex.Control objects
        /// into this collection.
        /// </summary>
        /// <param name="pIndex">The numeric index to add the Control object at.</param>
        /// <param name="pControl">The object to add.</param>
        protected override void InsertItem(int pIndex, Control pControl)
        {
            base.InsertItem(pIndex, pControl);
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
            List<Control> _itemList = this.Items as List<Control>;

            if (_itemList != null)
            {
                // The comparer gets the requested direction.
                PropertyComparer<Control> _pc = new PropertyComparer<Control>(pProperty, pDirection);
                _itemList.Sort(_pc);

                //remember the direction
                _currentDirection = pDirection;

                //mark this list as being sorted.
                _isSorted = true;
            }

            //save this for later
            _currentSortProp = pProperty;

            // Raise Reset so that bound views reload after the reorder.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Overload the RemoveSortCore() to handle setting the sorting flag.
        /// </summary>
        protected override void RemoveSortCore()
        {
            // Only the flag is cleared. The existing order of items is kept.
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
            // Reports the direction of the last applied sort.
            get { return _currentDirection; }
        }
        #endregion
        #endregion IBindingList experiemental methods
    }
}
