/*
 * Holds one category string as a serializable, bindable entity whose setter raises PropertyChanged
 * only when the value actually changes. Validate collects errors for a null or empty Category, and
 * IsValid simply runs Validate and reports whether the resulting list is empty.
 */
#pragma warning disable 1591
using System;
using System.ComponentModel;
using DrameMex.Validation;
using System.Collections.Generic;
using DrameMex;

namespace DrameMex
{	
	[System.Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class AssociateCategory : IValidatable , INotifyPropertyChanged
	{
		/// <summary>
		/// NonSerialized keeps subscribed handlers out of the serialized state, so after
		/// deserialization this field is null until something subscribes again.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add { _propertyChanged += value; }
			remove {  _propertyChanged -= value; }		
		}
		#region fields
		private string _category ;
    
		#endregion
		public AssociateCategory() {}
		public AssociateCategory (string pCategory) 		
		{
						_category = pCategory ;
		}				

		#region public properties

		public virtual string Category
		{
			get {return _category;}
			set
			{										
				// The equality test stops the event from firing when the same string is assigned
				// again.
				if (_category != value)
				{
					_category= value;
					OnPropertyChanged("Category");
				}
			}
		}

		#endregion
	
		[Bindable(false)]
		public virtual bool IsValid
		{
			get 
			{
				List<Error> errors = Validate();
				if (errors.Count > 0) return false;
    			
    			
		
				return true;
			}			
		}
		
		#region Validate
		public virtual List<Error> Validate()
		{
			List<Error> errors = new List<Error>();
			
			Error error = ValidateCategoryIsRequired();
			if (error != null)
			{
				errors.Add(error);
			}
			// This repeats the required check, so an empty Category yields two errors: the
			// required message and the PK message.
			if (string.IsNullOrEmpty(Category))
			{
				errors.Add(new Error("The PK Column (Category) can not be null!. "));
			}
                
			return errors;
		}
		
				 
		public virtual Error ValidateCategoryIsRequired()
		{
			if (string.IsNullOrEmpty(Category))
			{
				Error error = new Error();
				error.ErrorMessage =  "Category is required and therefore must have a value.";
				return error;
			}
			return null;
				
				 			
		}
					 
		#endregion

        #region protected

        protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			// With no subscribers the delegate is null, hence the check before invoking it.
			if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}
		#endregion
	}
}
#pragma warning restore 1591
