/*
 * Keeps a bindable, sortable list of Client records. When the list is built with a factory,
 * removing an item first asks that factory to delete the client and then takes it out of the list.
 * Sorting reorders the underlying list in place using a PropertyComparer for the chosen property
 * and direction. It records both values and raises a Reset so bound views redraw.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrameMex
{
	#region ClientCollection
	
	[Serializable]
	public class ClientCollection : BindingList<Client>
	{
		#region Declarations		
		
		/// <summary>
		/// Null after the parameterless constructor, in which case removing an item only changes
		/// the list.
		/// </summary>
		[NonSerialized]
		private ClientFactory _factory;
		
		/// <summary>
		/// Serialized with the list, unlike the factory and the two sort fields below.
		/// </summary>
		private bool _isSorted = false;	
		
		[NonSerialized]
		private System.ComponentModel.ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private System.ComponentModel.PropertyDescriptor _currentSortProp = null;
		#endregion	
		#region Constructors
		
		public ClientCollection()
		{
		}
		
		public ClientCollection(ClientFactory pFactory)
		{
			_factory = pFactory;
		}
		
		#endregion
		#region Methods
		
		public void AddRange(IList pList)
		{
			foreach(Client _item in pList)
			{
				this.Add(_item);
			}
		}
		#endregion		
		#region Properties
		
		protected override void RemoveItem(int pIndex)
		{
			// Delete runs before the list removal, so if it throws, the client stays in the list.
			Client _client = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(_client);
			base.RemoveItem(pIndex);
		}
		
		protected override void InsertItem(int pIndex, Client pClient)
		{
			base.InsertItem(pIndex, pClient);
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
			// The cast works when Items is the List that BindingList creates by default. If it
			// fails, nothing is reordered, yet the sort property is still recorded and Reset still
			// fires.
			List<Client> itemsList = this.Items as List<Client>; 
			if (itemsList != null) 
			{ 
				PropertyComparer<Client> pc = new PropertyComparer<Client>(pProperty, pDirection); 
				itemsList.Sort(pc); 
				this._currentDirection = pDirection;
				this._isSorted = true; 
			}			
			this._currentSortProp = pProperty; 
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); 
		} 
		
		/// <summary>
		/// Only clears the flag; the items keep their sorted order.
		/// </summary>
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
