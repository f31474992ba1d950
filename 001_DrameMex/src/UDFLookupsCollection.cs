/*
 * Holds UDFLookups rows as a bindable, sortable list tied to a UDFLookupsFactory: removing an item
 * deletes its row, while adding one changes only the list. Sorting reorders the backing list in
 * place with a PropertyComparer and announces the new order as a single Reset, which makes bound
 * controls reread every row.
 */
using System.ComponentModel; using System; using NHibernate.Criterion; using System.Collections.Generic; using NHibernate.Impl; using NHibernate;

namespace DrameMex
{ [ Serializable()]public  class UDFLookupsCollection : BindingList<UDFLookups> {    [NonSerialized()] private UDFLookupsFactory _factory; private bool _isSorted = false;    [NonSerialized()] private ListSortDirection _currentDirection = ListSortDirection.Ascending;   [NonSerialized()] private PropertyDescriptor _currentSortProp = null;    public UDFLookupsCollection(){}    public UDFLookupsCollection(UDFLookupsFactory pFactory){_factory = pFactory;}
		/// <summary>
		/// Goes through Add, and so InsertItem, for each element in list order. No row is written,
		/// and an element that is not UDFLookups stops the loop with InvalidCastException.
		/// </summary>
		public void AddRange(System.Collections.IList pList ){    foreach (UDFLookups wUDFLookups in  pList) { this.Add(wUDFLookups); } }	
     /// <summary>
     /// Removing an item from the list deletes its record in the database first. With no factory
     /// (parameterless constructor) it only leaves the list, and if the delete fails the item
     /// stays in the list.
     /// </summary>
     protected override void RemoveItem(int pIndex)
     {
        UDFLookups wUDFLookups = this.Items[pIndex];        
      
		
	      if (_factory != null)
	          _factory.Delete(wUDFLookups);
        
          base.RemoveItem(pIndex);
     }

     protected override void InsertItem(int pIndex, UDFLookups pUDFLookups)
     {
          base.InsertItem(pIndex, pUDFLookups);
     }
     #region Sorting 
 protected override bool SupportsSortingCore      
          { get{ return true; } }

     protected override bool IsSortedCore
     {
          get{ return _isSorted; }
     }

     /// <summary>
     /// The direction is stored only when the sort actually ran, but the property is stored either
     /// way. SortDirectionCore can therefore report an older direction next to a newer property.
     /// </summary>
     protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)      
    {
          List<UDFLookups> wItems = this.Items as List<UDFLookups>;
          if (wItems != null)
          {
               PropertyComparer<UDFLookups> wPropertyComparer =
                    new PropertyComparer<UDFLookups > (pProperty, pDirection);
               wItems.Sort(wPropertyComparer);
               _currentDirection = pDirection;
               _isSorted = true;
          }
          _currentSortProp = pProperty;
          OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
     }

     /// <summary>
     /// Leaves the current order untouched; a later ApplySortCore call sorts again from whatever
     /// order the list is in.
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
