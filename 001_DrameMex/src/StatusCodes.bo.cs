/*
 * Represents one status code row with a Code key, a Description, and lazily created lists of the
 * Diary and Matters rows linked to it. Changing Code or Description raises PropertyChanged, and
 * Validate collects every broken rule so IsValid can report the result to bound forms. All members
 * are virtual, so derived types can replace any accessor or rule.
 */
using System; using System.ComponentModel; using DrameMex.Validation; using NHibernate.Criterion; using System.Collections.Generic;

namespace DrameMex
{ [ Serializable()][GenWise(IsDataSourceEntity=true)]public  class StatusCodes : IValidatable , INotifyPropertyChanged {
  #region Private Members 
     [NonSerialized()] protected PropertyChangedEventHandler _propertyChanged;
		private System.String _code;
	private System.String _description;
	
		private System.Collections.Generic.IList<Diary> _diaries;
		private System.Collections.Generic.IList<Matters> _matters;
		#endregion

	#region Public Properties
	public virtual System.String Code 
	{ 
		get 
		{
			return _code; 
		} 
		set 
		{ 
			// Strings compare by value here, so assigning equal text raises no event.
			if (_code!=value) 
			{ 
				_code = value; 
				OnPropertyChanged("Code"); 
			} 
		} 
	} 
	public virtual System.String Description 
	{ 
		get 
		{
			return _description; 
		} 
		set 
		{ 
			if (_description!=value) 
			{ 
				_description = value; 
				OnPropertyChanged("Description"); 
			} 
		} 
	} 
	[GenWise( RelationID="28ee754c-66ea-4cc0-ba82-71471d8cb12e",CollectionOfType=typeof(Diary))]public virtual System.Collections.Generic.IList<Diary> Diaries 
	{ 
		get 
		{
			// The list is created on first read, so the getter never returns null, even for a new
			// object. Unlike Code and Description, the setter raises no PropertyChanged.
			if (_diaries == null) _diaries = new System.Collections.Generic.List<Diary>();			
			return _diaries; 
		} 
		
		set
		{
			if (! ReferenceEquals(_diaries, value))
			{
				_diaries = value;
			}
		}
	} 
	[GenWise( RelationID="71779c0b-f768-434a-88be-87e23a24a994",CollectionOfType=typeof(Matters))]public virtual System.Collections.Generic.IList<Matters> Matters 
	{ 
		get 
		{
			if (_matters == null) _matters = new System.Collections.Generic.List<Matters>();			
			return _matters; 
		} 
		
		set
		{
			if (! ReferenceEquals(_matters, value))
			{
				_matters = value;
			}
		}
	} 
 #endregion

 protected virtual void OnPropertyChanged(string pPropertyChanged)
     {
          if (_propertyChanged != null) _propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
     }

		[Bindable(false)] public virtual bool IsValid
		{
			get
			{
				System.Collections.Generic.List<Error> errors = Validate();
				if (errors.Count > 0) return false;
				return true;
			}
		} 

		public StatusCodes(){	}
		//this is the constructor that is used to set the Primary Keys 
		public StatusCodes( System.String pCode)			
		{
			// Writes the field directly, so no PropertyChanged event fires during construction.
			this._code = pCode ;
		}



		public virtual System.Collections.Generic.List<Error> Validate()
		{
			System.Collections.Generic.List<Error> errors = new System.Collections.Generic.List<Error>();

		Error err = null;
		err = ValidateCODEIsRequired();
			if(err != null )
			{
				errors.Add(err);
			}
		err = ValidateDESCRIPTIONIsRequired();
			if(err != null )
			{
				errors.Add(err);
			}

			// This check overlaps ValidateCODEIsRequired, so an empty Code yields two errors. With
			// Code null and Description "Open", the list holds the required message and the PK
			// message; with both null it holds three.
			if (string.IsNullOrEmpty(Code))
			{
				errors.Add(new Error("The PK Column (CODE) can not be null!. "));
			}

			return errors;
		}

	public virtual Error ValidateCODEIsRequired()
	{
		if (String.IsNullOrEmpty(Code))
		{
			Error error = new Error();
			error.ErrorMessage = "CODE is required and therefore must have a value.";
			return error;
		}
		return null;
	}

	public virtual Error ValidateDESCRIPTIONIsRequired()
	{
		if (String.IsNullOrEmpty(Description))
		{
			Error error = new Error();
			error.ErrorMessage = "DESCRIPTION is required and therefore must have a value.";
			return error;
		}
		return null;
	}

		public event PropertyChangedEventHandler PropertyChanged 
		{ 
			// Handlers are kept in the protected _propertyChanged field so that OnPropertyChanged
			// and derived classes can raise them. The field is not serialized, so a deserialized
			// copy starts with no subscribers.
			add { _propertyChanged += value; } 
			remove { _propertyChanged -= value; } 
		}


	} 

  } 
