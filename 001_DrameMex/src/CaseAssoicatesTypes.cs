/*
 * A serializable data object identified by a pair of codes, with an optional search code, that
 * raises change notifications and validates its own key parts. Setting a property fires
 * PropertyChanged only when the new value differs from the stored one. The related AssociateTypes
 * object is cached, loaded on demand from the type code and kept in step with it in both
 * directions. Equality, the hash code and the joined key string are all built from the two key
 * parts, and Validate reports an empty part.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using DrameMex.Validation;

namespace DrameMex  
{
	
	/// <summary>
	/// Data object. 
	/// </summary>
	[Serializable()]
	[GenWise(IsDataSourceEntity=true)]
	public class CaseAssoicatesTypes : IValidatable, INotifyPropertyChanged
	{
        #region Constructors
        public CaseAssoicatesTypes() {

		}

        /// <summary>
        /// Writes the fields directly, so no PropertyChanged is raised and the related object stays
        /// unloaded until first read.
        /// </summary>
        public CaseAssoicatesTypes(string pNamecode,string pTypecode) {
			// you can do something with the primary keys in the constructor
            _namecode = pNamecode;
            _typecode = pTypecode;
		
		}
		#endregion // Constructors

		#region Public Properties

        public virtual string Namecode
        {
            get { return _namecode;}
            set 
            {
			 if (_namecode != value)
                {
                    _namecode = value;
                    OnPropertyChanged( "Namecode" );
                }
			}
        }

        public virtual string Typecode
        {
            get { return _typecode;}
            set 
            {
			 if (_typecode != value)
                {
                    // Drops the cached related object so the next read of AssociateTypes fetches
                    // the one matching the new code instead of returning the old one.
                    _associateTypes = null;
                    _typecode = value;
                    OnPropertyChanged( "Typecode" );
                }
			}
        }

        public virtual string Searchcode
        {
            get { return _searchcode;}
            set 
            {
			 if (_searchcode != value)
                {
                    _searchcode = value;
                    OnPropertyChanged( "Searchcode" );
                }
			}
        }

        [GenWise( RelationID="cc1d24e5-277f-4ce8-a3cd-e3f8060b7665" )]
		public virtual AssociateTypes AssociateTypes
		{
			get 
			{
				if (null == _associateTypes)
				{

					if (!string.IsNullOrEmpty (_typecode) && ! _typecode.Equals(string.Empty))
					{
						AssociateTypesFactory factory = new AssociateTypesFactory();
						// If the factory returns null the cache stays empty, so every later read
						// asks the factory again.
						_associateTypes = factory.Get (_typecode);
					}
					else
					{
						if(_associateTypes != null && _associateTypes.Code.Equals(string.Empty))
						{
							_associateTypes = null;
						}
					}
				}
				return _associateTypes;
			}
					
			set
			{	
				if (_associateTypes != value)
				{
					// Writes the backing field rather than the Typecode property, so no
					// PropertyChanged is raised for Typecode; a null value leaves an empty type
					// code, which Validate then reports.
					if (value == null) _typecode = string.Empty;
					else _typecode = value.Code;
					_associateTypes = value;
				}
			}
        }

        public virtual string VirtualPk
        {
            get
            {
         // Joins the parts with a caret, a null part adding nothing: Namecode "A" and Typecode "B"
         // give "A^B", and a null Namecode with "B" gives "^B".
         string pk = string.Empty;
                if(Namecode!= null) pk +=  Namecode.ToString()   ;
                pk +=  "^" ;
                if(Typecode!= null) pk +=  Typecode.ToString()   ;

                return pk;
            }
        }

		#endregion //Public Properties

		#region IsValid

		[System.ComponentModel.Bindable(false)]
        public virtual bool IsValid
        {
            get
            {
                List<Error> errors = new List<Error>();
                // Validate builds a new list on each read, so the object is valid only when that
                // list comes back empty.
                errors = this.Validate();
                if(errors.Count > 0) return false;
                
                
                return true;
                
            }
        }
		#endregion //IsValid

		#region OnPropertyChanged
		
        // Create the OnPropertyChanged method to raise the event
        protected virtual void OnPropertyChanged(string pPropertyChanged) 
        {
            // With no subscriber the delegate is null and the event is skipped.
            if (null != _propertyChanged)
			{
		        _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
			}
		}
		#endregion //OnPropertyChanged
		
		#region Public Overrides 
		
		public override int GetHashCode()
		{
			// Joins the parts with no separator, so ("AB","C") and ("A","BC") share a hash.
			// Because a null part adds nothing here and Equals treats null as empty, any two equal
			// objects get the same hash.
			string pk = string.Empty;
			if (Namecode != null) pk+= Namecode.ToString();
			if (Typecode != null) pk+= Typecode.ToString();
			return pk.GetHashCode();
		}

		/// <summary>
		/// Two objects count as equal when both key parts match, a null part counting as empty; Searchcode is ignored.
		/// </summary>
		public override bool Equals(
			Object pObject)
		{
			CaseAssoicatesTypes casted = pObject as CaseAssoicatesTypes;
			if(null == casted)return false;
			if(string.Equals(casted.Namecode ?? string.Empty, this.Namecode ?? string.Empty)
				&& string.Equals(casted.Typecode ?? string.Empty, this.Typecode ?? string.Empty)) return true;
			return false;
		}

		#endregion //Public Overrides 

        #region Navigation Members
		AssociateTypes _associateTypes = null;	
        #endregion

		#region Validation
		
 		public virtual List<Error> Validate()
		{
			List<Error> ers = new List<Error>();
			Error brokenRule = ValidateNAMECODEIsRequired();
			if(brokenRule != null)
			{
				ers.Add(brokenRule);
			}
			brokenRule = ValidateTYPECODEIsRequired();
			if(brokenRule != null)
			{
				ers.Add(brokenRule);
			}

			// These checks repeat the required-field tests above, so an empty Namecode yields two
			// errors and an object with both parts empty returns four.
			if (string.IsNullOrEmpty(Namecode))
			{
				ers.Add (new Error("The PK Column (NAMECODE) can not be null!. "));
			}

			if (string.IsNullOrEmpty(Typecode))
			{
				ers.Add (new Error("The PK Column (TYPECODE) can not be null!. "));
			}

			return ers;		
		}
		
		public virtual Error ValidateNAMECODEIsRequired()
		{
			if(string.IsNullOrEmpty(Namecode))
			{
				Error ber = new Error();;
				ber.ErrorMessage = "NAMECODE is required and therefore must have a value.";
				return ber;
			}
			return null;

		}
		public virtual Error ValidateTYPECODEIsRequired()
		{
			if(string.IsNullOrEmpty(Typecode))
			{
				Error ber = new Error();;
				ber.ErrorMessage = "TYPECODE is required and therefore must have a value.";
				return ber;
			}
			return null;

		}
		#endregion //Validation

 	    #region Event Members
        /// <summary>
        /// Kept out of serialization, so a deserialized copy has no subscribers and raises no event
        /// until handlers are added again.
        /// </summary>
        [NonSerialized()]
        protected PropertyChangedEventHandler _propertyChanged;

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { _propertyChanged += value; }
            remove { _propertyChanged -= value; }
        }
		#endregion //Event Members

		#region Private Members
		private string _namecode;
        private string _typecode;
        private string _searchcode;


	
		#endregion //Private Members


	}
}
