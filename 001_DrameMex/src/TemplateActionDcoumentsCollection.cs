using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

namespace DrameMex
{
	/// <summary>
	/// This class represent a collection of TemplateActionDcouments objects.
	/// </summary>
	[Serializable()]
	public class TemplateActionDcoumentsCollection : BindingList<TemplateActionDcouments>
	{
		/// <summary>
		/// Not serialized, so after deserialization the factory is null and removing an item only
		/// takes it out of the list.
		/// </summary>
		[NonSerialized()]
		private TemplateActionDcoumentsFactory _factory;

		private bool _isSorted = false;

		// These hold the current sort direction and property
		// that we can use to perform intial sort when databinding
		[NonSerialized()]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		
		[NonSerialized()]
		private PropertyDescriptor _currentSortProp = null;


		/// <summary>
		/// Creates a new instance of the <see cref="T:TemplateActionDcoumentsCollection"/> class.
		/// </summary>
		public TemplateActionDcoumentsCollection(){}
		/// <summary>
		/// Only this constructor sets the factory; a collection made with the parameterless one
		/// only takes removed items out of the list.
		/// </summary>
		public TemplateActionDcoumentsCollection(TemplateActionDcoumentsFactory pFactory){_factory = pFactory;}
	
		/// <summary>
		/// Adds the elements of the specified collection to the end of the current instance of the <see cref="T:TemplateActionDcoumentsCollection"/>.
		/// </summary>
		/// <param name="pList">A collection containing <see cref="T:TemplateActionDcoumentsCollection"/> </param>
		public void AddRange( IList pList )
		{
			// Every element of pList must be a TemplateActionDcouments, or the cast in the loop
			// throws partway through and leaves earlier items added.
			foreach (TemplateActionDcouments lTemplateActionDcouments in pList)
			{
				this.Add(lTemplateActionDcouments);
			}
		}
	
		#region TemplateActionDcoumentsCollection Sort/Search

		/// <summary>
		/// Removes an item from the <see cref="T:TemplateActionDcoumentsCollection"/> at the specified index. 
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			// The item is deleted through the factory before it leaves the list, so a failing
			// delete throws and the item stays in the list.
			TemplateActionDcouments delDTO = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(delDTO);
			base.RemoveItem(pIndex);
		}

		/// <summary>
		/// Inserts an item into the <see cref="T:TemplateActionDcoumentsCollection"/> at the specified index. 
		/// </summary>
		protected override void InsertItem(int pIndex, TemplateActionDcouments pTemplateActionDcouments)
		{
			base.InsertItem(pIndex, pTemplateActionDcouments);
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
			// The sort runs only when the inner store is a List; otherwise only the sort property
			// is recorded and the reset is still raised.
			List<TemplateActionDcouments> itemsList = (this.Items as List<TemplateActionDcouments>);
			if (itemsList != null)
			{
				// The requested direction is used and stored as the current direction.
				PropertyComparer<TemplateActionDcouments> pc = new PropertyComparer<TemplateActionDcouments>(pProperty, pDirection);
				itemsList.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}
			_currentSortProp = pProperty;

			// Reset tells bound controls to reread the whole list, because the items were
			// reordered in place.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}
		// Does extra clean up after a sort.
		protected override void RemoveSortCore()
		{
			// Only the flag is cleared; the items keep their sorted order and the stored direction
			// stays as it is.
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
		#endregion//TemplateActionDcoumentsCollection Sort/Search
	}
}
