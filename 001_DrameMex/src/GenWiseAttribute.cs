/*
 * Declares an attribute that may appear once on a class or property and is inherited by derived
 * types; it only stores a Type, a bool and a string set through its properties.
 */
using System;

namespace DrameMex
{
	[AttributeUsage(AttributeTargets.Property |AttributeTargets.Class,Inherited=true, AllowMultiple=false)]
	public class GenWiseAttribute : Attribute
	{

		#region fields
		private Type _collectionOfType;
		private bool _isDataSourceEntity;
		private string _relationID;
		#endregion

		public GenWiseAttribute() 
		{
		}
		#region properties
		public Type CollectionOfType
		{
			get{ return _collectionOfType; }
			set{_collectionOfType=value; }
		}
		public bool IsDataSourceEntity
		{
			get{ return _isDataSourceEntity; }
			set{_isDataSourceEntity=value; }
		}
		public string RelationID
		{
			get{ return _relationID; }
			set{_relationID=value; }
		}
		#endregion
	}
}
