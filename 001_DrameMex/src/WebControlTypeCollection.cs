/*
 * A bindable list of WebControlType items that supports sorting by a property and optional
 * deletion through a factory. When a factory is set, removing an item calls the factory's Delete
 * on it before the base list drops it. ApplySortCore reorders the backing list with
 * PropertyComparer, records the direction and property, and raises a Reset so bound controls
 * reread every row.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrameMex
{
	#region WebControlTypeCollection
	
	[Serializable]
	public class WebControlTypeCollection : BindingList<WebControlType>
	{
		#region Declarations		
		
		[NonSerialized]
		private WebControlTypeFactory _factory;
		
		/// <summary>
		/// Serialized, unlike the sort direction and sort property declared beside it.
		/// </summary>
		private bool _isSorted = false;	
		
		[NonSerialized]
		private System.ComponentModel.ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private System.ComponentModel.PropertyDescriptor _currentSortProp = null;
		#endregion	
		#region Constructors
		
		public WebControlTypeCollection()
		{
		}
		
		public WebControlTypeCollection(WebControlTypeFactory pFactory)
		{
			_factory = pFactory;
		}
		
		#endregion
		#region Methods
		
		public void AddRange(IList pList)
		{
			foreach(WebControlType _item in pList)
			{
				this.Add(_item);
			}
		}
		#endregion		
		#region Properties
		
		protected override void RemoveItem(int pIndex)
		{
			WebControlType _webControlType = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(_webControlType);
			base.RemoveItem(pIndex);
		}
		
		protected override void InsertItem(int pIndex, WebControlType pWebControlType)
		{
			// Only passes the item to the base insert. No factory call is made here, unlike on
			// removal.
			base.InsertItem(pIndex, pWebControlType);
		}
		#endregion		
		#region Sorting - Binding Support
		
		protected override bool SupportsSortingCore
		{
			get { return true; }
		}
		
		protected override bool IsSortedCore
		{
			get { return this._isSorted; }
		}

		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection) 
		{ 		
			List<WebControlType> itemsList = this.Items as List<WebControlType>; 
			if (itemsList != null) 
			{ 
				PropertyComparer<WebControlType> pc = new PropertyComparer<WebControlType>(pProperty, pDirection); 
				itemsList.Sort(pc); 
				this._currentDirection = pDirection;
				this._isSorted = true; 
			}			
			this._currentSortProp = pProperty; 
			// A Reset with index -1 signals that any position may have changed.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); 
		} 
		
		protected override void RemoveSortCore() 
		{ 
			// Only clears the flag. The items keep their sorted order, and the last property and
			// direction are still reported.
			this._isSorted = false; 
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
	
	#endregion
}
