using System;
using System.Collections;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrameMex
{
	#region TemplateActionUDFCollection
	
	/// <summary>
	/// This is strongly typed version of the System.ComponentModel.BindingList class.
	/// </summary>
	[Serializable]
	public class TemplateActionUDFCollection : BindingList<TemplateActionUDF>
	{
		#region Declarations		
		
		[NonSerialized]
		private TemplateActionUDFFactory _factory;
		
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
		public TemplateActionUDFCollection()
		{
		}
		
		/// <summary>
		/// Creates a new instance of the TemplateActionUDFCollection class.
		/// </summary>
		public TemplateActionUDFCollection(TemplateActionUDFFactory pFactory)
		{
			_factory = pFactory;
		}
		
		#endregion
		#region Methods
		
		/// <summary>
		/// Adds the elements of the specified collection to the end of the TemplateActionUDFsCollection.
		/// </summary>
		public void AddRange(IList pList)
		{
			// Each element is cast to TemplateActionUDF; any other type throws
			// InvalidCastException part way, leaving earlier items added.
			foreach(TemplateActionUDF _item in pList)
			{
				this.Add(_item);
			}
		}
		#endregion		
		#region Properties
		
		protected override void RemoveItem(int pIndex)
		{
			TemplateActionUDF _templateActionUDF = this.Items[pIndex];
			// Removing from the list deletes the row through the factory before the item leaves
			// the list; a collection built without a factory only removes the item from the list.
			if (_factory != null)
				_factory.Delete(_templateActionUDF);
			base.RemoveItem(pIndex);
		}
		
		protected override void InsertItem(int pIndex, TemplateActionUDF pTemplateActionUDF)
		{
			base.InsertItem(pIndex, pTemplateActionUDF);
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
			List<TemplateActionUDF> itemsList = this.Items as List<TemplateActionUDF>; 
			if (itemsList != null) 
			{ 
				// The requested direction is used and stored as the current direction.
				PropertyComparer<TemplateActionUDF> pc = new PropertyComparer<TemplateActionUDF>(pProperty, pDirection); 
				itemsList.Sort(pc); 
				this._currentDirection = pDirection;
				this._isSorted = true; 
			}			
			// Set even when the inner list is not a List and nothing was sorted.
			this._currentSortProp = pProperty; 
			// Reset makes bound controls reload the whole list.
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1)); 
		} 
		
		protected override void RemoveSortCore() 
		{ 
			// Clears the flag only; the items keep their sorted order.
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
