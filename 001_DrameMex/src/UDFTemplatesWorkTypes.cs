/*
 * Entity with a four-part key: Udfile, Uduvcode, Udwkcode and the short Udseq, plus an
 * IncludeInMatterCopy string outside the key. Udfile and Uduvcode together locate a
 * SystemUserDefinedFields record. That record is fetched on first read and cached until either of
 * those two fields changes. Assigning a record writes its Fileprefix and Fieldname back into those
 * two fields. Equals, GetHashCode and VirtualPk use all four key parts. Validate reports empty
 * strings and a zero sequence.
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
	public class UDFTemplatesWorkTypes : IValidatable, INotifyPropertyChanged
	{
	



	#region Declarations
		
		#region Fields 
		
		/// <summary>
		/// The handler is not serialized, so a deserialized instance raises no events until
		/// handlers are re-added.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
			private string _uduvcode;
			private string _udfile;
			private string _udwkcode;
			private short _udseq;
			private string _includeInMatterCopy;
		#endregion
		
		#region Properties
		
		public virtual string Uduvcode
		{ 
			get { return  _uduvcode  ; } 
			set 
			{
				if( _uduvcode ==  value )
				{
					return;
				}
				// Uduvcode is half of the SystemUserDefinedFields lookup, so changing it drops the
				// cached record.
				_systemUserDefinedFields = null;
				_uduvcode = value;
				OnPropertyChanged("Uduvcode");
			}
		}
		
		public virtual string Udfile
		{ 
			get { return  _udfile  ; } 
			set 
			{
				if( _udfile ==  value )
				{
					return;
				}
				// Udfile is the other half of that lookup and clears the cache the same way.
				_systemUserDefinedFields = null;
				_udfile = value;
				OnPropertyChanged("Udfile");
			}
		}
		
		public virtual string Udwkcode
		{ 
			get { return  _udwkcode  ; } 
			set 
			{
				if( _udwkcode ==  value )
				{
					return;
				}
				// Udwkcode is not used in the related lookup, so the cached record is kept.
				_udwkcode = value;
				OnPropertyChanged("Udwkcode");
			}
		}
		
		public virtual short Udseq
		{ 
			get { return  _udseq  ; } 
			set 
			{
				if( _udseq ==  value )
				{
					return;
				}
				_udseq = value;
				OnPropertyChanged("Udseq");
			}
		}
		
		/// <summary>
		/// IncludeInMatterCopy is not part of the key. Equals, GetHashCode and VirtualPk all ignore
		/// it.
		/// </summary>
		public virtual string IncludeInMatterCopy
		{ 
			get { return  _includeInMatterCopy  ; } 
			set 
			{
				if( _includeInMatterCopy ==  value )
				{
					return;
				}
				_includeInMatterCopy = value;
				OnPropertyChanged("IncludeInMatterCopy");
			}
		}
		
		#endregion

		#region Complex Attributes

		private SystemUserDefinedFields _systemUserDefinedFields;
		[GenWise(RelationID="bc3ac73e-d54c-4bf6-b41a-3c8923fd01f7")] 
		public virtual SystemUserDefinedFields SystemUserDefinedFields 
		{
			get { 
					if(_systemUserDefinedFields == null)
					{				
						// Fetch receives the file first and the code second, and is called only
						// when both are non-empty. Otherwise the getter returns null.
						if(!String.IsNullOrEmpty(_udfile) && !_udfile.Equals(String.Empty) && !String.IsNullOrEmpty(_uduvcode) && !_uduvcode.Equals(String.Empty))
						{		
							_systemUserDefinedFields = new SystemUserDefinedFieldsFactory().Fetch(_udfile, _uduvcode);
						}
						else
						{
							if(_systemUserDefinedFields != null && (_systemUserDefinedFields.Fileprefix.Equals(string.Empty) || _systemUserDefinedFields.Fieldname.Equals(string.Empty)))
							{								
								_systemUserDefinedFields = null;
							}
						}
					}
					return _systemUserDefinedFields; 
				} 
				set 
				{
					// An assigned record's Fileprefix goes to _udfile and its Fieldname to
					// _uduvcode, bypassing the property setters, so no events fire. Assigning null
					// sets both to an empty string.
					if( !(_systemUserDefinedFields == value) )
					{						
						if( value == null ) 
							_udfile = string.Empty;
						else
							_udfile = value.Fileprefix;
						
						if( value == null ) 
							_uduvcode = string.Empty;
						else
							_uduvcode = value.Fieldname;
						_systemUserDefinedFields = value;
					}
				}
		}
		

		#endregion

		#region Collections

		
		
		#endregion
		
		#region ValueObject


		/// <summary>
		/// Key parts in the order file, code, work code, sequence, joined by "^". "F", "U", "W" and
		/// 3 give "F^U^W^3". Null strings add nothing, so a default instance gives "^^^0".
		/// </summary>
		public virtual string VirtualPk
		{
			get
			{			
				string vPk = String.Empty;
					if(this.Udfile != null)
		vPk += this.Udfile.ToString();
		vPk += "^";
		if(this.Uduvcode != null)
		vPk += this.Uduvcode.ToString();
		vPk += "^";
		if(this.Udwkcode != null)
		vPk += this.Udwkcode.ToString();
		vPk += "^";
		vPk += this.Udseq.ToString(); 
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
		
		public UDFTemplatesWorkTypes(){}
		/// <summary>
		/// The parameters come file first and code second, matching the key order. The values go
		/// straight into the fields with no events raised.
		/// </summary>
		public UDFTemplatesWorkTypes(
		
			string pUdfile			
			,	string pUduvcode			
			,	string pUdwkcode			
			,	short pUdseq			
							)
		{
				this._uduvcode = pUduvcode;	
				this._udfile = pUdfile;	
				this._udwkcode = pUdwkcode;	
				this._udseq = pUdseq;				
									}
		#endregion

		#region Object Overrides
		
		public override int GetHashCode()
		{
				string temp = string.Empty;				
				temp = string.Empty;				
				if(this.Udfile != null)
				temp += this.Udfile.ToString();
				if(this.Uduvcode != null)
				temp += this.Uduvcode.ToString();
				if(this.Udwkcode != null)
				temp += this.Udwkcode.ToString();
				// Udseq is always appended, so a sequence of 0 adds "0". Null strings add nothing,
				// which agrees with Equals treating null as empty.
				temp += this.Udseq.ToString();								
				return temp.GetHashCode();			
		}
		
		/// <summary>
		/// Equality compares each key part in turn; a null string part counts as empty.
		/// </summary>
		public override bool Equals(Object pObject)
		{	
			UDFTemplatesWorkTypes vComparisonObject = pObject as UDFTemplatesWorkTypes;
			if(! (vComparisonObject is DrameMex.UDFTemplatesWorkTypes) )
					return false;
			else
					if(!(string.Equals(vComparisonObject.Udfile ?? string.Empty, this.Udfile ?? string.Empty) && string.Equals(vComparisonObject.Uduvcode ?? string.Empty, this.Uduvcode ?? string.Empty) && string.Equals(vComparisonObject.Udwkcode ?? string.Empty, this.Udwkcode ?? string.Empty) && vComparisonObject.Udseq == this.Udseq))
						return false;
					else
						return true;
		}
		
		#endregion
		
		#region Data Validation
		
		public virtual System.Collections.Generic.List<Error> Validate()
		{
			System.Collections.Generic.List<Error> vErrors = new System.Collections.Generic.List<Error>();
			Error vError = ValidateUDUVCODEIsRequired();if(vError != null){vErrors.Add(vError);}
			Error vError1 = ValidateUDFILEIsRequired();if(vError1 != null){vErrors.Add(vError1);}			
			Error vError2 = ValidateUDWKCODEIsRequired();if(vError2 != null){vErrors.Add(vError2);}			
			// A Udseq of 0 counts as a missing key part. A default instance produces seven errors:
			// three required-value errors plus four key-column errors.
			if(string.IsNullOrEmpty(this.Udfile)){	vErrors.Add(new Error("The PK Column (UDFILE) can not be null!. ")); }if(string.IsNullOrEmpty(this.Uduvcode)){	vErrors.Add(new Error("The PK Column (UDUVCODE) can not be null!. ")); }if(string.IsNullOrEmpty(this.Udwkcode)){	vErrors.Add(new Error("The PK Column (UDWKCODE) can not be null!. ")); }if(this.Udseq.Equals(0)){	vErrors.Add(new Error("The PK Column (UDSEQ) can not be null!. ")); }						
			return vErrors;
		}
		
		/// <summary>
		/// Returns an Error when Uduvcode is null or empty, otherwise null. Validate adds only the
		/// non-null results.
		/// </summary>
		public virtual Error ValidateUDUVCODEIsRequired()
		{
			if( String.IsNullOrEmpty(Uduvcode))
				{
					Error vReturn = new Error();
					vReturn.ErrorMessage = "UDUVCODE is required and therefore must have a value.";
				return vReturn;
				}
			else
				return null;
		}
		
		public virtual Error ValidateUDFILEIsRequired()
		{
			if( String.IsNullOrEmpty(Udfile))
				{
					Error vReturn = new Error();
					vReturn.ErrorMessage = "UDFILE is required and therefore must have a value.";
				return vReturn;
				}
			else
				return null;
		}
		
		public virtual Error ValidateUDWKCODEIsRequired()
		{
			if( String.IsNullOrEmpty(Udwkcode))
				{
					Error vReturn = new Error();
					vReturn.ErrorMessage = "UDWKCODE is required and therefore must have a value.";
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
