//-------------------------------------------------------------
// This file contains a collection of WorkTypes.
//-------------------------------------------------------------
using System;
using System.ComponentModel;
using System.Collections.Generic;

namespace DrameMex
{
	/// <summary>
	/// Collection class for WorkTypes.
	/// </summary>
	[Serializable]
	public class WorkTypesCollection : BindingList<WorkTypes>
	{
		/// <summary>
		/// Not serialized, so a deserialized collection has no factory and removals only change the
		/// list.
		/// </summary>
		[NonSerialized]
		private WorkTypesFactory _factory;
		public WorkTypesCollection()
		{
		}

		public WorkTypesCollection(WorkTypesFactory pFactory)
		{
			_factory = pFactory;
		}
        /// <summary>
        /// Each element is cast to WorkTypes, so a different element throws InvalidCastException
        /// partway through, leaving the earlier ones added.
        /// </summary>
        public void AddRange(System.Collections.IList pList)
        {
            foreach (WorkTypes lo in pList) this.Add(lo);
        }

		/// <summary>
		/// Deletes the record through the factory before removing it from the list; if Delete
		/// throws, the item stays. Collections built without a factory remove in memory only.
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			WorkTypes lWorkTypes = Items[pIndex];
			if (_factory != null)
				_factory.Delete(lWorkTypes);
			base.RemoveItem(pIndex);
		}

		protected override void InsertItem(int pIndex, WorkTypes pWorkTypes)
		{
			base.InsertItem(pIndex, pWorkTypes);
		}

		bool _isSorted = false;
		[NonSerialized]
		ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		PropertyDescriptor _currentSortProp = null;

		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		/// <summary>
		/// Sorts in place with the requested direction and records it as the current direction.
		/// The Reset event makes bound controls reload every row.
		/// </summary>
		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
		{
			// BindingList backs itself with a List<WorkTypes> by default; with any other backing
			// list no sort happens, yet the property is still recorded and Reset is still raised.
			List<WorkTypes> items = Items as List<WorkTypes>;
			if (items != null)
			{
				_currentDirection = pDirection;
				PropertyComparer<WorkTypes> pc =
					new PropertyComparer<WorkTypes>(pProperty, _currentDirection);
				items.Sort(pc);
				_isSorted = true;
			}
			_currentSortProp = pProperty;
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Only clears the flag; the items keep their sorted order.
		/// </summary>
		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}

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
