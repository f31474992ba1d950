using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex{
    /// <summary>
    /// This class is a collection of Sec_Roles objects.  Use this class to loop through and fetch 
    /// Sec_Roles objects collections.
    /// <see cref="Sec_Roles"></see>
    /// <seealso cref="Sec_Roles"></seealso>
    /// <seealso cref="Sec_RolesFactory"></seealso>
    /// </summary>
	[Serializable]
	public class Sec_RolesCollection : BindingList<Sec_Roles>
	{
		/// <summary>
		/// This is for internal use only.
		/// </summary>
		[NonSerialized]
		private Sec_RolesFactory _factory;
		/// <summary>
		/// Whether the list is currently sorted. It is set by ApplySortCore and cleared by
		/// RemoveSortCore.
		/// </summary>
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		/// <summary>
		/// The direction used by the last sort. It starts Ascending.
		/// </summary>
		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null;
		#region Constructors
		/// <summary>
		/// Instantiates a new Sec_RolesCollection.
		/// </summary>
		public Sec_RolesCollection()
		{
		}

        /// <summary>
        /// Use this constructor internally.
        /// </summary>
        /// <param name="pFactory">Used internally only.</param>
		public Sec_RolesCollection( Sec_RolesFactory pFactory)
		{
			// RemoveItem deletes through this factory, so only collections built with this
			// constructor delete records on removal.
			_factory = pFactory;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Adds a range of Sec_Roles objects into this collection.
        /// </summary>
        /// <param name="pList">Any object(s) that inherit from IList.</param>
        public void AddRange(IList pList)
		{
			// Every element of pList must be a Sec_Roles, or the foreach cast throws. Items added
			// before a bad element stay in the list.
			foreach (Sec_Roles _iSec_Roles in pList)
			{
				Add( _iSec_Roles );
			}

		}
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Used internally to delete Sec_Roles objects when removed from this 
        /// collection.
		/// This is an override, although the method signature reads RemoveItem(),
		/// the item actually used within a BindingList without RemoveItem() is
		/// Remove(object);
        /// </summary>
        /// <param name="pIndex">Used to overload RemoveItem(int).</param>
        protected override void RemoveItem(int pIndex)
        {
            // Read the item before the base removal, while the index still points at it.
            Sec_Roles _sec_Roles = this.Items[pIndex];
			// Removing an item from the list also deletes the record, and this happens before it
			// leaves the list. If Delete throws, the item stays in the list.
			if (_factory != null)
				_factory.Delete( _sec_Roles );
            base.RemoveItem(pIndex);

        }

        /// <summary>
        /// Used internally to insert DrameMex.Sec_Roles objects
        /// into this collection.
        /// </summary>
        /// <param name="pIndex">The numeric index to add the Sec_Roles object at.</param>
        /// <param name="pSec_Roles">The object to add.</param>
        protected override void InsertItem(int pIndex, Sec_Roles pSec_Roles)
        {
            base.InsertItem(pIndex, pSec_Roles);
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
            List<Sec_Roles> _itemList = this.Items as List<Sec_Roles>;

            if (_itemList != null)
            {
                // This uses the requested direction, pDirection.
                PropertyComparer<Sec_Roles> _pc = new PropertyComparer<Sec_Roles>(pProperty, pDirection);
                _itemList.Sort(_pc);

                //remember the direction applied
                _currentDirection = pDirection;

                //mark this list as being sorted.
                _isSorted = true;
            }

            //save this for later
            _currentSortProp = pProperty;

            // Reset tells bound controls to redraw the whole list after the in-place reorder.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Overload the RemoveSortCore() to handle setting the sorting flag.
        /// </summary>
        protected override void RemoveSortCore()
        {
            // This clears only the flag. The items keep their sorted order.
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
            // After a sort this holds the direction just applied.
            get { return _currentDirection; }
        }
        #endregion
        #endregion IBindingList experiemental methods
    }
}
