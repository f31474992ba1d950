/*
 * Entity linking a form id to an action id, with change notification, validation and equality
 * based on the two ids. Each id can resolve to its related record, WebForms or WebAction. The
 * record is fetched through a factory on first read and cached until the id changes. Zero and
 * int.MinValue both mean "no link": the getters make no lookup for either value, and clearing a
 * related object stores int.MinValue.
 */
using System;
using System.Collections.Generic;
using DrameMex.Validation;
using System.ComponentModel;
using DrameMex;


namespace DrameMex 
{
	[Serializable]
	[GenWise(IsDataSourceEntity=true)] 
	public class WebForms_Action : IValidatable, INotifyPropertyChanged
	{
	



	#region Declarations
		
		#region Fields 
		
		/// <summary>
		/// Not serialized, so a deserialized instance has no subscribers until handlers are added
		/// again.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
			private int _formID;
			private int _actionID;
		#endregion
		
		#region Properties
		
		public virtual int FormID
		{ 
			get { return  _formID  ; } 
			set 
			{
				if( _formID ==  value )
				{
					return;
				}
				// FormID keys the WebForms lookup, so the cached form is dropped and fetched again
				// on the next read.
				_webForms = null;
				_formID = value;
				OnPropertyChanged("FormID");
			}
		}
		
		public virtual int ActionID
		{ 
			get { return  _actionID  ; } 
			set 
			{
				if( _actionID ==  value )
				{
					return;
				}
				_webAction = null;
				_actionID = value;
				OnPropertyChanged("ActionID");
			}
		}
		
		#endregion

		#region Complex Attributes

		private WebAction _webAction;
		[GenWise(RelationID="00c28a10-1b85-4a8c-8e88-423082cb0614")] 
		public virtual WebAction WebAction 
		{
			get { 
					if(_webAction == null)
					{				
						// When ActionID is 0 or int.MinValue, no factory call is made and null is
						// returned.
						if(!ActionID.Equals(0) && !ActionID.Equals(int.MinValue))
						{		
							_webAction = new WebActionFactory().Get(_actionID);
						}
						else
						{
							if(_webAction != null && _webAction.ActionID.Equals(int.MinValue))
							{								
								_webAction = null;
							}
						}
					}
					return _webAction; 
				} 
				set 
				{
					if( !(_webAction == value) )
					{						
						// Clearing the link stores int.MinValue, not 0, as the id. It writes the
						// field directly, so no PropertyChanged is raised.
						if(value == null)
							_actionID = int.MinValue;
						else
							_actionID = value.ActionID;						
						_webAction = value;
					}
				}
		}
		

		private WebForms _webForms;
		[GenWise(RelationID="a94e8e23-8f91-428b-9bbb-6f44620da100")] 
		public virtual WebForms WebForms 
		{
			get { 
					if(_webForms == null)
					{				
						if(!FormID.Equals(0) && !FormID.Equals(int.MinValue))
						{		
							_webForms = new WebFormsFactory().Get(_formID);
						}
						else
						{
							if(_webForms != null && _webForms.FormId.Equals(int.MinValue))
							{								
								_webForms = null;
							}
						}
					}
					return _webForms; 
				} 
				set 
				{
					if( !(_webForms == value) )
					{						
						// Copies the form's FormId into _formID, or int.MinValue for null, without
						// going through the FormID setter.
						if(value == null)
							_formID = int.MinValue;
						else
							_formID = value.FormId;						
						_webForms = value;
					}
				}
		}
		
		#endregion

		#region Collections

		
		
		#endregion
		
		#region ValueObject


		/// <summary>
		/// Joins the two ids with "^": FormID 12 and ActionID 3 give "12^3".
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{			
				string vPk = String.Empty;
					
				vPk += this.FormID.ToString();
				vPk += "^";
				vPk += this.ActionID.ToString(); 
				return vPk;
			}

		}
				
		#endregion
		
		#region Event Properties

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get { 
					List<Error> temp = Validate();
					if ( temp.Count > 0 )
					{
						return false;
					}							
					else
						return true;	
			}
				
		}				
		
		#endregion	
		
		#endregion
		
		#region Methods
				
		protected virtual void OnPropertyChanged( string pPropertyChanged )
		{
			if ( _propertyChanged != null )
			{
				_propertyChanged (this, new PropertyChangedEventArgs(pPropertyChanged));
			}
		}
				
		#endregion
		
		#region Constructor
		
		public WebForms_Action(){}
		public WebForms_Action(
		
			int pFormID			
			,	int pActionID			
							)
		{
				this._formID = pFormID;	
				this._actionID = pActionID;				
									}
		#endregion

		#region Object Overrides
		
		/// <summary>
		/// Concatenates the ids with no separator, so 12 and 3 give "123", the same string as 1 and
		/// 23. Equals still tells those two apart.
		/// </summary>
		public override int GetHashCode()
		{
				string temp = string.Empty;				
				temp = string.Empty;								
				temp += this.FormID.ToString();
				temp += this.ActionID.ToString();								
				return temp.GetHashCode();			
		}
		
		/// <summary>
		/// Equality is decided by comparing FormID and ActionID.
		/// </summary>
		public override bool Equals(Object pObject)
		{	
			WebForms_Action vComparisonObject = pObject as WebForms_Action;
			// A null argument or a different type fails the cast and returns false.
			if(! (vComparisonObject is DrameMex.WebForms_Action) )
					return false;
			else
					if(!(vComparisonObject.FormID == this.FormID && vComparisonObject.ActionID == this.ActionID))
						return false;
					else
						return true;
		}
		
		#endregion
		
		#region Data Validation
		
		/// <summary>
		/// Only an id of exactly 0 is reported here. The int.MinValue stored when a related object
		/// is set to null is not flagged by these checks.
		/// </summary>
		public virtual System.Collections.Generic.List<Error> Validate()
		{
			System.Collections.Generic.List<Error> vErrors = new System.Collections.Generic.List<Error>();
			if(this.FormID.Equals(0)){	vErrors.Add(new Error("The PK Column (FormID) can not be null!. ")); }
			if(this.ActionID.Equals(0)){	vErrors.Add(new Error("The PK Column (ActionID) can not be null!. ")); }						
			return vErrors;
		}		

		#endregion
		
		#region Events

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				_propertyChanged += value;
			}
			remove
			{
				_propertyChanged -= value;
			}
		}
		
		#endregion
		

	
			
	}
}
