using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrameMex
{
	#region SystemFilesCollection
	
	/// <summary>
	/// This is strongly typed version of the System.ComponentModel.BindingList class.
	/// </summary>
	[Serializable]
	public class SystemFilesCollection : BindingList<SystemFiles>
	{
		#region Declarations		
		
		[NonSerialized]
		private SystemFilesFactory _factory;
		
		private bool _isSorted = false;	
		
		[NonSerialized]
		private System.ComponentModel.ListSortDirection _currentDirection = ListSortDirection.Ascending;
		[NonSerialized]
		private System.ComponentModel.PropertyDescriptor _currentSortProp = null;
		#endregion	
		#region Constructors
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public SystemFilesCollection()
		{
		}
		
		/// <summary>
		/// Creates a new instance of the SystemFilesCollection class.
		/// </summary>
		public SystemFilesCollection(SystemFilesFactory pFactory)
		{
			_factory = pFactory;
		}
		
		#endregion
		#region Methods
		
		/// <summary>
		/// Adds the elements of the specified collection to the end of the SystemFilesCollection.
		/// </summary>
		public void AddRange(IList pList)
		{
			// Each element is cast to SystemFiles; any other type throws InvalidCastException part
			// way, leaving earlier items added.
			foreach(SystemFiles _item in pList)
			{
				this.Add(_item);
			}
		}
		#endregion		
		#region Properties
		
		protected override void RemoveItem(int pIndex)
		{
			SystemFiles _systemFiles = this.Items[pIndex];
			// The row is deleted through the factory before the item leaves the list; without a
			// factory the item only leaves the list.
			if (_factory != null)
				_factory.Delete(_systemFiles);
			base.RemoveItem(pIndex);
		}
		
		protected override void InsertItem(int pIndex, SystemFiles pSystemFiles)
		{
			base.InsertItem(pIndex, pSystemFiles);
		}
		#endregion		
		#region Sorting - Binding Support
		
		protected override bool SupportsSortingCore
		{
			get { return true; }
		}
		
		protected override bool IsSortedCore
		{
			get { return this._isSorted; }
		}

		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection) 
		{ 		
			List<SystemFiles> itemsList = this.Items as List<SystemFiles>; 
			if (itemsList != null) 
			{ 
				// Sorts in the requested direction and records it.
				PropertyComparer<SystemFiles> pc = new PropertyComparer<SystemFiles>(pProperty, pDirection); 
				itemsList.Sort(pc); 
				this._currentDirection = pDirection;
				this._isSorted = true; 
			}			
			// Recorded even when the list could not be sorted.
			this._currentSortProp = pProperty; 
			// A Reset tells bound controls to redraw everything.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); 
		} 
		
		protected override void RemoveSortCore() 
		{ 
			// Only the flag changes; the existing order is not restored.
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
		#endregion

	}
	
	#endregion
}
