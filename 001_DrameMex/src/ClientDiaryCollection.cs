/*
 * Keeps a bindable, sortable list of ClientDiary records for data binding. Sorting reorders the
 * underlying list in place using a PropertyComparer for the chosen property and direction. It
 * records both values and raises a Reset event so bound views redraw the whole list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrameMex
{
	#region ClientDiaryCollection
	
	[Serializable]
	public class ClientDiaryCollection : BindingList<ClientDiary>
	{
		#region Declarations		
		
		[NonSerialized]
		private ClientDiaryFactory _factory;
		
		private bool _isSorted = false;	
		
		[NonSerialized]
		private System.ComponentModel.ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private System.ComponentModel.PropertyDescriptor _currentSortProp = null;
		#endregion	
		#region Constructors
		
		public ClientDiaryCollection()
		{
		}
		
		public ClientDiaryCollection(ClientDiaryFactory pFactory)
		{
			_factory = pFactory;
		}
		
		#endregion
		#region Methods
		
		/// <summary>
		/// Each element is cast to ClientDiary, so a wrong element type throws InvalidCastException
		/// after the earlier elements were already added. Each Add raises its own ListChanged.
		/// </summary>
		public void AddRange(IList pList)
		{
			foreach(ClientDiary _item in pList)
			{
				this.Add(_item);
			}
		}
		#endregion		
		#region Properties
		
		protected override void InsertItem(int pIndex, ClientDiary pClientDiary)
		{
			base.InsertItem(pIndex, pClientDiary);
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
			// When this cast fails, nothing is reordered and _isSorted stays unchanged, but the
			// property is still recorded and Reset is still raised.
			List<ClientDiary> itemsList = this.Items as List<ClientDiary>; 
			if (itemsList != null) 
			{ 
				PropertyComparer<ClientDiary> pc = new PropertyComparer<ClientDiary>(pProperty, pDirection); 
				itemsList.Sort(pc); 
				this._currentDirection = pDirection;
				this._isSorted = true; 
			}			
			this._currentSortProp = pProperty; 
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); 
		} 
		
		/// <summary>
		/// Only clears the flag; the items keep the order the last sort gave them.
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
