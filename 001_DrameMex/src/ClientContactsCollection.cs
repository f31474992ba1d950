using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrameMex
{
/// <summary>
/// Collection of ClientContacts objects
/// </summary>
[Serializable()]
public class ClientContactsCollection : System.ComponentModel.BindingList<ClientContacts>
{
  [NonSerialized()]
  private ClientContactsFactory _factory;
  /// <summary>
  /// Set by ApplySortCore; RemoveSortCore clears the flag but does not restore the earlier order.
  /// </summary>
  private bool _isSorted = false;
  [NonSerialized()]
  private ListSortDirection _currentDirection = ListSortDirection.Ascending;

  [NonSerialized()]
  private PropertyDescriptor _currentSortProp = null;
  public ClientContactsCollection()
  {
  }
  public ClientContactsCollection(ClientContactsFactory pFactory)
  {
    this._factory = pFactory;
  }
  
  /// <summary>
  /// This helps to add a range of objects at once
  /// </summary>
  public void AddRange(IList pList)
  {
    foreach (ClientContacts item in pList)
    {
      this.Add(item);
    }
  }


  /// <summary>
  /// Deletes the contact through the factory before it leaves the list, so a delete that throws
  /// keeps it here. Without a factory the contact only leaves the list.
  /// </summary>
  protected override void RemoveItem(int pIndex) {
    ClientContacts item = this.Items[pIndex];
    if (_factory != null)
      _factory.Delete(item);
    base.RemoveItem(pIndex);
  }

  protected override void InsertItem(int pIndex, ClientContacts pClientContacts)
  {
		base.InsertItem(pIndex, pClientContacts);
  }
  protected override bool SupportsSortingCore {
    get { return true; }
  }
    
  protected override bool IsSortedCore {
    get { return _isSorted; }
  }

  /// <summary>
  /// Sorts in the requested direction and stores it as the current direction.
  /// </summary>
  protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
  {
    List<ClientContacts> itemsList = this.Items as List<ClientContacts>;
    if ((itemsList != null))
    {
      PropertyComparer<ClientContacts> _comparer = new PropertyComparer<ClientContacts>(pProperty, pDirection);
      itemsList.Sort(_comparer);
      this._currentDirection = pDirection;
      this._isSorted = true;
    }
    _currentSortProp = pProperty;
    // Index -1 with Reset means bound views reload all rows rather than one.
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
