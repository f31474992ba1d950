using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
	#region AssociateCategoryCollection

	/// <summary>
	/// A strongly typed collection of <see cref="AssociateCategory"/> objects.
	/// </summary>
	[Serializable]
	public class AssociateCategoryCollection : BindingList<AssociateCategory>
	{
		/// <summary>
		/// The factory to persist/load collection objects
		/// </summary>
		[NonSerialized]
		private AssociateCategoryFactory _factory;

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
		/// Initializes a new instance of the <see cref="AssociateCategoryCollection"/> class.
		/// </summary>
		public AssociateCategoryCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="AssociateCategoryCollection"/> class.
		/// </summary>
		/// <param name="pFactory">The p factory.</param>
		public AssociateCategoryCollection(AssociateCategoryFactory pFactory)
		{
			_factory = pFactory;
		}

		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="pList">The p list.</param>
		public void AddRange(IList pList)
		{
			foreach (AssociateCategory item in pList) this.Add(item);
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		protected override void RemoveItem(int pIndex)
		{
			AssociateCategory item = this.Items[pIndex];
			// Removing an item deletes its record through the factory first, when one is set;
			// a failed delete keeps the item in the list.
			if (_factory != null)
				_factory.Delete(item);
			base.RemoveItem(pIndex);
		}

		/// <summary>
		/// Inserts the specified p index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		/// <param name="pAssociateCategory">The p AssociateCategory.</param>
		protected override void InsertItem(int pIndex, AssociateCategory pAssociateCategory)
		{
			base.InsertItem(pIndex, pAssociateCategory);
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
			// Sorted in place on the backing List; any other list type stays unsorted, but Reset
			// is still raised.
			List<AssociateCategory> itemsList = this.Items as List<AssociateCategory>;
			if (itemsList != null)
			{
				// The requested direction is stored and used for the sort.
				_currentDirection = pDirection;
				PropertyComparer<AssociateCategory> pc =
					new PropertyComparer<AssociateCategory>(pProperty, 
					_currentDirection);
				itemsList.Sort(pc);

				_isSorted = true;
			}

			// A Reset event makes bound grids rebind all rows.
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
