using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections;

namespace DrameMex
{
	/// <summary>
	/// A collection of WebForms objects, it provides an intuitive interface for you to work with.
	/// </summary>
	[Serializable]
	public class WebFormsCollection : BindingList<WebForms> {
		#region Private Objects

		/// <summary>
		/// The factory is not serialized. After deserialization it is null until it is set again.
		/// </summary>
		[NonSerialized]
		private WebFormsFactory _factory;
		/// <summary>
		/// Unlike the direction and property fields, the sorted flag survives serialization.
		/// </summary>
		private bool _isSorted = false;
		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null;

		#endregion

		#region Constructor
		public WebFormsCollection() {
		}

		public WebFormsCollection(WebFormsFactory pFactory) {
			_factory = pFactory;
		} 

		#endregion

		#region AddRange
		/// <summary>
		/// Adds a range of WebForms to the collection
		/// </summary>
		/// <param name="pList">The WebFormsCollection </param>
		public void AddRange(IList pList) {
			foreach (WebForms AWebForms in pList) {
				this.Add(AWebForms);
			}
		} 
		#endregion

		#region Control Overrides

		protected override void RemoveItem(int pIndex) {
			WebForms AWebForms = this.Items[pIndex];
			// When a factory is set, deletes the entity in the store first. If Delete throws, the item stays in the list.
			if (_factory != null)
				_factory.Delete(AWebForms);

			base.RemoveItem(pIndex);
		}

		protected override void InsertItem(int pIndex, WebForms pWebForms) {
			base.InsertItem(pIndex, pWebForms);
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
			List<WebForms> Items = this.Items as List<WebForms>;

			if (Items != null) {
				// Sorts in pDirection and stores it as the current direction.
				PropertyComparer<WebForms> pc = new PropertyComparer<WebForms>(pProperty, pDirection);
				Items.Sort(pc);
				_currentDirection = pDirection;
				_isSorted = true;
			}

			_currentSortProp = pProperty;
			// A Reset event makes bound controls read the whole list again after the sort.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore() {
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
