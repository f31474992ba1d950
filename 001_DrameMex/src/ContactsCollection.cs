using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
	/// <summary>
	/// Binding list of Contacts where removing an item also deletes its record through the factory.
	/// </summary>
	[Serializable]
	public class ContactsCollection : BindingList<Contacts>
	{
		/// <summary>
		/// Not serialized, so a deserialized list has no factory and removals then only change the list.
		/// </summary>
		[NonSerialized()]
		private ContactsFactory _factory;

		bool _isSorted = false;
		[NonSerialized]
		ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		PropertyDescriptor _currentSortProp = null;

		public ContactsCollection()
		{
		}

		public ContactsCollection(ContactsFactory pFactory)
		{
			_factory = pFactory;
		}

		public void AddRange(System.Collections.IList pList)
		{
			foreach (Contacts item in pList)
			{
				Add(item);
			}
		}

		protected override void RemoveItem(int pIndex)
		{
			Contacts lItem = Items[pIndex];

			// Deletes the record before removing the item from the list; a failed delete leaves
			// the list unchanged.
			if (_factory != null)
				_factory.Delete(lItem);

			base.RemoveItem(pIndex);
		}

		protected override void InsertItem(int pIndex, Contacts pContacts)
		{
			base.InsertItem(pIndex, pContacts);
		}

		/// <summary>
		/// Expose property as true, since list has custom implementation of sorting logic
		/// available
		/// </summary>
		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Expose custom implementation of IsSorted
		/// </summary>
		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
		{
			List<Contacts> lItems = Items as List<Contacts>;
			if (lItems != null)
			{
				// The requested direction is used and stored as the current one.
				PropertyComparer<Contacts> lPropertyComparer = new PropertyComparer<Contacts>(pProperty, pDirection);
				lItems.Sort(lPropertyComparer);
				_currentDirection = pDirection;
				_isSorted = true;
			}
			_currentSortProp = pProperty;
			// Reset makes bound controls reload the whole list after sorting.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}


		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}

		//Expose the remaining properties and methods as having custom implementation
		protected override PropertyDescriptor SortPropertyCore
		{
			get { return _currentSortProp; }
		}

		protected override ListSortDirection SortDirectionCore
		{
			get { return _currentDirection; }
		}
	}
}
