using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Provides a strongly-typed collection of <see cref="UDFDefinition"/> objects.
    /// </summary>
    [System.Serializable]
    public class UDFDefinitionCollection : BindingList<UDFDefinition>
    {
        /// <summary>
        /// Without a factory, as after deserialization or the parameterless constructor, RemoveItem
        /// only removes the item from the list.
        /// </summary>
        [System.NonSerialized]
        private UDFDefinitionFactory _factory;
        private bool _isSorted = false;
        [System.NonSerialized]
        private ListSortDirection _currentDirection = ListSortDirection.Ascending;
        [System.NonSerialized]
        private PropertyDescriptor _currentSortProp = null;
        
        #region Constructors
        
        public UDFDefinitionCollection()
        {
        }

        public UDFDefinitionCollection(UDFDefinitionFactory pFactory)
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
            // A non-UDFDefinition element throws InvalidCastException after the items before it
            // were added.
            foreach (UDFDefinition uDFDefinition in pList)
            {
                this.Add(uDFDefinition);
            }
        }
		/// <summary>
		/// Manages the deletion through the Factory.
		/// </summary>
		/// <param name="pIndex"></param>
		protected override void RemoveItem(int pIndex)
		{
			// Delete runs first; if it fails, the item is not removed from the list.
			UDFDefinition item = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(item);
			base.RemoveItem(pIndex);
		}

        protected override void InsertItem(int pIndex, UDFDefinition pUDFDefinition) 
        {
        	base.InsertItem(pIndex, pUDFDefinition);
        }
        #endregion

        #region Sorting code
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
            List<UDFDefinition> items = this.Items as List<UDFDefinition>;
            if (items != null)
            {
                // Sorts in the requested direction and records it as the current direction.
                PropertyComparer<UDFDefinition> pc = new PropertyComparer<UDFDefinition>(pProperty, pDirection);
                items.Sort(pc);
             
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // A Reset tells bound controls to redraw the whole list.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Only the flag is cleared; items keep their sorted order and the next sort uses its
        /// requested direction.
        /// </summary>
        protected override void RemoveSortCore()
        {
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
