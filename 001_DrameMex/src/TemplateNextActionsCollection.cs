using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Provides a strongly-typed collection of <see cref="TemplateNextActions"/> objects.
    /// </summary>
    [System.Serializable]
    public class TemplateNextActionsCollection : BindingList<TemplateNextActions>
    {
        /// <summary>
        /// The factory is lost on serialization, and removing items then only takes them out of
        /// the list.
        /// </summary>
        [System.NonSerialized]
        private TemplateNextActionsFactory _factory;
        private bool _isSorted = false;
        [System.NonSerialized]
        private ListSortDirection _currentDirection = ListSortDirection.Ascending;
        [System.NonSerialized]
        private PropertyDescriptor _currentSortProp = null;
        
        #region Constructors
        
        public TemplateNextActionsCollection()
        {
        }

        public TemplateNextActionsCollection(TemplateNextActionsFactory pFactory)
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
            // Each element is cast; a wrong type stops the loop with earlier items already in the
            // list.
            foreach (TemplateNextActions templateNextActions in pList)
            {
                this.Add(templateNextActions);
            }
        }
		/// <summary>
		/// Manages the deletion through the Factory.
		/// </summary>
		/// <param name="pIndex"></param>
		protected override void RemoveItem(int pIndex)
		{
			// The delete goes to the database first, and a failure leaves the list unchanged.
			TemplateNextActions item = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(item);
			base.RemoveItem(pIndex);
		}

        protected override void InsertItem(int pIndex, TemplateNextActions pTemplateNextActions) 
        {
        	base.InsertItem(pIndex, pTemplateNextActions);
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
            List<TemplateNextActions> items = this.Items as List<TemplateNextActions>;
            if (items != null)
            {
                // The list is sorted in the direction the caller asks for.
                _currentDirection = pDirection;
                PropertyComparer<TemplateNextActions> pc = new PropertyComparer<TemplateNextActions>(pProperty, _currentDirection);
                items.Sort(pc);
             
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // The Reset event makes bound views reload after the in-place sort.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

        /// <summary>
        /// Clearing the flag neither restores the original order nor resets the stored direction.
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
