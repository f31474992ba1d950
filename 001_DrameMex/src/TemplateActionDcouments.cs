/*
 * Holds a link between an action code and a document code, plus an Optional string, and gives
 * change notification, validation and key-based equality. Each code can resolve to its related
 * record. On first read, TemplateActions or TemplateDocuments is fetched through its factory and
 * cached, and changing the matching code clears that cache. Assigning a related object writes its
 * code back into the key field. Equals, GetHashCode and VirtualPk all depend only on the two
 * codes. Validate reports each code that is missing.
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
	public class TemplateActionDcouments : IValidatable, INotifyPropertyChanged
	{
	



	#region Declarations
		
		#region Fields 
		
		/// <summary>
		/// The handler is NonSerialized, so subscribers are not written out with the entity. After
		/// deserialization it is null, and OnPropertyChanged raises nothing until a handler is
		/// added again.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
			private string _action;
			private string _document;
			private string _optional;
		#endregion
		
		#region Properties
		
		public virtual string Action
		{ 
			get { return  _action  ; } 
			set 
			{
				if( _action ==  value )
				{
					return;
				}
				// Dropping the cached TemplateActions makes the next read of TemplateActions fetch
				// again through the factory, using the new code.
				_templateActions = null;
				_action = value;
				OnPropertyChanged("Action");
			}
		}
		
		public virtual string Document
		{ 
			get { return  _document  ; } 
			set 
			{
				if( _document ==  value )
				{
					return;
				}
				// Document is the lookup key for TemplateDocuments, so the cached record is
				// dropped here in the same way.
				_templateDocuments = null;
				_document = value;
				OnPropertyChanged("Document");
			}
		}
		
		public virtual string Optional
		{ 
			get { return  _optional  ; } 
			set 
			{
				if( _optional ==  value )
				{
					return;
				}
				_optional = value;
				OnPropertyChanged("Optional");
			}
		}
		
		#endregion

		#region Complex Attributes

		private TemplateActions _templateActions;
		[GenWise(RelationID="7cbb058d-0180-4f63-9cd4-6f570bbf6da9")] 
		public virtual TemplateActions TemplateActions 
		{
			get { 
					if(_templateActions == null)
					{				
						// The factory is called only when the code is non-empty. With a null or
						// empty code, and nothing cached, the getter returns null.
						if(!String.IsNullOrEmpty(_action) && !_action.Equals(String.Empty))
						{		
							_templateActions = new TemplateActionsFactory().Get(_action);
						}
						else
						{
							if(_templateActions != null && _templateActions.Actioncode.Equals(string.Empty))
							{								
								_templateActions = null;
							}
						}
					}
					return _templateActions; 
				} 
				// A related object's Actioncode is copied straight into _action, bypassing the
				// Action setter, so no PropertyChanged is raised. Assigning null stores an empty
				// code.
				set 
				{
					if( !(_templateActions == value) )
					{						
						if( value == null ) 
							_action = string.Empty;
						else
							_action = value.Actioncode;
						_templateActions = value;
					}
				}
		}
		

		private TemplateDocuments _templateDocuments;
		[GenWise(RelationID="d260bfb0-1784-4da2-b959-fe0effba0a29")] 
		public virtual TemplateDocuments TemplateDocuments 
		{
			get { 
					if(_templateDocuments == null)
					{				
						if(!String.IsNullOrEmpty(_document) && !_document.Equals(String.Empty))
						{		
							_templateDocuments = new TemplateDocumentsFactory().Get(_document);
						}
						else
						{
							if(_templateDocuments != null && _templateDocuments.Code.Equals(string.Empty))
							{								
								_templateDocuments = null;
							}
						}
					}
					return _templateDocuments; 
				} 
				// Writes the record's Code into _document with no event, or an empty string for
				// null, then caches the record.
				set 
				{
					if( !(_templateDocuments == value) )
					{						
						if( value == null ) 
							_document = string.Empty;
						else
							_document = value.Code;
						_templateDocuments = value;
					}
				}
		}
		
		#endregion

		#region Collections

		
		
		#endregion
		
		#region ValueObject


		/// <summary>
		/// Joins the two codes with "^", and a null code adds nothing. Action "A1" with Document
		/// "D2" gives "A1^D2", and a null Action gives "^D2".
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{			
				string vPk = String.Empty;
					if(this.Action != null)
		vPk += this.Action.ToString();
		vPk += "^";
		if(this.Document != null)
		vPk += this.Document.ToString(); 
				return vPk;
			}

		}
				
		#endregion
		
		#region Event Properties

		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid
		{
			get { 
					// IsValid runs the full Validate on every read and is true only when no errors
					// come back.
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
		
		public TemplateActionDcouments(){}
		/// <summary>
		/// Stores both codes directly into the fields, so no events fire and neither related record
		/// is loaded until it is first read.
		/// </summary>
		public TemplateActionDcouments(
		
			string pAction			
			,	string pDocument			
							)
		{
				this._action = pAction;	
				this._document = pDocument;				
									}
		#endregion

		#region Object Overrides
		
		/// <summary>
		/// Concatenates the codes with no separator and skips nulls, so a null code and "" hash
		/// alike. This matches Equals, which treats null as empty.
		/// </summary>
		public override int GetHashCode()
		{
				string temp = string.Empty;				
				temp = string.Empty;				
				if(this.Action != null)
				temp += this.Action.ToString();
				if(this.Document != null)
				temp += this.Document.ToString();								
				return temp.GetHashCode();			
		}
		
		/// <summary>
		/// Equality compares the action code and the document code separately; a null code counts
		/// as empty.
		/// </summary>
		public override bool Equals(Object pObject)
		{	
			TemplateActionDcouments vComparisonObject = pObject as TemplateActionDcouments;
			// A null argument or an object of another type makes the as-cast yield null, so the
			// method returns false.
			if(! (vComparisonObject is DrameMex.TemplateActionDcouments) )
					return false;
			else
					if(!(string.Equals(vComparisonObject.Action ?? string.Empty, this.Action ?? string.Empty) && string.Equals(vComparisonObject.Document ?? string.Empty, this.Document ?? string.Empty)))
						return false;
					else
						return true;
		}
		
		#endregion
		
		#region Data Validation
		
		/// <summary>
		/// Each empty code is reported twice, once by its required check and once as a key column.
		/// A default instance therefore yields four errors.
		/// </summary>
		public virtual System.Collections.Generic.List<Error> Validate()
		{
			System.Collections.Generic.List<Error> vErrors = new System.Collections.Generic.List<Error>();
			Error vError = ValidateACTIONIsRequired();if(vError != null){vErrors.Add(vError);}
			Error vError1 = ValidateDOCUMENTIsRequired();if(vError1 != null){vErrors.Add(vError1);}						
			if(string.IsNullOrEmpty(this.Action)){	vErrors.Add(new Error("The PK Column (ACTION) can not be null!. ")); }if(string.IsNullOrEmpty(this.Document)){	vErrors.Add(new Error("The PK Column (DOCUMENT) can not be null!. ")); }						
			return vErrors;
		}
		
		/// <summary>
		/// Returns an Error when Action is null or empty, otherwise null. Validate adds only
		/// non-null results.
		/// </summary>
		public virtual Error ValidateACTIONIsRequired()
		{
			if( String.IsNullOrEmpty(Action))
				{
					Error vReturn = new Error();
					vReturn.ErrorMessage = "ACTION is required and therefore must have a value.";
				return vReturn;
				}
			else
				return null;
		}
		
		public virtual Error ValidateDOCUMENTIsRequired()
		{
			if( String.IsNullOrEmpty(Document))
				{
					Error vReturn = new Error();
					vReturn.ErrorMessage = "DOCUMENT is required and therefore must have a value.";
				return vReturn;
				}
			else
				return null;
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
