using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace DrameMex
{
	/// <summary>
	/// This class represent a collection of DesktopControl objects.
	/// </summary>
	[Serializable()]
	public class DesktopControlCollection : BindingList<DesktopControl>
	{
		/// <summary>
		/// Not serialized, so after deserialization the factory is null and removing an item
		/// does not delete it through the factory.
		/// </summary>
		[NonSerialized()]
		private DesktopControlFactory _factory;

		private bool _isSorted = false;

		// These hold the current sort direction and property
		// that we can use to perform intial sort when databinding
		[NonSerialized()]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		
		[NonSerialized()]
		private PropertyDescriptor _currentSortProp = null;


		/// <summary>
		/// Creates a new instance of the <see cref="T:DesktopControlCollection"/> class.
		/// </summary>
		public DesktopControlCollection(){}
		/// <summary>
		/// Only this constructor sets the factory; without it removals skip the factory delete.
		/// </summary>
		public DesktopControlCollection(DesktopControlFactory pFactory){_factory = pFactory;}
	
		/// <summary>
		/// Adds the elements of the specified collection to the end of the current instance of the <see cref="T:DesktopControlCollection"/>.
		/// </summary>
		/// <param name="pList">A collection containing <see cref="T:DesktopControlCollection"/> </param>
		public void AddRange( IList pList )
		{
			// Each element of pList is cast to DesktopControl; a wrong type throws after earlier
			// items are already added.
			foreach (DesktopControl lDesktopControl in pList)
			{
				this.Add(lDesktopControl);
			}
		}
	
		#region DesktopControlCollection Sort/Search

		/// <summary>
		/// Removes an item from the <see cref="T:DesktopControlCollection"/> at the specified index. 
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			DesktopControl delDTO = this.Items[pIndex];
			// Delete runs first, so when it throws the item stays in the collection.
			if (_factory != null)
				_factory.Delete(delDTO);
			base.RemoveItem(pIndex);
		}

		/// <summary>
		/// Inserts an item into the <see cref="T:DesktopControlCollection"/> at the specified index. 
		/// </summary>
		protected override void InsertItem(int pIndex, DesktopControl pDesktopControl)
		{
			base.InsertItem(pIndex, pDesktopControl);
		}

		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}

		// Returns whether or not the list is already sorted.
		protected override bool IsSortedCore
		{
			get
			{
				return _isSorted;
			}
		}

		// Perform the sort.
		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
		{
			// Sorting happens only when Items is a List; the property is recorded and the reset
			// raised either way.
			List<DesktopControl> itemsList = (this.Items as List<DesktopControl>);
			if (itemsList != null)
			{
				// The requested direction is used and stored for later reads.
				PropertyComparer<DesktopControl> pc = new PropertyComparer<DesktopControl>(pProperty, pDirection);
				itemsList.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}
			_currentSortProp = pProperty;

			// Reset makes bound controls reread the list after the in-place reorder.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		// Does extra clean up after a sort.
		protected override void RemoveSortCore()
		{
			// The items keep their current order; only IsSortedCore turns false.
			_isSorted = false;
		}
		protected override PropertyDescriptor SortPropertyCore
		{
		  // The property we've sorted on...
			get { return _currentSortProp; }
		}
		protected override ListSortDirection SortDirectionCore
		{
		  // The direction we're sorting in...
			get { return _currentDirection; }
		}
		#endregion//DesktopControlCollection Sort/Search
	}
}
