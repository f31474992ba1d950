using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
/// <summary>
/// Collection of StatusCodes objects
/// </summary>
[Serializable()]
public class StatusCodesCollection : System.ComponentModel.BindingList<StatusCodes>
{
  [NonSerialized()]
  private StatusCodesFactory _factory;
  /// <summary>
  /// Marks that the last ApplySortCore reordered the list; RemoveSortCore clears it without
  /// restoring the earlier order.
  /// </summary>
  private bool _isSorted = false;
  [NonSerialized()]
  private ListSortDirection _currentDirection = ListSortDirection.Ascending;

  [NonSerialized()]
  private PropertyDescriptor _currentSortProp = null;
  public StatusCodesCollection()
  {
  }
  public StatusCodesCollection(StatusCodesFactory pFactory)
  {
    this._factory = pFactory;
  }
  
  /// <summary>
  /// This helps to add a range of objects at once
  /// </summary>
  public void AddRange(IList pList)
  {
    foreach (StatusCodes item in pList)
    {
      this.Add(item);
    }
  }


  /// <summary>
  /// Deletes through the factory first, so a failed delete leaves the status code in the list. A
  /// collection built without a factory only removes items from the list.
  /// </summary>
  protected override void RemoveItem(int pIndex) {
    StatusCodes item = this.Items[pIndex];
    if (_factory != null)
      _factory.Delete(item);
    base.RemoveItem(pIndex);
  }

  protected override void InsertItem(int pIndex, StatusCodes pStatusCodes)
  {
		base.InsertItem(pIndex, pStatusCodes);
  }
  protected override bool SupportsSortingCore {
    get { return true; }
  }
    
  protected override bool IsSortedCore {
    get { return _isSorted; }
  }

  /// <summary>
  /// Each call sorts by pDirection and stores it as the current direction.
  /// </summary>
  protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
  {
    List<StatusCodes> itemsList = this.Items as List<StatusCodes>;
    if ((itemsList != null))
    {
      PropertyComparer<StatusCodes> _comparer = new PropertyComparer<StatusCodes>(pProperty, pDirection);
      itemsList.Sort(_comparer);
      this._currentDirection = pDirection;
      this._isSorted = true;
    }
    // Recorded even when no sort took place. The Reset tells bound controls to reload every row.
    _currentSortProp = pProperty;
    this.OnListChanged((new ListChangedEventArgs(ListChangedType.Reset, -1)));
  }

  protected override void RemoveSortCore()
  {
    this._isSorted = false;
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
