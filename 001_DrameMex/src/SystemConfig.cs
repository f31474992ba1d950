namespace DrameMex
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using DrameMex.Validation;
	
	/// <summary>
	/// Entity holding system-wide settings, keyed by Scuserid. Members are virtual so NHibernate
	/// can build lazy-loading proxies over it; making any of them non-virtual would break proxy
	/// generation.
	/// </summary>
	[Serializable()]
	[GenWise(IsDataSourceEntity = true)]	
	public class SystemConfig : IValidatable
				, INotifyPropertyChanged
					{
		#region Propertychanged Event Handling
		/// <summary>
		/// Subscribers are left out of serialization, so a deserialized copy starts with no
		/// listeners and has to be hooked up again.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
		/// <summary>
		/// Explicit accessors over the protected field let derived classes raise the event through
		/// OnPropertyChanged without going through the event itself.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged {
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		/// <summary>
		/// Does nothing when there are no subscribers. The name passed in must match the property
		/// name exactly, or data-bound controls will not refresh.
		/// </summary>
		protected virtual void OnPropertyChanged(String pPropertyChanged)
		{
			if(_propertyChanged != null)
				_propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}
		#endregion

		#region Attributes.

		#region Scaccountlink.
		private string _scaccountlink;
		     
		/// <summary>
		/// Gets or Sets the Scaccountlink attribute.
		/// </summary>
		public virtual string Scaccountlink { 
			get
			{
				return _scaccountlink; 
			}
			  set
			{
				// Assigning a value equal to the current one raises no event. String comparison
				// here is by value, so assigning an equal string with a different reference is
				// also silent.
				if(_scaccountlink != value)
				{
					_scaccountlink = value;
					OnPropertyChanged("Scaccountlink");
				}
			}
		}
		#endregion
		#region Sccopyfolder.
		private string _sccopyfolder;
		     
		/// <summary>
		/// Gets or Sets the Sccopyfolder attribute.
		/// </summary>
		public virtual string Sccopyfolder { 
			get
			{
				return _sccopyfolder; 
			}
			  set
			{
				if(_sccopyfolder != value)
				{
					_sccopyfolder = value;
					OnPropertyChanged("Sccopyfolder");
				}
			}
		}
		#endregion
		#region Emailon.
		private string _emailon;
		     
		/// <summary>
		/// Gets or Sets the Emailon attribute.
		/// </summary>
		public virtual string Emailon { 
			get
			{
				return _emailon; 
			}
			  set
			{
				if(_emailon != value)
				{
					_emailon = value;
					OnPropertyChanged("Emailon");
				}
			}
		}
		#endregion
		#region Storagemethod.
		private string _storagemethod;
		     
		/// <summary>
		/// Gets or Sets the Storagemethod attribute.
		/// </summary>
		public virtual string Storagemethod { 
			get
			{
				return _storagemethod; 
			}
			  set
			{
				if(_storagemethod != value)
				{
					_storagemethod = value;
					OnPropertyChanged("Storagemethod");
				}
			}
		}
		#endregion
		#region Scfilenumber.
		private string _scfilenumber;
		     
		/// <summary>
		/// Gets or Sets the Scfilenumber attribute.
		/// </summary>
		public virtual string Scfilenumber { 
			get
			{
				return _scfilenumber; 
			}
			  set
			{
				if(_scfilenumber != value)
				{
					_scfilenumber = value;
					OnPropertyChanged("Scfilenumber");
				}
			}
		}
		#endregion
		#region Scfilestartno.
		/// <summary>
		/// Int16 caps the value at 32767. Null means the column has no value, which is different
		/// from zero.
		/// </summary>
		private Int16? _scfilestartno = null;
     
		/// <summary>
		/// Gets or Sets the Scfilestartno attribute.
		/// </summary>
		public virtual Int16? Scfilestartno { 
			get
			{
				return _scfilestartno; 
			}
			  set
			{
				// Nullable comparison treats null and a value as different, so going from null to
				// 0 or back still raises the event.
				if(_scfilestartno != value)
				{
					_scfilestartno = value;
					OnPropertyChanged("Scfilestartno");
				}
			}
		}
		#endregion
		#region Scimageviewer.
		private string _scimageviewer;
		     
		/// <summary>
		/// Gets or Sets the Scimageviewer attribute.
		/// </summary>
		public virtual string Scimageviewer { 
			get
			{
				return _scimageviewer; 
			}
			  set
			{
				if(_scimageviewer != value)
				{
					_scimageviewer = value;
					OnPropertyChanged("Scimageviewer");
				}
			}
		}
		#endregion
		#region Sclicence.
		private string _sclicence;
		     
		/// <summary>
		/// Gets or Sets the Sclicence attribute.
		/// </summary>
		public virtual string Sclicence { 
			get
			{
				return _sclicence; 
			}
			  set
			{
				if(_sclicence != value)
				{
					_sclicence = value;
					OnPropertyChanged("Sclicence");
				}
			}
		}
		#endregion
		#region Scprecedentfolder.
		private string _scprecedentfolder;
		     
		/// <summary>
		/// Gets or Sets the Scprecedentfolder attribute.
		/// </summary>
		public virtual string Scprecedentfolder { 
			get
			{
				return _scprecedentfolder; 
			}
			  set
			{
				if(_scprecedentfolder != value)
				{
					_scprecedentfolder = value;
					OnPropertyChanged("Scprecedentfolder");
				}
			}
		}
		#endregion
		#region Scprecedentformat.
		private string _scprecedentformat;
		     
		/// <summary>
		/// Gets or Sets the Scprecedentformat attribute.
		/// </summary>
		public virtual string Scprecedentformat { 
			get
			{
				return _scprecedentformat; 
			}
			  set
			{
				if(_scprecedentformat != value)
				{
					_scprecedentformat = value;
					OnPropertyChanged("Scprecedentformat");
				}
			}
		}
		#endregion
		#region Screportfolder.
		private string _screportfolder;
		     
		/// <summary>
		/// Gets or Sets the Screportfolder attribute.
		/// </summary>
		public virtual string Screportfolder { 
			get
			{
				return _screportfolder; 
			}
			  set
			{
				if(_screportfolder != value)
				{
					_screportfolder = value;
					OnPropertyChanged("Screportfolder");
				}
			}
		}
		#endregion
		#region Screportlines.
		/// <summary>
		/// Nullable Int16 where null stands for no value. Holds at most 32767.
		/// </summary>
		private Int16? _screportlines = null;
     
		/// <summary>
		/// Gets or Sets the Screportlines attribute.
		/// </summary>
		public virtual Int16? Screportlines { 
			get
			{
				return _screportlines; 
			}
			  set
			{
				if(_screportlines != value)
				{
					_screportlines = value;
					OnPropertyChanged("Screportlines");
				}
			}
		}
		#endregion
		#region Screportviewer.
		private string _screportviewer;
		     
		/// <summary>
		/// Gets or Sets the Screportviewer attribute.
		/// </summary>
		public virtual string Screportviewer { 
			get
			{
				return _screportviewer; 
			}
			  set
			{
				if(_screportviewer != value)
				{
					_screportviewer = value;
					OnPropertyChanged("Screportviewer");
				}
			}
		}
		#endregion
		#region Scstartform.
		private string _scstartform;
		     
		/// <summary>
		/// Gets or Sets the Scstartform attribute.
		/// </summary>
		public virtual string Scstartform { 
			get
			{
				return _scstartform; 
			}
			  set
			{
				if(_scstartform != value)
				{
					_scstartform = value;
					OnPropertyChanged("Scstartform");
				}
			}
		}
		#endregion
		#region Scsystemname.
		private string _scsystemname;
		     
		/// <summary>
		/// Gets or Sets the Scsystemname attribute.
		/// </summary>
		public virtual string Scsystemname { 
			get
			{
				return _scsystemname; 
			}
			  set
			{
				if(_scsystemname != value)
				{
					_scsystemname = value;
					OnPropertyChanged("Scsystemname");
				}
			}
		}
		#endregion
		#region Scuserid.
		private string _scuserid;
     
     
		/// <summary>
		/// Gets or Sets the Scuserid attribute.
		/// </summary>
		public virtual string Scuserid { 
			get
			{
				return _scuserid; 
			}
			  set
			{
				if(_scuserid != value)
				{
					_scuserid = value;
					OnPropertyChanged("Scuserid");
				}
			}
		}
		#endregion
		#region Scusernumbers.
		/// <summary>
		/// Nullable Int16; null is not the same as zero and must be checked before the value is
		/// used.
		/// </summary>
		private Int16? _scusernumbers = null;
     
		/// <summary>
		/// Gets or Sets the Scusernumbers attribute.
		/// </summary>
		public virtual Int16? Scusernumbers { 
			get
			{
				return _scusernumbers; 
			}
			  set
			{
				if(_scusernumbers != value)
				{
					_scusernumbers = value;
					OnPropertyChanged("Scusernumbers");
				}
			}
		}
		#endregion
		#region Scwpfolder.
		private string _scwpfolder;
		     
		/// <summary>
		/// Gets or Sets the Scwpfolder attribute.
		/// </summary>
		public virtual string Scwpfolder { 
			get
			{
				return _scwpfolder; 
			}
			  set
			{
				if(_scwpfolder != value)
				{
					_scwpfolder = value;
					OnPropertyChanged("Scwpfolder");
				}
			}
		}
		#endregion
		#region Scwpproduct.
		private string _scwpproduct;
		     
		/// <summary>
		/// Gets or Sets the Scwpproduct attribute.
		/// </summary>
		public virtual string Scwpproduct { 
			get
			{
				return _scwpproduct; 
			}
			  set
			{
				if(_scwpproduct != value)
				{
					_scwpproduct = value;
					OnPropertyChanged("Scwpproduct");
				}
			}
		}
		#endregion
		#region Wpdelimiter.
		private string _wpdelimiter;
		     
		/// <summary>
		/// Gets or Sets the Wpdelimiter attribute.
		/// </summary>
		public virtual string Wpdelimiter { 
			get
			{
				return _wpdelimiter; 
			}
			  set
			{
				if(_wpdelimiter != value)
				{
					_wpdelimiter = value;
					OnPropertyChanged("Wpdelimiter");
				}
			}
		}
		#endregion
		#region Wpdelimiterend.
		private string _wpdelimiterend;
		     
		/// <summary>
		/// Gets or Sets the Wpdelimiterend attribute.
		/// </summary>
		public virtual string Wpdelimiterend { 
			get
			{
				return _wpdelimiterend; 
			}
			  set
			{
				if(_wpdelimiterend != value)
				{
					_wpdelimiterend = value;
					OnPropertyChanged("Wpdelimiterend");
				}
			}
		}
		#endregion
		#region Scwpformat.
		private string _scwpformat;
		     
		/// <summary>
		/// Gets or Sets the Scwpformat attribute.
		/// </summary>
		public virtual string Scwpformat { 
			get
			{
				return _scwpformat; 
			}
			  set
			{
				if(_scwpformat != value)
				{
					_scwpformat = value;
					OnPropertyChanged("Scwpformat");
				}
			}
		}
		#endregion
		#region Scaccountfolder.
		private string _scaccountfolder;
		     
		/// <summary>
		/// Gets or Sets the Scaccountfolder attribute.
		/// </summary>
		public virtual string Scaccountfolder { 
			get
			{
				return _scaccountfolder; 
			}
			  set
			{
				if(_scaccountfolder != value)
				{
					_scaccountfolder = value;
					OnPropertyChanged("Scaccountfolder");
				}
			}
		}
		#endregion
		#region Scimagesort.
		private string _scimagesort;
		     
		/// <summary>
		/// Gets or Sets the Scimagesort attribute.
		/// </summary>
		public virtual string Scimagesort { 
			get
			{
				return _scimagesort; 
			}
			  set
			{
				if(_scimagesort != value)
				{
					_scimagesort = value;
					OnPropertyChanged("Scimagesort");
				}
			}
		}
		#endregion
		#region Sctrackrefnum.
		/// <summary>
		/// Nullable Int16; null is not the same as zero.
		/// </summary>
		private Int16? _sctrackrefnum = null;
     
		/// <summary>
		/// Gets or Sets the Sctrackrefnum attribute.
		/// </summary>
		public virtual Int16? Sctrackrefnum { 
			get
			{
				return _sctrackrefnum; 
			}
			  set
			{
				if(_sctrackrefnum != value)
				{
					_sctrackrefnum = value;
					OnPropertyChanged("Sctrackrefnum");
				}
			}
		}
		#endregion
		#region Scind1.
		private string _scind1;
		     
		/// <summary>
		/// Gets or Sets the Scind1 attribute.
		/// </summary>
		public virtual string Scind1 { 
			get
			{
				return _scind1; 
			}
			  set
			{
				if(_scind1 != value)
				{
					_scind1 = value;
					OnPropertyChanged("Scind1");
				}
			}
		}
		#endregion
		#region Scind2.
		private string _scind2;
		     
		/// <summary>
		/// Gets or Sets the Scind2 attribute.
		/// </summary>
		public virtual string Scind2 { 
			get
			{
				return _scind2; 
			}
			  set
			{
				if(_scind2 != value)
				{
					_scind2 = value;
					OnPropertyChanged("Scind2");
				}
			}
		}
		#endregion
		#region Scind3.
		private string _scind3;
     
     
		/// <summary>
		/// Gets or Sets the Scind3 attribute.
		/// </summary>
		public virtual string Scind3 { 
			get
			{
				return _scind3; 
			}
			  set
			{
				if(_scind3 != value)
				{
					_scind3 = value;
					OnPropertyChanged("Scind3");
				}
			}
		}
		#endregion
		#region Scind4.
		private string _scind4;
     
     
		/// <summary>
		/// Gets or Sets the Scind4 attribute.
		/// </summary>
		public virtual string Scind4 { 
			get
			{
				return _scind4; 
			}
			  set
			{
				if(_scind4 != value)
				{
					_scind4 = value;
					OnPropertyChanged("Scind4");
				}
			}
		}
		#endregion
		#region Scind5.
		private string _scind5;
     
     
		/// <summary>
		/// Gets or Sets the Scind5 attribute.
		/// </summary>
		public virtual string Scind5 { 
			get
			{
				return _scind5; 
			}
			  set
			{
				if(_scind5 != value)
				{
					_scind5 = value;
					OnPropertyChanged("Scind5");
				}
			}
		}
		#endregion
		#region Scind6.
		private string _scind6;
     
     
		/// <summary>
		/// Gets or Sets the Scind6 attribute.
		/// </summary>
		public virtual string Scind6 { 
			get
			{
				return _scind6; 
			}
			  set
			{
				if(_scind6 != value)
				{
					_scind6 = value;
					OnPropertyChanged("Scind6");
				}
			}
		}
		#endregion
		#region Scind7.
		private string _scind7;
     
     
		/// <summary>
		/// Gets or Sets the Scind7 attribute.
		/// </summary>
		public virtual string Scind7 { 
			get
			{
				return _scind7; 
			}
			  set
			{
				if(_scind7 != value)
				{
					_scind7 = value;
					OnPropertyChanged("Scind7");
				}
			}
		}
		#endregion
		#region Scind8.
		private string _scind8;
     
     
		/// <summary>
		/// Gets or Sets the Scind8 attribute.
		/// </summary>
		public virtual string Scind8 { 
			get
			{
				return _scind8; 
			}
			  set
			{
				if(_scind8 != value)
				{
					_scind8 = value;
					OnPropertyChanged("Scind8");
				}
			}
		}
		#endregion
		#region Scind9.
		private string _scind9;
     
     
		/// <summary>
		/// Gets or Sets the Scind9 attribute.
		/// </summary>
		public virtual string Scind9 { 
			get
			{
				return _scind9; 
			}
			  set
			{
				if(_scind9 != value)
				{
					_scind9 = value;
					OnPropertyChanged("Scind9");
				}
			}
		}
		#endregion
		#region Scind10.
		private string _scind10;
		     
		/// <summary>
		/// Gets or Sets the Scind10 attribute.
		/// </summary>
		public virtual string Scind10 { 
			get
			{
				return _scind10; 
			}
			  set
			{
				if(_scind10 != value)
				{
					_scind10 = value;
					OnPropertyChanged("Scind10");
				}
			}
		}
		#endregion
		#region Scind11.
		private string _scind11;
		     
		/// <summary>
		/// Gets or Sets the Scind11 attribute.
		/// </summary>
		public virtual string Scind11 { 
			get
			{
				return _scind11; 
			}
			  set
			{
				if(_scind11 != value)
				{
					_scind11 = value;
					OnPropertyChanged("Scind11");
				}
			}
		}
		#endregion
		#region Scind12.
		private string _scind12;
     
     
		/// <summary>
		/// Gets or Sets the Scind12 attribute.
		/// </summary>
		public virtual string Scind12 { 
			get
			{
				return _scind12; 
			}
			  set
			{
				if(_scind12 != value)
				{
					_scind12 = value;
					OnPropertyChanged("Scind12");
				}
			}
		}
		#endregion
		#endregion

		#region Constructors.
		/// <summary>
		/// Parameterless constructor required by NHibernate for materialization. The key is left
		/// null, so Validate reports errors until Scuserid is set.
		/// </summary>
		public SystemConfig(){ }
		/// <summary>
		/// Writes the field directly, so no PropertyChanged is raised for the key during
		/// construction.
		/// </summary>
		public SystemConfig(String pScuserid)
		{
			_scuserid = pScuserid;
		}
		#endregion

		#region IValidatable Members.
		/// <summary>
		/// Hidden from data binding so grids do not show it as a column. Every read runs a full
		/// Validate.
		/// </summary>
		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid 
		{
			get
			{
				// Valid only when Validate returns no errors at all.
				List<Error> lErrorList = Validate();
				if(lErrorList.Count>0)
					return false;
				else
					return true;
			}
		}
		
		/// <summary>
		/// Returns every error found rather than stopping at the first one. An empty list means the
		/// entity is valid.
		/// </summary>
		public virtual List<Error> Validate()
		{
			List<Error> lReturnList = new List<Error>();

			Error lErrorToValidate;

			#region Check for Non Nullable Properties.

		// A null or empty Scuserid adds two errors, this one and the key check below, so a missing
		// key gives a count of 2.
		lErrorToValidate = ValidateSCUSERIDIsRequired();
		             if (lErrorToValidate != null){
		                lReturnList.Add(lErrorToValidate);
		             }

			//Scuserid cannot be null as it is a primary key column.
			if (string.IsNullOrEmpty(Scuserid)){
				lReturnList.Add(new Error("The PK Column (SCUSERID) can not be null!. "));
			}



		#endregion

			return lReturnList;

		}

	#region ValidateSCUSERIDIsRequired.
	/// <summary>
	/// Returns null when Scuserid is non-empty. An empty string fails just as null does.
	/// </summary>
	public virtual Error ValidateSCUSERIDIsRequired(){
		if (string.IsNullOrEmpty(Scuserid))
		{
			Error lReturnValue = new Error();
			lReturnValue.ErrorMessage = "SCUSERID is required and therefore must have a value.";
			return lReturnValue;
		}
		return null; 
	}
	#endregion
		#endregion	
	}
}
