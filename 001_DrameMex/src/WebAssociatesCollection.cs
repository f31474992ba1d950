using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
	#region WebAssociatesCollection

	/// <summary>
	/// A strongly typed collection of <see cref="WebAssociates"/> objects.
	/// </summary>
	[Serializable]
	public class WebAssociatesCollection : BindingList<WebAssociates>
	{
		/// <summary>
		/// The factory to persist/load collection objects
		/// </summary>
		[NonSerialized]
		private WebAssociatesFactory _factory;

		/// <summary>
		/// Sort state for BindingList; only the sorted flag is serialized, and direction and
		/// property reset after deserialization.
		/// </summary>
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending; // default

		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null; // default

		/// <summary>
		/// Initializes a new instance of the <see cref="WebAssociatesCollection"/> class.
		/// </summary>
		public WebAssociatesCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="WebAssociatesCollection"/> class.
		/// </summary>
		/// <param name="pFactory">The p factory.</param>
		public WebAssociatesCollection(WebAssociatesFactory pFactory)
		{
			_factory = pFactory;
		}

		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="pList">The p list.</param>
		public void AddRange(IList pList)
		{
			foreach (WebAssociates item in pList) this.Add(item);
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		protected override void RemoveItem(int pIndex)
		{
			WebAssociates item = this.Items[pIndex];
			// Removing an item from the list deletes it through the factory first; a list built
			// without a factory only drops the item, and a failed delete leaves the item in the list.
			if (_factory != null)
				_factory.Delete(item);
			base.RemoveItem(pIndex);
		}

		/// <summary>
		/// Inserts the specified p index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		/// <param name="pWebAssociates">The p WebAssociates.</param>
		protected override void InsertItem(int pIndex, WebAssociates pWebAssociates)
		{
			base.InsertItem(pIndex, pWebAssociates);
		}

		/// <summary>
		/// Gets a value indicating whether the collection supports sorting.
		/// </summary>
		/// <value><c>true</c> if supports sorting; otherwise, <c>false</c>.</value>
		protected override bool SupportsSortingCore
		{
			get { return true; }
		}

		/// <summary>
		/// Gets a value indicating whether the collection is sorted.
		/// </summary>
		/// <value><c>true</c> if this instance is sorted; otherwise, <c>false</c>.</value>
		protected override bool IsSortedCore
		{
			get { return _isSorted; }
		}

		/// <summary>
		/// Applies the sort core.
		/// </summary>
		/// <param name="pProperty">The p property.</param>
		/// <param name="pDirection">The p direction.</param>
		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
		{
			// Sorting is done in place on the list that backs Items; if Items is not a List,
			// nothing is sorted but the Reset event is still raised.
			List<WebAssociates> itemsList = this.Items as List<WebAssociates>;
			if (itemsList != null)
			{
				// The requested direction is used and stored as the current direction.
				PropertyComparer<WebAssociates> pc =
					new PropertyComparer<WebAssociates>(pProperty, 
					pDirection);
				itemsList.Sort(pc);
				_currentDirection = pDirection;

				_isSorted = true;
			}

			// Grids receive a Reset event and reload every row rather than a per-item change.
			_currentSortProp = pProperty; 

			// let all controls/gridviews etc know that collection has changed
			base.OnListChanged(new ListChangedEventArgs(
				ListChangedType.Reset, -1));
		}

		/// <summary>
		/// Removes the sort core.
		/// </summary>
		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}

		/// <summary>
		/// Gets the property descriptor that is used for sorting the list if sorting is implemented in a derived class; 
		/// otherwise, returns null
		/// </summary>
		/// <returns>The <see cref="T:System.ComponentModel.PropertyDescriptor"/> used for sorting the list.</returns>
		protected override PropertyDescriptor SortPropertyCore
		{
			get { return _currentSortProp; }
		}

		/// <summary>
		/// Gets the direction of the sort.
		/// </summary>
		/// <returns>One of the <see cref="T:System.ComponentModel.ListSortDirection"/> values.</returns>
		protected override ListSortDirection SortDirectionCore
		{
			get{return _currentDirection;}
		}

	}

	#endregion
}
