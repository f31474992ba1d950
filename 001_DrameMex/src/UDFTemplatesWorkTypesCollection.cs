using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
	#region UDFTemplatesWorkTypesCollection

	/// <summary>
	/// A strongly typed collection of <see cref="UDFTemplatesWorkTypes"/> objects.
	/// </summary>
	[Serializable]
	public class UDFTemplatesWorkTypesCollection : BindingList<UDFTemplatesWorkTypes>
	{
		/// <summary>
		/// The factory to persist/load collection objects
		/// </summary>
		[NonSerialized]
		private UDFTemplatesWorkTypesFactory _factory;

		/// <summary>
		/// Only the sorted flag is serialized; direction and sort property return to their defaults
		/// after deserialization.
		/// </summary>
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending; // default

		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null; // default

		/// <summary>
		/// Initializes a new instance of the <see cref="UDFTemplatesWorkTypesCollection"/> class.
		/// </summary>
		public UDFTemplatesWorkTypesCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UDFTemplatesWorkTypesCollection"/> class.
		/// </summary>
		/// <param name="pFactory">The p factory.</param>
		public UDFTemplatesWorkTypesCollection(UDFTemplatesWorkTypesFactory pFactory)
		{
			_factory = pFactory;
		}

		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="pList">The p list.</param>
		public void AddRange(IList pList)
		{
			foreach (UDFTemplatesWorkTypes item in pList) this.Add(item);
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		protected override void RemoveItem(int pIndex)
		{
			UDFTemplatesWorkTypes item = this.Items[pIndex];
			// Removing an item deletes it through the factory first; a collection without a
			// factory only removes it from the list, and a failed delete keeps the item in the list.
			if (_factory != null)
				_factory.Delete(item);
			base.RemoveItem(pIndex);
		}

		/// <summary>
		/// Inserts the specified p index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		/// <param name="pUDFTemplatesWorkTypes">The p UDFTemplatesWorkTypes.</param>
		protected override void InsertItem(int pIndex, UDFTemplatesWorkTypes pUDFTemplatesWorkTypes)
		{
			base.InsertItem(pIndex, pUDFTemplatesWorkTypes);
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
			// The sort is done in place on the backing List; if Items is some other list type, it
			// is not sorted but the Reset event still fires.
			List<UDFTemplatesWorkTypes> itemsList = this.Items as List<UDFTemplatesWorkTypes>;
			if (itemsList != null)
			{
				// The requested direction is applied and stored as the current direction.
				PropertyComparer<UDFTemplatesWorkTypes> pc =
					new PropertyComparer<UDFTemplatesWorkTypes>(pProperty, 
					pDirection);
				itemsList.Sort(pc);
				_currentDirection = pDirection;

				_isSorted = true;
			}

			// Grids receive a Reset event and rebind every row.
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
