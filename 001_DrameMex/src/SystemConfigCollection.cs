using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
	/// <summary>
	/// Binding list of SystemConfig where removing an item also deletes its record through the
	/// factory.
	/// </summary>
	[Serializable]
	public class SystemConfigCollection : BindingList<SystemConfig>
	{
		/// <summary>
		/// Not serialized, so a deserialized list has no factory and removals then only change the list.
		/// </summary>
		[NonSerialized()]
		private SystemConfigFactory _factory;

		bool _isSorted = false;
		[NonSerialized]
		ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		PropertyDescriptor _currentSortProp = null;

		public SystemConfigCollection()
		{
		}

		public SystemConfigCollection(SystemConfigFactory pFactory)
		{
			_factory = pFactory;
		}

		public void AddRange(System.Collections.IList pList)
		{
			foreach (SystemConfig item in pList)
			{
				Add(item);
			}
		}

		protected override void RemoveItem(int pIndex)
		{
			SystemConfig lItem = Items[pIndex];

			// Deletes the record before removing the item from the list; if the delete throws, the
			// item stays in the list.
			if (_factory != null)
				_factory.Delete(lItem);

			base.RemoveItem(pIndex);
		}

		protected override void InsertItem(int pIndex, SystemConfig pSystemConfig)
		{
			base.InsertItem(pIndex, pSystemConfig);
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
			List<SystemConfig> lItems = Items as List<SystemConfig>;
			if (lItems != null)
			{
				// Sorts in the direction requested by the caller.
				PropertyComparer<SystemConfig> lPropertyComparer = new PropertyComparer<SystemConfig>(pProperty, pDirection);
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
