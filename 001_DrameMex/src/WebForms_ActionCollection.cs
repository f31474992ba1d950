using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
    /// <summary>
    /// Provides a strongly-typed collection of <see cref="WebForms_Action"/> objects.
    /// </summary>
    [System.Serializable]
    public class WebForms_ActionCollection : BindingList<WebForms_Action>
    {
        /// <summary>
        /// The factory is not serialized, so a deserialized collection has none and removing an
        /// item from it only takes it out of the list.
        /// </summary>
        [System.NonSerialized]
        private WebForms_ActionFactory _factory;
        private bool _isSorted = false;
        [System.NonSerialized]
        private ListSortDirection _currentDirection = ListSortDirection.Ascending;
        [System.NonSerialized]
        private PropertyDescriptor _currentSortProp = null;
        
        #region Constructors
        
        public WebForms_ActionCollection()
        {
        }

        public WebForms_ActionCollection(WebForms_ActionFactory pFactory)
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
            // Every element of pList is cast to WebForms_Action; another type throws
            // InvalidCastException partway, leaving earlier items added.
            foreach (WebForms_Action webForms_Action in pList)
            {
                this.Add(webForms_Action);
            }
        }
		/// <summary>
		/// Manages the deletion through the Factory.
		/// </summary>
		/// <param name="pIndex"></param>
		protected override void RemoveItem(int pIndex)
		{
			// The record is deleted through the factory before leaving the list, so if Delete
			// throws the item stays in the list.
			WebForms_Action item = this.Items[pIndex];
			if (_factory != null) _factory.Delete(item);
			base.RemoveItem(pIndex);
		}

        protected override void InsertItem(int pIndex, WebForms_Action pWebForms_Action) 
        {
        	base.InsertItem(pIndex, pWebForms_Action);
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
            List<WebForms_Action> items = this.Items as List<WebForms_Action>;
            if (items != null)
            {
                // The requested pDirection is used and stored as the current direction.
                PropertyComparer<WebForms_Action> pc = new PropertyComparer<WebForms_Action>(pProperty, pDirection);
                items.Sort(pc);
             
                _currentDirection = pDirection;
                _isSorted = true;
            }
            _currentSortProp = pProperty;
            // A Reset event makes bound controls reload the whole list after the reorder.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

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
