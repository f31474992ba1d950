/*
 * Holds one record keyed by a plan code and an associate type, plus an AskUser value, and raises
 * PropertyChanged whenever a setter receives a different value. Equality, hashing and VirtualPk
 * are all built from the two key values only. Validate collects error messages for missing keys,
 * and IsValid just reports whether that list came back empty. The handler field is excluded from
 * serialization, so subscribers never travel with a serialized copy.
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
	public class TemplateCopyAssociates : IValidatable, INotifyPropertyChanged
	{
        #region Constructors
        public TemplateCopyAssociates() {

		}

        /// <summary>
        /// Assigns the backing fields directly, so building an instance raises no PropertyChanged.
        /// </summary>
        public TemplateCopyAssociates(string pPlanCode,string pAssociateType) {
			// you can do something with the primary keys in the constructor
            _planCode = pPlanCode;
            _associateType = pAssociateType;
		
		}
		#endregion // Constructors

		#region Public Properties

        public virtual string PlanCode
        {
            get { return _planCode;}
            set 
            {
			 // String != is an ordinal value comparison, so assigning an equal value leaves the
			 // field alone and raises no event.
			 if (_planCode != value)
                {
                    _planCode = value;
                    OnPropertyChanged( "PlanCode" );
                }
			}
        }

        public virtual string AssociateType
        {
            get { return _associateType;}
            set 
            {
			 if (_associateType != value)
                {
                    _associateType = value;
                    OnPropertyChanged( "AssociateType" );
                }
			}
        }

        public virtual string AskUser
        {
            get { return _askUser;}
            set 
            {
			 if (_askUser != value)
                {
                    _askUser = value;
                    OnPropertyChanged( "AskUser" );
                }
			}
        }

        public virtual string VirtualPk
        {
            get
            {
         // A null key adds nothing while the caret is always written, so PlanCode "P1" with a null
         // AssociateType gives "P1^", and two nulls give "^".
         string pk = string.Empty;
                if(PlanCode!= null) pk +=  PlanCode.ToString()   ;
                pk +=  "^" ;
                if(AssociateType!= null) pk +=  AssociateType.ToString()   ;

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
                // Validate returns a new list, so this first allocation is replaced straight away.
                List<Error> errors = new List<Error>();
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
            // When no handler is attached, the change is stored silently.
            if (null != _propertyChanged)
			{
		        _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
			}
		}
		#endregion //OnPropertyChanged
		
		#region Public Overrides 
		
		public override int GetHashCode()
		{
			string pk = string.Empty;
			// The keys are joined without a separator, so ("AB","C") and ("A","BC") share a hash;
			// that is allowed, because Equals still tells them apart.
			if (PlanCode != null) pk += PlanCode.ToString();
			if (AssociateType != null) pk += AssociateType.ToString();
			return pk.GetHashCode();
		}

		/// <summary>
		/// Equality is decided by comparing PlanCode and AssociateType, a null key counting as empty;
		/// AskUser plays no part.
		/// </summary>
		public override bool Equals(
			Object pObject)
		{
			TemplateCopyAssociates casted = pObject as TemplateCopyAssociates;
			if(null == casted)return false;
			// Null and empty keys count as equal here, which matches GetHashCode, where a null key
			// adds nothing; the comparison is ordinal and case-sensitive.
			if(string.Equals(casted.PlanCode ?? string.Empty, this.PlanCode ?? string.Empty) && string.Equals(casted.AssociateType ?? string.Empty, this.AssociateType ?? string.Empty)) return true;
			return false;
		}

		#endregion //Public Overrides 

		#region Validation
		
 		public virtual List<Error> Validate()
		{
			List<Error> ers = new List<Error>();
			Error brokenRule = ValidatePlanCodeIsRequired();
			if(brokenRule != null)
			{
				ers.Add(brokenRule);
			}
			brokenRule = ValidateAssociateTypeIsRequired();
			if(brokenRule != null)
			{
				ers.Add(brokenRule);
			}

			// Each empty key also fails its required check above, so one empty key yields two
			// errors and an instance with both keys empty yields four.
			if (string.IsNullOrEmpty(PlanCode))
			{
				ers.Add (new Error("The PK Column (PlanCode) can not be null!. "));
			}

			if (string.IsNullOrEmpty(AssociateType))
			{
				ers.Add (new Error("The PK Column (AssociateType) can not be null!. "));
			}

			return ers;		
		}
		
		public virtual Error ValidatePlanCodeIsRequired()
		{
			if(string.IsNullOrEmpty(PlanCode))
			{
				Error ber = new Error();;
				ber.ErrorMessage = "PlanCode is required and therefore must have a value.";
				return ber;
			}
			return null;

		}
		public virtual Error ValidateAssociateTypeIsRequired()
		{
			if(string.IsNullOrEmpty(AssociateType))
			{
				Error ber = new Error();;
				ber.ErrorMessage = "AssociateType is required and therefore must have a value.";
				return ber;
			}
			return null;

		}
		#endregion //Validation

 	    #region Event Members
        /// <summary>
        /// The event accessors wrap this protected field, so subclasses can invoke it directly;
        /// NonSerialized keeps handlers out of serialized state.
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
		private string _planCode;
        private string _associateType;
        private string _askUser;


	
		#endregion //Private Members


	}
}
