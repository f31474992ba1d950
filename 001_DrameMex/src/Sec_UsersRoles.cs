/*
 * Represents one user-to-role assignment keyed by the pair UserID and RoleID. When UserID or
 * RoleID changes, that property raises PropertyChanged and drops its cached related object. The
 * Sec_Users and Sec_Roles properties load that object on first read through their factories, and
 * when assigned they write the key field back. Equality, hashing and VirtualPk are all built from
 * the two IDs, and Validate reports empty IDs as errors.
 */
namespace DrameMex
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using DrameMex.Validation;
	
	[Serializable()]
	[GenWise(IsDataSourceEntity = true)]	
	public class Sec_UsersRoles : IValidatable
				, INotifyPropertyChanged
					{
		#region Propertychanged Event Handling
		/// <summary>
		/// Marked non-serialized so subscribers are not written out; after deserialization the
		/// field is null, which OnPropertyChanged checks before raising.
		/// </summary>
		[NonSerialized]
		protected PropertyChangedEventHandler _propertyChanged;
		public event PropertyChangedEventHandler PropertyChanged {
			add { _propertyChanged += value; }
			remove { _propertyChanged -= value; }
		}
		protected virtual void OnPropertyChanged(String pPropertyChanged)
		{
			if(_propertyChanged != null)
				_propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
		}
		#endregion

		#region Attributes.

		#region UserID.
		private string _userID;
     
     
		/// <summary>
		/// Gets or Sets the UserID attribute.
		/// </summary>
		public virtual string UserID { 
			get
			{
				return _userID; 
			}
			  set
			{
				if(_userID != value)
				{
					// Dropping the cached user first makes the next read of Sec_Users reload it
					// for the new ID.
					_sec_Users = null;
					_userID = value;
					OnPropertyChanged("UserID");
				}
			}
		}
		#endregion
		#region RoleID.
		private string _roleID;
     
     
		/// <summary>
		/// Gets or Sets the RoleID attribute.
		/// </summary>
		public virtual string RoleID { 
			get
			{
				return _roleID; 
			}
			  set
			{
				if(_roleID != value)
				{
					_sec_Roles = null;
					_roleID = value;
					OnPropertyChanged("RoleID");
				}
			}
		}
		#endregion
		#region Sec_Users.
		
		private Sec_Users _sec_Users;
		[GenWise(RelationID = "f4679823-ff3a-4689-a876-ebed05e23557")]
		    public virtual Sec_Users Sec_Users {
		    	get {
		    		// Once set, the cached user is returned until UserID changes.
		    		if(_sec_Users == null)
		    		{
						if (!String.IsNullOrEmpty(_userID) && !_userID.Equals(string.Empty))
						{
			        		// The factory result is cached; if it returns null, the next read
			        		// calls the factory again.
			        		_sec_Users = new Sec_UsersFactory().Get(_userID);
			        	}
		        		else {
		        			if (_sec_Users == null || !_sec_Users.Uid.Equals(string.Empty))
		        			{
		        				_sec_Users = null;
		        			}
		        		}
		        	}
		            return _sec_Users;
		        }
		       set {
		            if (_sec_Users != value) {
		            	// Writes the backing field directly, so assigning a user does not raise
		            	// PropertyChanged for UserID; assigning null leaves UserID as an empty
		            	// string rather than null.
		            	if(value == null)
		            		_userID = string.Empty;		            	
		            	else
		            		_userID = value.Uid;
		                _sec_Users = value;
		            }
		        }
		}
		
		#endregion
		#region Sec_Roles.
		
		/// <summary>
		/// Cached related role, loaded lazily from RoleID while it is null. Changing RoleID drops
		/// it.
		/// </summary>
		private Sec_Roles _sec_Roles;
		[GenWise(RelationID = "1e3d4d40-2b7b-4512-94bf-0b266d006aa6")]
		    public virtual Sec_Roles Sec_Roles {
		    	get {
		    		if(_sec_Roles == null)
		    		{
						if (!String.IsNullOrEmpty(_roleID) && !_roleID.Equals(string.Empty))
						{
			        		// Loads the role for the current key; as with Sec_Users, a null result
			        		// is not kept, so the factory runs again on the next read.
			        		_sec_Roles = new Sec_RolesFactory().Get(_roleID);
			        	}
		        		else {
		        			if (_sec_Roles == null || !_sec_Roles.RoleID.Equals(string.Empty))
		        			{
		        				_sec_Roles = null;
		        			}
		        		}
		        	}
		            return _sec_Roles;
		        }
		       set {
		            // Mirrors the Sec_Users setter: RoleID is taken from the assigned role, or set
		            // to empty for null, without raising PropertyChanged.
		            if (_sec_Roles != value) {
		            	if(value == null)
		            		_roleID = string.Empty;		            	
		            	else
		            		_roleID = value.RoleID;
		                _sec_Roles = value;
		            }
		        }
		}
		
		#endregion
		
		 #region VirtualPk.
		/// <summary>
		/// Joins the two IDs with a caret, treating null as empty: UserID "u1" and RoleID "r2" give
		/// "u1^r2", and a null UserID with "r2" gives "^r2".
		/// </summary>
		public virtual string VirtualPk {
			 get {
			 	string strRet = string.Empty;
			 	if (UserID != null) strRet += UserID.ToString();
			 	strRet += "^" ;
			 	if (RoleID != null) strRet += RoleID.ToString();
			 	return strRet;
			 }
		}
		#endregion


		#endregion

		#region Constructors.
		public Sec_UsersRoles(){ }
		/// <summary>
		/// Sets the key fields directly, so no PropertyChanged is raised and both related objects
		/// stay unloaded until first read.
		/// </summary>
		public Sec_UsersRoles(String pUserID,String pRoleID)
		{
			_userID = pUserID;
			_roleID = pRoleID;
		}
		#endregion

		#region GetHashCode.
		public override int GetHashCode(){
			// Concatenates the IDs without a separator, so "ab" with "c" and "a" with "bc" share a
			// hash; it still agrees with Equals because both treat a null ID as empty.
			string strHashCode = string.Empty;
			if(UserID != null) strHashCode += UserID.ToString();
				if(RoleID != null) strHashCode += RoleID.ToString();
	 		return strHashCode.GetHashCode();
	 	}
		#endregion
		
		#region Equals.
		public override bool Equals(object pObject)
		{
			Sec_UsersRoles lObjectToCompare = pObject as Sec_UsersRoles;

			if(lObjectToCompare == null)
				return false;
			else
			{
				// Equality compares UserID and RoleID separately; a null part counts as empty.
				// Entities used in NHibernate sets rely on this, and changing either member
				// affects collection identity.
				if(string.Equals(lObjectToCompare.UserID ?? string.Empty, this.UserID ?? string.Empty) && string.Equals(lObjectToCompare.RoleID ?? string.Empty, this.RoleID ?? string.Empty))
					return true;
				else
					return false;
			}
		}
		#endregion

		#region IValidatable Members.
		[System.ComponentModel.Bindable(false)]
		public virtual bool IsValid 
		{
			get
			{
				// Runs the full validation on every read, so the error list is rebuilt each time
				// IsValid is checked.
				List<Error> lErrorList = Validate();
				if(lErrorList.Count>0)
					return false;
				else
					return true;
			}
		}
		
		public virtual List<Error> Validate()
		{
			List<Error> lReturnList = new List<Error>();

			Error lErrorToValidate;

			#region Check for Non Nullable Properties.

		// An empty or null UserID is reported twice, once here and once by the primary-key check
		// below, so an instance with both IDs empty returns four errors.
		lErrorToValidate = ValidateUserIDIsRequired();
		             if (lErrorToValidate != null){
		                lReturnList.Add(lErrorToValidate);
		             }
		lErrorToValidate = ValidateRoleIDIsRequired();
		             if (lErrorToValidate != null){
		                lReturnList.Add(lErrorToValidate);
		             }

			//UserID cannot be null as it is a primary key column.
			if (string.IsNullOrEmpty(UserID)){
				lReturnList.Add(new Error("The PK Column (UserID) can not be null!. "));
			}


			//RoleID cannot be null as it is a primary key column.
			if (string.IsNullOrEmpty(RoleID)){
				lReturnList.Add(new Error("The PK Column (RoleID) can not be null!. "));
			}

		#endregion

			return lReturnList;

		}

	#region ValidateUserIDIsRequired.
	public virtual Error ValidateUserIDIsRequired(){
		if (string.IsNullOrEmpty(UserID))
		{
			Error lReturnValue = new Error();
			lReturnValue.ErrorMessage = "UserID is required and therefore must have a value.";
			return lReturnValue;
		}
		// Null means the value passed; Validate adds only non-null results to its list.
		return null; 
	}
	#endregion

	#region ValidateRoleIDIsRequired.
	public virtual Error ValidateRoleIDIsRequired(){
		if (string.IsNullOrEmpty(RoleID))
		{
			Error lReturnValue = new Error();
			lReturnValue.ErrorMessage = "RoleID is required and therefore must have a value.";
			return lReturnValue;
		}
		return null; 
	}
	#endregion
		#endregion	
	}
}
