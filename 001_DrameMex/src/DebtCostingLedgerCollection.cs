/*
 * Holds DebtCostingLedger objects in a bindable list that can be sorted by any property through
 * PropertyComparer. When built with a factory, it deletes each removed item through that factory
 * before dropping it from the list. The sort state lives in three fields, which the BindingList
 * sort properties read back.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Provides a strongly-typed collection of <see cref="DebtCostingLedger"/> objects.
    /// </summary>
    [System.Serializable]
    public class DebtCostingLedgerCollection : BindingList<DebtCostingLedger>
    {
        /// <summary>
        /// A collection made without a factory removes items from the list only.
        /// </summary>
        [System.NonSerialized]
        private DebtCostingLedgerFactory _factory;
        /// <summary>
        /// This flag is serialized, but the direction and sort property below are not, so after
        /// deserialization they come back as Ascending and null while this flag keeps its value.
        /// </summary>
        private bool _isSorted = false;
        [System.NonSerialized]
        private ListSortDirection _currentDirection = ListSortDirection.Ascending;
        [System.NonSerialized]
        private PropertyDescriptor _currentSortProp = null;
        
        #region Constructors
        
        public DebtCostingLedgerCollection()
        {
        }

        public DebtCostingLedgerCollection(DebtCostingLedgerFactory pFactory)
        {
            _factory = pFactory;
        }
        #endregion
        #region Methods
        
        /// <summary>
        /// Adds objects of IList to the collection
        /// </summary>
        /// <param name="pList"></param>
        public void AddRange(System.Collections.IList pList)
        {
            // Each element is cast to DebtCostingLedger, so an element of another type throws
            // InvalidCastException part way through, after the earlier items were already added.
            foreach (DebtCostingLedger debtCostingLedger in pList)
            {
                this.Add(debtCostingLedger);
            }
        }
		/// <summary>
		/// Manages the deletion through the Factory.
		/// </summary>
		/// <param name="pIndex"></param>
		protected override void RemoveItem(int pIndex)
		{
			DebtCostingLedger item = this.Items[pIndex];
			// The factory delete runs before the item leaves the list, so if Delete throws, the
			// item stays in the collection.
			if (_factory != null)
				_factory.Delete(item);
			base.RemoveItem(pIndex);
		}

        protected override void InsertItem(int pIndex, DebtCostingLedger pDebtCostingLedger) 
        {
        	base.InsertItem(pIndex, pDebtCostingLedger);
        }
        #endregion

        #region Sorting code
        /// <summary>
        /// Returning true lets BindingList.ApplySort reach ApplySortCore instead of throwing
        /// NotSupportedException.
        /// </summary>
        protected override bool SupportsSortingCore
        {
            get
            {
                return true;
            }
        }

        protected override bool IsSortedCore
        {
            get
            {
                return _isSorted;
            }
        }
    
        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
            // The parameterless BindingList base constructor backs the list with a List<T>, so
            // this cast succeeds for both constructors here.
            List<DebtCostingLedger> items = this.Items as List<DebtCostingLedger>;
            if (items != null)
            {
                // The sort uses the requested direction and records it as the current direction.
                PropertyComparer<DebtCostingLedger> pc = new PropertyComparer<DebtCostingLedger>(pProperty, pDirection);
                items.Sort(pc);
             
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // A Reset with index -1 tells bound controls to reread the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        protected override void RemoveSortCore()
        {
            // Clearing the flag keeps the current item order, sort property and direction.
            _isSorted = false; 
        }
    
        protected override PropertyDescriptor SortPropertyCore
        {
            get
            {
                return _currentSortProp;
            }
        }
    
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
