/*
 * A BindingList of Sec_Users that can sort itself by a property and, when built with a factory,
 * calls that factory's Delete for each item removed through RemoveItem. Sorting reorders the inner
 * list in place and raises a Reset change so bound views redraw.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace DrameMex
{
	/// <summary>
	/// A collection of Sec_Users objects, it provides an intuitive interface for you to work with.
	/// </summary>
	[Serializable]
	public class Sec_UsersCollection : BindingList<Sec_Users> {
		#region Private Objects

		/// <summary>
		/// NonSerialized, so a deserialized collection has no factory and removals then only change
		/// the list.
		/// </summary>
		[NonSerialized]
		private Sec_UsersFactory _factory;
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null;

		#endregion

		#region Constructor
		public Sec_UsersCollection() {
		}

		public Sec_UsersCollection(Sec_UsersFactory pFactory) {
			_factory = pFactory;
		} 

		#endregion

		#region AddRange
		/// <summary>
		/// Adds a range of Sec_Users to the collection
		/// </summary>
		/// <param name="pList">The Sec_UsersCollection </param>
		public void AddRange(IList pList) {
			// Each element is cast to Sec_Users, so an element of another type throws partway,
			// keeping the items added before it.
			foreach (Sec_Users ASec_Users in pList) {
				this.Add(ASec_Users);
			}
		} 
		#endregion

		#region Control Overrides

		protected override void RemoveItem(int pIndex) {
			Sec_Users ASec_Users = this.Items[pIndex];
			// If Delete throws, base.RemoveItem is never reached and the item stays in the list.
			// Clear goes through ClearItems, not this method, so it calls no Delete.
			if (_factory != null)
				_factory.Delete(ASec_Users);

			base.RemoveItem(pIndex);
		}

		protected override void InsertItem(int pIndex, Sec_Users pSec_Users) {
			base.InsertItem(pIndex, pSec_Users);
		} 
		#endregion

		#region Sorting

		protected override bool SupportsSortingCore {
			get { return true; }
		}

		protected override bool IsSortedCore {
			get { return _isSorted; }
		}

		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection) {
			List<Sec_Users> Items = this.Items as List<Sec_Users>;

			if (Items != null) {
				// The requested direction is used and stored, so it can be reported afterwards.
				PropertyComparer<Sec_Users> pc = new PropertyComparer<Sec_Users>(pProperty, pDirection);
				Items.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}

			_currentSortProp = pProperty;
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore() {
			// Only the flag is cleared; the items keep their sorted order.
			_isSorted = false;
		}

		protected override PropertyDescriptor SortPropertyCore {
			get { return _currentSortProp; }
		}

		protected override ListSortDirection SortDirectionCore {
			get { return _currentDirection; }
		} 
		#endregion
	}
}
