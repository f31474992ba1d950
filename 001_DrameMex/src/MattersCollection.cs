/*
 * Keeps Matters rows in a bindable list that can be sorted by any property, and deletes a row
 * through its MattersFactory when that item is removed. Adding never writes anything: InsertItem
 * and AddRange only place items in the list. The factory field and the sort state are not
 * serialized, so a deserialized copy removes items without deleting them.
 */
using System.ComponentModel; using System; using NHibernate.Criterion; using System.Collections.Generic; using NHibernate.Impl; using NHibernate;

namespace DrameMex
{ [ Serializable()]public  class MattersCollection : BindingList<Matters> {    [NonSerialized()] private MattersFactory _factory; private bool _isSorted = false;    [NonSerialized()] private ListSortDirection _currentDirection = ListSortDirection.Ascending;   [NonSerialized()] private PropertyDescriptor _currentSortProp = null;    public MattersCollection(){}    public MattersCollection(MattersFactory pFactory){_factory = pFactory;}
		/// <summary>
		/// Each element is cast to Matters as it is enumerated. A non-Matters element therefore
		/// throws InvalidCastException after the earlier elements have already been added.
		/// </summary>
		public void AddRange(System.Collections.IList pList ){    foreach (Matters wMatters in  pList) { this.Add(wMatters); } }	
     /// <summary>
     /// Removing an item deletes its Matters record before it leaves the list. Without a factory
     /// it only leaves the list, and a failed delete keeps the item.
     /// </summary>
     protected override void RemoveItem(int pIndex)
     {
        Matters wMatters = this.Items[pIndex];        
      
		
	      if (_factory != null)
	          _factory.Delete(wMatters);
        
          base.RemoveItem(pIndex);
     }

     protected override void InsertItem(int pIndex, Matters pMatters)
     {
          base.InsertItem(pIndex, pMatters);
     }
     #region Sorting 
 protected override bool SupportsSortingCore      
          { get{ return true; } }

     protected override bool IsSortedCore
     {
          get{ return _isSorted; }
     }

     protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)      
    {
          // When the backing store is not a List<Matters>, nothing is reordered and IsSortedCore
          // keeps its old value. The sort property is still recorded and a Reset is still raised.
          List<Matters> wItems = this.Items as List<Matters>;
          if (wItems != null)
          {
               PropertyComparer<Matters> wPropertyComparer =
                    new PropertyComparer<Matters > (pProperty, pDirection);
               wItems.Sort(wPropertyComparer);
               _currentDirection = pDirection;
               _isSorted = true;
          }
          _currentSortProp = pProperty;
          OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
     }

     /// <summary>
     /// Only clears the flag; the items keep the order the last sort gave them.
     /// </summary>
     protected override void RemoveSortCore()
     {
          _isSorted = false;
     }

     protected override PropertyDescriptor SortPropertyCore
     {
          get{ return _currentSortProp; }
     }

     protected override ListSortDirection SortDirectionCore
     {
          get{ return _currentDirection; }
     }
 #endregion  
} 

  } 
