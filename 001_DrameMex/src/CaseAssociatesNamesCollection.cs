using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
	#region CaseAssociatesNamesCollection

	/// <summary>
	/// A strongly typed collection of <see cref="CaseAssociatesNames"/> objects.
	/// </summary>
	[Serializable]
	public class CaseAssociatesNamesCollection : BindingList<CaseAssociatesNames>
	{
		/// <summary>
		/// The factory to persist/load collection objects
		/// </summary>
		[NonSerialized]
		private CaseAssociatesNamesFactory _factory;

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
		/// Initializes a new instance of the <see cref="CaseAssociatesNamesCollection"/> class.
		/// </summary>
		public CaseAssociatesNamesCollection()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="CaseAssociatesNamesCollection"/> class.
		/// </summary>
		/// <param name="pFactory">The p factory.</param>
		public CaseAssociatesNamesCollection(CaseAssociatesNamesFactory pFactory)
		{
			_factory = pFactory;
		}

		/// <summary>
		/// Adds the range.
		/// </summary>
		/// <param name="pList">The p list.</param>
		public void AddRange(IList pList)
		{
			foreach (CaseAssociatesNames item in pList) this.Add(item);
		}

		/// <summary>
		/// Removes the item at the specified index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		protected override void RemoveItem(int pIndex)
		{
			CaseAssociatesNames item = this.Items[pIndex];
			// Removing an item deletes its record through the factory first, when one is set;
			// a failed delete leaves the item in the list.
			if (_factory != null)
				_factory.Delete(item);
			base.RemoveItem(pIndex);
		}

		/// <summary>
		/// Inserts the specified p index.
		/// </summary>
		/// <param name="pIndex">The p index.</param>
		/// <param name="pCaseAssociatesNames">The p CaseAssociatesNames.</param>
		protected override void InsertItem(int pIndex, CaseAssociatesNames pCaseAssociatesNames)
		{
			base.InsertItem(pIndex, pCaseAssociatesNames);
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
			// Sorted in place on the backing List; any other list type stays unsorted, but the
			// Reset event still fires.
			List<CaseAssociatesNames> itemsList = this.Items as List<CaseAssociatesNames>;
			if (itemsList != null)
			{
				// The requested direction is applied and stored as the current direction.
				PropertyComparer<CaseAssociatesNames> pc =
					new PropertyComparer<CaseAssociatesNames>(pProperty, 
					pDirection);
				itemsList.Sort(pc);
				_currentDirection = pDirection;

				_isSorted = true;
			}

			// A Reset event makes bound controls reload every row.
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
