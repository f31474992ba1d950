/*
 * Binding list of CaseAssoicatesTypes rows that deletes a row through the factory it was built
 * with when that row is removed, and sorts in place with PropertyComparer for data-bound grids.
 * CaseAssoicatesTypesFactory.GetAll fills it through NHibernate's List and passes itself as the
 * factory, so removing a listed row deletes it from the database.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrameMex
{
	#region CaseAssoicatesTypesCollection
	
	[Serializable]
	public class CaseAssoicatesTypesCollection : BindingList<CaseAssoicatesTypes>
	{
		#region Declarations		
		
		/// <summary>
		/// Not serialized. After deserialization, or with the parameterless constructor, this is
		/// null and RemoveItem only drops the item from the list.
		/// </summary>
		[NonSerialized]
		private CaseAssoicatesTypesFactory _factory;
		
		private bool _isSorted = false;	
		
		[NonSerialized]
		private System.ComponentModel.ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private System.ComponentModel.PropertyDescriptor _currentSortProp = null;
		#endregion	
		#region Constructors
		
		public CaseAssoicatesTypesCollection()
		{
		}
		
		public CaseAssoicatesTypesCollection(CaseAssoicatesTypesFactory pFactory)
		{
			_factory = pFactory;
		}
		
		#endregion
		#region Methods
		
		public void AddRange(IList pList)
		{
			foreach(CaseAssoicatesTypes _item in pList)
			{
				this.Add(_item);
			}
		}
		#endregion		
		#region Properties
		
		/// <summary>
		/// The database delete runs first, so if it throws the item stays in the list. Clear goes
		/// through ClearItems, which is not overridden here, and deletes nothing.
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			CaseAssoicatesTypes _caseAssoicatesTypes = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(_caseAssoicatesTypes);
			base.RemoveItem(pIndex);
		}
		
		protected override void InsertItem(int pIndex, CaseAssoicatesTypes pCaseAssoicatesTypes)
		{
			base.InsertItem(pIndex, pCaseAssoicatesTypes);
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

		/// <summary>
		/// The sort only runs when Items is a List, but the property is recorded and a Reset is
		/// raised in either case.
		/// </summary>
		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection) 
		{ 		
			List<CaseAssoicatesTypes> itemsList = this.Items as List<CaseAssoicatesTypes>; 
			if (itemsList != null) 
			{ 
				PropertyComparer<CaseAssoicatesTypes> pc = new PropertyComparer<CaseAssoicatesTypes>(pProperty, pDirection); 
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
