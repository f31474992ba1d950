using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Xml.Serialization;
// Ignore Spelling: Bo, validator

namespace DrameMex
{
	/// <summary>
	/// Description for Departments.
	/// </summary>
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class Departments: DrameMex.Validation.IValidatable, INotifyPropertyChanged
	{
		#region Declarations
		
		/// <summary>
		/// Kept out of serialization so a serialized copy carries no subscribers; the event
		/// accessors below store handlers here.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
		
		/// <summary>
		/// Property Code of type string
		/// </summary>
		private string _code;
		
		/// <summary>
		/// Property Desc of type string
		/// </summary>
		private string _desc;
		
		/// <summary>
		/// Property Retired of type string
		/// </summary>
		private string _retired;
		#endregion
		
		#region Relations Declarations

		/// <summary>
		/// Relation Matters of type Matters
		/// </summary>
		private IList<Matters> _matters;
		#endregion

        #region Properties
		
		/// <summary>
		/// This property maps to the DDICTN.COL_COLUMNID = CODE column in Evlavel database
		/// </summary>
		public virtual string Code 
		{
			get { return this._code; }
			set 
			{  
				// Raising only on a real change keeps assigning the same value from firing
				// PropertyChanged. String comparison here is by value, so "A" and a fresh "A"
				// count as equal.
				if (this._code != value)
				{ 
					this._code = value; 
					this.OnPropertyChanged("Code");
				}
			}
		}
		
		/// <summary>
		/// This property maps to the DDICTN.COL_COLUMNID = DESC column in Evlavel database
		/// </summary>
		public virtual string Desc 
		{
			get { return this._desc; }
			set 
			{  
				if (this._desc != value)
				{ 
					this._desc = value; 
					this.OnPropertyChanged("Desc");
				}
			}
		}
		
		/// <summary>
		/// This property maps to the DDICTN.COL_COLUMNID = RETIRED column in Evlavel database
		/// </summary>
		public virtual string Retired 
		{
			get { return this._retired; }
			set 
			{  
				if (this._retired != value)
				{ 
					this._retired = value; 
					this.OnPropertyChanged("Retired");
				}
			}
		}

		/// <summary>
		/// Get or Set for Matters
		/// </summary>
		[GenWise(RelationID="7f31e4d4-382e-4976-a23d-f95602c5ff5d", CollectionOfType=typeof(Matters))]
		public virtual IList<Matters> Matters 
		{ 
			get
			{
				// Lazily creating the list means callers never see null, even on an entity the ORM
				// has not filled.
				if(this._matters == null) 
					this._matters = new List<Matters>();
				return this._matters; 
			} 
			set
			{
				// A reference check only: assigning the same list instance does nothing, and any
				// other list replaces the field without a change notification.
				if(!ReferenceEquals(this._matters, value))
				{
					this._matters = value;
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
				// Runs the full validation on every read, so each read of IsValid builds a new
				// error list.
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
		public Departments() 
		{
				
		}
			
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="pCode">code</param>
		public Departments(string pCode)
		{
			// Writes the field directly, so constructing with a code raises no PropertyChanged.
			this._code = pCode;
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
			
			// Both checks fire on the same empty Code, so a missing key yields two errors, not
			// one.
			Error _codeError = this.ValidateCODEIsRequired();
			if(_codeError != null) {
				__ValidationErrors.Add(_codeError);
			}
			// Null and empty strings both count as missing; a code of spaces passes.
			if (!(!string.IsNullOrEmpty(this.Code))) {
				__ValidationErrors.Add(new Error("The PK Column (CODE) can not be null!. "));
			}
			return __ValidationErrors;
		}
		
		/// <summary>
		/// Validates the Code property.  Returns an Error if non valid is found, else returns null.
		/// </summary>
		public virtual Error ValidateCODEIsRequired()
		{
			if(string.IsNullOrEmpty(this.Code)) {
				Error _validationError = new Error();
				_validationError.ErrorMessage = "CODE is required and therefore must have a value.";
				return _validationError; 
			}
			return null;
		}
		#endregion
		#region INotifyPropertyChanged Members

        /// <summary>
        /// Implement this method to connect the PropertyChanged event of INotifyPropertyChanged
        /// to a custom PropertyChanged event defined in the entity named Departments
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged
		{
			add		{ this._propertyChanged += value; }
			remove	{ this._propertyChanged -= value; }
		}
		#endregion

	}
}
