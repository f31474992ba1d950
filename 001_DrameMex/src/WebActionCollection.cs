/*
 * A bindable list of WebAction items that can be sorted by any property through PropertyComparer.
 * When the list is built with a factory, each removed item is first passed to the factory's
 * Delete. The sort state is kept in fields that the binding framework reads back through the Core
 * overrides.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrameMex
{
	#region WebActionCollection
	
	[Serializable]
	public class WebActionCollection : BindingList<WebAction>
	{
		#region Declarations		
		
		/// <summary>
		/// Not serialized, so a deserialized collection removes items without calling Delete.
		/// </summary>
		[NonSerialized]
		private WebActionFactory _factory;
		
		private bool _isSorted = false;	
		
		[NonSerialized]
		private System.ComponentModel.ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private System.ComponentModel.PropertyDescriptor _currentSortProp = null;
		#endregion	
		#region Constructors
		
		public WebActionCollection()
		{
		}
		
		public WebActionCollection(WebActionFactory pFactory)
		{
			_factory = pFactory;
		}
		
		#endregion
		#region Methods
		
		public void AddRange(IList pList)
		{
			// Each element is cast to WebAction. An element of any other type throws
			// InvalidCastException part-way through, and the items added before it stay in the
			// list.
			foreach(WebAction _item in pList)
			{
				this.Add(_item);
			}
		}
		#endregion		
		#region Properties
		
		protected override void RemoveItem(int pIndex)
		{
			// The item is read before the base removal, which shifts later items down. If Delete
			// throws, the item stays in the list.
			WebAction _webAction = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(_webAction);
			base.RemoveItem(pIndex);
		}
		
		protected override void InsertItem(int pIndex, WebAction pWebAction)
		{
			base.InsertItem(pIndex, pWebAction);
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
			List<WebAction> itemsList = this.Items as List<WebAction>; 
			// Sorting in place needs the backing store to be a List<WebAction>. Otherwise nothing
			// is reordered, but the property is still recorded and a reset is still raised.
			if (itemsList != null) 
			{ 
				PropertyComparer<WebAction> pc = new PropertyComparer<WebAction>(pProperty, pDirection); 
				itemsList.Sort(pc); 
				this._currentDirection = pDirection;
				this._isSorted = true; 
			}			
			this._currentSortProp = pProperty; 
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); 
		} 
		
		protected override void RemoveSortCore() 
		{ 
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
