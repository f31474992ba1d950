using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.Serialization;
// Ignore Spelling: Bo, validator

namespace DrameMex
{
	/// <summary>
	/// Description for WebControlType.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class WebControlType: DrameMex.Validation.IValidatable, INotifyPropertyChanged
	{
		#region Declarations
		
		/// <summary>
		/// Kept out of serialization so subscribers do not travel with the object.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
		
		/// <summary>
		/// Property ControlTypeID of type int
		/// </summary>
		private int _controlTypeID;
		
		/// <summary>
		/// Property Description of type string
		/// </summary>
		private string _description;
		#endregion
		
		#region Relations Declarations

		/// <summary>
		/// Relation WebAssociatesFields of type WebAssociatesFields
		/// </summary>
		private IList<WebAssociatesFields> _webAssociatesFields;
		
		/// <summary>
		/// Relation WebFields of type WebFields
		/// </summary>
		private IList<WebFields> _webFields;
		#endregion

        #region Properties
		
		/// <summary>
		/// This property maps to the CTYPE.CTYPE_CONTROLTYPEID = CONTROL_TYPE_ID column in Evlavel database
		/// </summary>
		public virtual int ControlTypeID 
		{
			// Read-only, so only the constructor default or the ORM writing the field sets the
			// key.
			get { return this._controlTypeID; }
		}
		
		/// <summary>
		/// This property maps to the CTYPE.CTYPE_CONTROLTYPEID = DESCRIPTION column in Evlavel database
		/// </summary>
		public virtual string Description 
		{
			get { return this._description; }
			set 
			{  
				// Only a real value change raises PropertyChanged.
				if (this._description != value)
				{ 
					this._description = value; 
					this.OnPropertyChanged("Description");
				}
			}
		}

		/// <summary>
		/// Get or Set for WebAssociatesFields
		/// </summary>
		[GenWise(RelationID="bb872fc1-2b60-442e-b515-f5591ff1f89a", CollectionOfType=typeof(WebAssociatesFields))]
		public virtual IList<WebAssociatesFields> WebAssociatesFields 
		{ 
			get
			{
				// The list is created on first read, so callers never see null.
				if(this._webAssociatesFields == null) 
					this._webAssociatesFields = new List<WebAssociatesFields>();
				return this._webAssociatesFields; 
			} 
			set
			{
				// Swaps the list by reference with no change notification.
				if(!ReferenceEquals(this._webAssociatesFields, value))
				{
					this._webAssociatesFields = value;
				}
			} 
		} 

		/// <summary>
		/// Get or Set for WebFields
		/// </summary>
		[GenWise(RelationID="85cab53b-fa8c-4f7a-9322-c0dc1c14c3b7", CollectionOfType=typeof(WebFields))]
		public virtual IList<WebFields> WebFields 
		{ 
			get
			{
				// The list is created on first read, so callers never see null.
				if(this._webFields == null) 
					this._webFields = new List<WebFields>();
				return this._webFields; 
			} 
			set
			{
				// Swaps the list by reference with no change notification.
				if(!ReferenceEquals(this._webFields, value))
				{
					this._webFields = value;
				}
			} 
		} 

		#endregion
		#region Parents
		
		/// <summary>
		/// Indicate whether the current entity is valid or not
		/// This is source independent calculation
		/// </summary>
		[Bindable(false)]
		public virtual bool IsValid 
		{ 
			get
			{
				// Validates fully on every read.
				List<Error> errors = this.Validate();
				if (errors.Count > 0) return false;
				return true;
			}
		}
		
		/// <summary>
		/// This method raises the OnPropertyChanged event for the property that gets passed as a parameter
		/// </summary>
		protected virtual void OnPropertyChanged(string pPropertyChanged) 
		{
			if (this._propertyChanged != null)
				this._propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}
		#endregion
		#region Constructors
		
		/// <summary>
		/// Constructor
		/// </summary>
		public WebControlType() 
		{
			// int.MinValue marks a key that has not been assigned yet.
			this._controlTypeID = int.MinValue; // primary key		
		}
		
		#endregion
		
		#region Methods
		
		/// <summary>
		/// This method maintains a bidirectional relationship between WebControlType and WebAssociatesFields
		/// by setting the current WebControlType instance into the given WebAssociatesFields object
		/// We are doing this because by calling AddWebAssociatesFields, we are implicitly expecting the passed in WebAssociatesFields to know about
		/// the current WebControlType instance
		/// </summary>
		public virtual void AddWebAssociatesField(WebAssociatesFields pWebAssociatesFields)
		{
			if(pWebAssociatesFields == null) throw new ArgumentNullException("pWebAssociatesFields");
			
			// Notice how we are setting 'this' instance into the passed in object
			pWebAssociatesFields.WebControlType = this;
			// The back reference is set before validation, so it stays set on the child even when
			// validation throws and the child is not added.
			if (!pWebAssociatesFields.IsValid)
			{
				throw new Exception("pWebAssociatesFields failed on the Validate() method." + DrameMex.Error.ErrorsToString(pWebAssociatesFields.Validate()));
			}
			
			// No duplicate check; adding the same child twice stores it twice.
			this.WebAssociatesFields.Add(pWebAssociatesFields);
			
		}
		
		/// <summary>
		/// This method maintains a bidirectional relationship between WebControlType and WebAssociatesFields
		/// by setting the current WebControlType instance into the given WebAssociatesFields object
		/// We are doing this because by calling DeleteWebAssociatesFields, we are implicitly expecting the passed in WebAssociatesFields to know about
		/// the current WebControlType instance that's also being passed in by this method
		/// This is extremely convenient because we can't do this type of deletion with NHibernate but we can easily do it in this object with some nice extra code
		/// </summary>
		public virtual void DeleteWebAssociatesFields(WebAssociatesFields pWebAssociatesFields)
		{
			if(pWebAssociatesFields == null) throw new ArgumentNullException("pWebAssociatesFields");
			
			// This is the main part of deleting one-to-many lists
			this.WebAssociatesFields.Remove(pWebAssociatesFields);
			
			// Notice how we are making sure that the deleted object no longer 
			// agregates information about our object
			pWebAssociatesFields.WebControlType = null;
			
		}
		
		/// <summary>
		/// This method maintains a bidirectional relationship between WebControlType and WebFields
		/// by setting the current WebControlType instance into the given WebFields object
		/// We are doing this because by calling AddWebFields, we are implicitly expecting the passed in WebFields to know about
		/// the current WebControlType instance
		/// </summary>
		public virtual void AddWebField(WebFields pWebFields)
		{
			if(pWebFields == null) throw new ArgumentNullException("pWebFields");
			
			// Notice how we are setting 'this' instance into the passed in object
			pWebFields.WebControlType = this;
			// On failure the child keeps its WebControlType reference but is left out of this
			// list.
			if (!pWebFields.IsValid)
			{
				throw new Exception("pWebFields failed on the Validate() method." + DrameMex.Error.ErrorsToString(pWebFields.Validate()));
			}
			
			// No duplicate check; adding twice stores the child twice.
			this.WebFields.Add(pWebFields);
			
		}
		
		/// <summary>
		/// This method maintains a bidirectional relationship between WebControlType and WebFields
		/// by setting the current WebControlType instance into the given WebFields object
		/// We are doing this because by calling DeleteWebFields, we are implicitly expecting the passed in WebFields to know about
		/// the current WebControlType instance that's also being passed in by this method
		/// This is extremely convenient because we can't do this type of deletion with NHibernate but we can easily do it in this object with some nice extra code
		/// </summary>
		public virtual void DeleteWebFields(WebFields pWebFields)
		{
			if(pWebFields == null) throw new ArgumentNullException("pWebFields");
			
			// This is the main part of deleting one-to-many lists
			this.WebFields.Remove(pWebFields);
			
			// Notice how we are making sure that the deleted object no longer 
			// agregates information about our object
			pWebFields.WebControlType = null;
			
		}
		#endregion

		#region Validation
		
		/// <summary>
		/// Validates the current instance.
		/// </summary>
		/// <returns>List of errors</returns>
		public virtual List<Error> Validate()
		{
			List<Error> __ValidationErrors = new List<Error>();
			
			Error _descriptionError = this.ValidateDescriptionIsRequired();
			if(_descriptionError != null) {
				__ValidationErrors.Add(_descriptionError);
			}
			return __ValidationErrors;
		}
		
		/// <summary>
		/// Validates the Description property.  Returns an Error if non valid is found, else returns null.
		/// </summary>
		public virtual Error ValidateDescriptionIsRequired()
		{
			// Null and empty fail; whitespace passes.
			if(string.IsNullOrEmpty(this.Description)) {
				Error _validationError = new Error();
				_validationError.ErrorMessage = "Description is required and therefore must have a value.";
				return _validationError; 
			}
			return null;
		}
		#endregion
		#region INotifyPropertyChanged Members

        /// <summary>
        /// Implement this method to connect the PropertyChanged event of INotifyPropertyChanged
        /// to a custom PropertyChanged event defined in the entity named WebControlType
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
		{
			add		{ this._propertyChanged += value; }
			remove	{ this._propertyChanged -= value; }
		}
		#endregion

	}
}
