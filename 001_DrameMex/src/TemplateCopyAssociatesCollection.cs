using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Sql;

using NHibernate;
using NHibernate.Criterion;
using NHibernate.Hql;
using NHibernate.Cfg;
using NHibernate.Connection;
using NHibernate.Dialect;
using NHibernate.Mapping;
using NHibernate.Persister.Collection;
using NHibernate.Persister.Entity;
using NHibernate.Tool.hbm2ddl;
using NHibernate.Type;

namespace DrameMex
{
	/// <summary>
	/// Bindable collection of TemplateCopyAssociates objects.
	/// </summary>
	[Serializable]
	public class TemplateCopyAssociatesCollection : BindingList<TemplateCopyAssociates>
	{
		#region Private Members

		/// <summary>
		/// The factory is not serialized, so a deserialized collection has none, and RemoveItem
		/// then only takes the item out of the list.
		/// </summary>
		[NonSerialized]
		private TemplateCopyAssociatesFactory _factory;

		private bool _isSorted = false;

		[NonSerialized]
		private ListSortDirection _currentDirection = ListSortDirection.Ascending;

		[NonSerialized]
		private PropertyDescriptor _currentSortProp = null;
		
		#endregion
		#region Re-Constructors
		
		public TemplateCopyAssociatesCollection() { }
		
		public TemplateCopyAssociatesCollection(TemplateCopyAssociatesFactory pFactory)
		{
			_factory = pFactory;
		}
		#endregion
		#region Helper Methods
		public void AddRange(IList pList)
		{
			foreach (TemplateCopyAssociates lObject in pList)
				Add(lObject);
		}
		
		#endregion
		#region ListBaseCore Overrides

		/// <summary>
		/// Removing an item deletes it from storage first. If that delete throws, the item stays in
		/// the list. A collection built with the parameterless constructor has no factory to do
		/// this and only takes the item out of the list.
		/// </summary>
		protected override void RemoveItem(int pIndex)
		{
			TemplateCopyAssociates lObject = this.Items[pIndex];
			if (_factory != null)
				_factory.Delete(lObject);
			base.RemoveItem(pIndex);
		}
		
		protected override void InsertItem(int pIndex, TemplateCopyAssociates pTemplateCopyAssociates)
		{
			base.InsertItem(pIndex, pTemplateCopyAssociates);
		}
		
		#endregion
		#region Sorting (not particullary unique) 
				
		protected override bool SupportsSortingCore
		{
			get
			{
				return true;
			}
		}
		
		protected override bool IsSortedCore
		{
			get
			{
				return _isSorted;
			}
		}
		
		protected override void ApplySortCore(PropertyDescriptor pProperty, ListSortDirection pDirection)
		{
			List<TemplateCopyAssociates> itemsList = this.Items as List<TemplateCopyAssociates>;
			
			if (itemsList != null)
			{
				// The sort uses pDirection and records it as the current direction.
				PropertyComparer<TemplateCopyAssociates> lComparer = new PropertyComparer<TemplateCopyAssociates>
				(
					pProperty,
					pDirection
				);
				
				itemsList.Sort(lComparer);
				
				_currentDirection = pDirection;
				
				_isSorted = true;
			}
			
			// A Reset is raised even when Items is not a List and nothing was sorted, so bound
			// views always redraw.
			_currentSortProp = pProperty;
			
			/// Inform subscribers of the change...
			OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
		}

		protected override void RemoveSortCore()
		{
			_isSorted = false;
		}
		
		protected override PropertyDescriptor SortPropertyCore
		{
			get
			{
				return _currentSortProp;
			}
		}

		protected override ListSortDirection SortDirectionCore
		{
			get
			{
				return _currentDirection;
			}
		}
		
		#endregion
	}
}
