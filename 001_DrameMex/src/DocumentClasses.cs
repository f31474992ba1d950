/*
 * Entity for a document class keyed by Classcode, with a description and change notification.
 * Setters raise PropertyChanged only on a real change, and Validate reports a missing Classcode.
 */
using System; 
using DrameMex.Validation;
namespace DrameMex
{
	[Serializable]
	[GenWise(IsDataSourceEntity=true)]
	public class DocumentClasses: DrameMex.Validation.IValidatable, System.ComponentModel.INotifyPropertyChanged
	{
		
		#region Member Variables
		
	

		[NonSerialized]
		protected System.ComponentModel.PropertyChangedEventHandler _propertyChanged;

		private string _classcode;
		private string _classdescription;
		#endregion


		#region Constructors
		        public DocumentClasses()
        {
        }
        /// <summary>
        /// Assigns the field directly, so building an instance with a code raises no
        /// PropertyChanged.
        /// </summary>
        public DocumentClasses(string pClasscode)
        {
            _classcode = pClasscode;
        }

		#endregion Constructors

		#region Public Properties

        
        public virtual string Classcode
        {
        	get
				{
					return _classcode;
				}
        	set
				{
					if (_classcode != value)
					{
						_classcode = value;
						OnPropertyChanged("Classcode");
					}
				}
        }
        
        public virtual string Classdescription
        {
        	get
				{
					return _classdescription;
				}
        	set
				{
					if (_classdescription != value)
					{
						_classdescription = value;
						OnPropertyChanged("Classdescription");
					}
				}
        }
        
		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get
			{
				System.Collections.Generic.List<Error> errors = Validate();
				if (errors.Count > 0)
					return false;
				
				return true;
			}
			
		}
		#endregion

		#region Protected Functions
		#region OnPropertyChanged

		protected virtual void OnPropertyChanged(string pPropertyChanged)
		{
			if (_propertyChanged != null)
				_propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(pPropertyChanged));
		}
		
		#endregion

		#endregion
		#region Validate Functions

		/// <summary>
		/// A null or empty Classcode yields two errors, the required message from
		/// ValidateCLASSCODEIsRequired and the primary-key message below; a code such as "LTR"
		/// yields none, so IsValid is true.
		/// </summary>
		public virtual System.Collections.Generic.List<DrameMex.Error> Validate()
		{
			var errors = new System.Collections.Generic.List<DrameMex.Error>();
			
			DrameMex.Error e = ValidateCLASSCODEIsRequired();
			if (e != null)
			{
				errors.Add(e);
			}
			
			if(string.IsNullOrEmpty(this.Classcode))
			{
				errors.Add(new DrameMex.Error("The PK Column (CLASSCODE) can not be null!. "));
			}

			
			return errors;
 		}
		
		/// <summary>
		/// Returns null when Classcode has any characters, even only spaces, and a new Error
		/// otherwise, so callers test the result for null.
		/// </summary>
		public virtual Error ValidateCLASSCODEIsRequired()
		{
			if(string.IsNullOrEmpty(this.Classcode))
			{
				var error = new Error();
				
				error.ErrorMessage = "CLASSCODE is required and therefore must have a value.";
				
				return error;
			}
		
			return null;
		}
		#endregion
		
		#region Events

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged
        {
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		
		#endregion
	}
}
