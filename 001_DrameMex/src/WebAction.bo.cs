/*
 * Represents one web action row: a read-only ActionID, an editable Description that raises
 * PropertyChanged when it changes, and a lazily created list of its WebForms_Action links.
 * Validation follows the shared IValidatable shape, but this class checks no rule.
 */
using System; using System.ComponentModel; using DrameMex.Validation; using NHibernate.Criterion; using System.Collections.Generic;

namespace DrameMex
{ [ Serializable()][GenWise(IsDataSourceEntity=true)]public  class WebAction : IValidatable , INotifyPropertyChanged {
  #region Private Members 
     [NonSerialized()] protected PropertyChangedEventHandler _propertyChanged;
		private System.Int32 _actionID;
	private System.String _description;
	
		private System.Collections.Generic.IList<WebForms_Action> _webForms_Actions;
		#endregion

	#region Public Properties
	/// <summary>
	/// There is no setter, so code outside the class cannot change the ID. A new instance reports
	/// Int32.MinValue, the value the constructor puts in.
	/// </summary>
	public virtual System.Int32 ActionID 
	{ 
		get 
		{
			return _actionID; 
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
	[GenWise( RelationID="00c28a10-1b85-4a8c-8e88-423082cb0614",CollectionOfType=typeof(WebForms_Action))]public virtual System.Collections.Generic.IList<WebForms_Action> WebForms_Actions 
	{ 
		get 
		{
			// The list is created on first read, so callers can add links to a new action without
			// assigning a list first.
			if (_webForms_Actions == null) _webForms_Actions = new System.Collections.Generic.List<WebForms_Action>();			
			return _webForms_Actions; 
		} 
		
		set
		{
			if (! ReferenceEquals(_webForms_Actions, value))
			{
				_webForms_Actions = value;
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

		public WebAction(){_actionID = System.Int32.MinValue;	}


		/// <summary>
		/// Returns an empty list, so IsValid is true unless a derived class overrides Validate.
		/// </summary>
		public virtual System.Collections.Generic.List<Error> Validate()
		{
			System.Collections.Generic.List<Error> errors = new System.Collections.Generic.List<Error>();


			return errors;
		}


		public event PropertyChangedEventHandler PropertyChanged 
		{ 
			add { _propertyChanged += value; } 
			remove { _propertyChanged -= value; } 
		}


	} 

  } 
