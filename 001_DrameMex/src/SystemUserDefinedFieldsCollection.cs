using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
/// <summary>
/// Collection of SystemUserDefinedFields objects
/// </summary>
[Serializable()]
public class SystemUserDefinedFieldsCollection : System.ComponentModel.BindingList<SystemUserDefinedFields>
{
  [NonSerialized()]
  private SystemUserDefinedFieldsFactory _factory;
  /// <summary>
  /// Marks that the last ApplySortCore reordered the list; RemoveSortCore clears it but leaves the
  /// current order in place.
  /// </summary>
  private bool _isSorted = false;
  [NonSerialized()]
  private ListSortDirection _currentDirection = ListSortDirection.Ascending;

  [NonSerialized()]
  private PropertyDescriptor _currentSortProp = null;
  public SystemUserDefinedFieldsCollection()
  {
  }
  public SystemUserDefinedFieldsCollection(SystemUserDefinedFieldsFactory pFactory)
  {
    this._factory = pFactory;
  }
  
  /// <summary>
  /// This helps to add a range of objects at once
  /// </summary>
  public void AddRange(IList pList)
  {
    foreach (SystemUserDefinedFields item in pList)
    {
      this.Add(item);
    }
  }


  /// <summary>
  /// Deletes the item through the factory before taking it out of the list. If the delete throws,
  /// the item stays in the list. With the parameterless constructor there is no factory, so the
  /// item is only taken out of the list.
  /// </summary>
  protected override void RemoveItem(int pIndex) {
    SystemUserDefinedFields item = this.Items[pIndex];
    if (_factory != null)
      _factory.Delete(item);
    base.RemoveItem(pIndex);
  }

  protected override void InsertItem(int pIndex, SystemUserDefinedFields pSystemUserDefinedFields)
  {
		base.InsertItem(pIndex, pSystemUserDefinedFields);
  }
  protected override bool SupportsSortingCore {
    get { return true; }
  }
    
  protected override bool IsSortedCore {
    get { return _isSorted; }
  }

  /// <summary>
  /// The sort uses pDirection and stores it as the current direction.
  /// </summary>
  protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
  {
    List<SystemUserDefinedFields> itemsList = this.Items as List<SystemUserDefinedFields>;
    // If Items is not a List, nothing is sorted, but the sort property is still recorded and a
    // Reset is still raised.
    if ((itemsList != null))
    {
      PropertyComparer<SystemUserDefinedFields> _comparer = new PropertyComparer<SystemUserDefinedFields>(pProperty, pDirection);
      itemsList.Sort(_comparer);
      this._currentDirection = pDirection;
      this._isSorted = true;
    }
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
