using System;using System.Reflection;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;

namespace DrameMex
{
	
	/// <summary>
	/// This class has been automatically generated. Do not modify.
	/// </summary>	
	[Serializable]
    public class DiaryCollection : BindingList<Diary>
	{
		[NonSerialized]
		private DiaryFactory _factory;
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null;
		
		public DiaryCollection(){}
		
		public DiaryCollection(DiaryFactory pFactory)
		{
			_factory = pFactory;
		}
		
		
        public void AddRange(IList pList)
        {
        	foreach(Diary item in pList)
                Add(item);
        }

	    /// <summary>
	    /// Removing an item from the list also deletes it through the factory, when one is set; a
	    /// collection built with the parameterless constructor only removes it from the list.
	    /// </summary>
	    protected override void RemoveItem(int pIndex)
        {
			Diary lDiary = base.Items[pIndex];
			if (_factory != null)
				_factory.Delete(lDiary);
            base.RemoveItem(pIndex);
        }
        
        protected override void InsertItem(int pIndex, Diary pDiary)
        {
	        base.InsertItem(pIndex, pDiary);
        }
        
		protected override bool SupportsSortingCore
        {
            get { return true; }
        }

		protected override bool IsSortedCore
		{
			get	{ return _isSorted; }
		}

        protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
        {
			if (Items is List<Diary>)
			{
				List<Diary> lItemsList = (List<Diary>)Items;
				// Sorts in the requested direction and stores it as the current direction.
				PropertyComparer<Diary> lPropertyComparer = new PropertyComparer<Diary>(pProperty, pDirection);
				lItemsList.Sort(lPropertyComparer);
				_currentDirection = pDirection;
				_isSorted = true;
			}

            _currentSortProp = pProperty;

            // Reset tells bound controls to reread the whole list after the in-place sort.
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
        }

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
