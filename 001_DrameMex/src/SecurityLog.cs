using System;
using System.Collections.Generic;
using System.ComponentModel;
using DrameMex.Validation;

namespace DrameMex
{
    /// <summary>
    /// Entity for one failed login. Setters raise PropertyChanged only when the value actually
    /// changes.
    /// </summary>
    [Serializable()]
	///<summary>
	///Type: Entity
	///</summary>
    [GenWise(IsDataSourceEntity=true)]
	public class SecurityLog:IValidatable,INotifyPropertyChanged
	{
		#region Fields
		/// <summary>
		/// The handler is kept out of serialization, so subscribers are not carried into the
		/// serialized copy.
		/// </summary>
		[NonSerialized()]
    protected                PropertyChangedEventHandler _propertyChanged;       
	
		private decimal _id;
		private string _contactCode;
		private DateTime _timeLoginFailed;
		private string _loginIP;

		#endregion
		
		#region Public Properties
		
		public virtual decimal Id
		{
			get { return _id; }
			set
			{
				if( _id != value )
				{
				    _id = value;			    			    
					OnPropertyChanged("Id");
				}
			}
		}
		public virtual string ContactCode
		{
			get { return _contactCode; }
			set
			{
				if( _contactCode != value )
				{
				    _contactCode = value;			    			    
					OnPropertyChanged("ContactCode");
				}
			}
		}
		public virtual DateTime TimeLoginFailed
		{
			get { return _timeLoginFailed; }
			set
			{
				if( _timeLoginFailed != value )
				{
				    _timeLoginFailed = value;			    			    
					OnPropertyChanged("TimeLoginFailed");
				}
			}
		}
		public virtual string LoginIP
		{
			get { return _loginIP; }
			set
			{
				if( _loginIP != value )
				{
				    _loginIP = value;			    			    
					OnPropertyChanged("LoginIP");
				}
			}
		}
		#endregion

    #region Constructors

		/// <summary>
		/// You need to pass all properies which are not NULL to this costructor
		///</summary>
		
		public SecurityLog(
		string pContactCode,
		DateTime pTimeLoginFailed,
		string pLoginIP)
		{
        // ContactCode and LoginIP are required. Null and empty are both rejected here, the same
        // rule Validate applies.
        if(String.IsNullOrEmpty(pContactCode)) throw new ArgumentNullException("pContactCode");
		if(String.IsNullOrEmpty(pLoginIP)) throw new ArgumentNullException("pLoginIP");
			ContactCode = pContactCode;
			TimeLoginFailed = pTimeLoginFailed;
			LoginIP = pLoginIP;
		}
		#endregion
    
    protected virtual void OnPropertyChanged(string pPropertyChanged){
      if(_propertyChanged!=null)_propertyChanged(this, new PropertyChangedEventArgs(pPropertyChanged));
    }

    #region Constructors
    public SecurityLog(){}
    #endregion

    #region Equality
    /// <summary>
    /// The hash is built from ContactCode, LoginIP and TimeLoginFailed, not from Id. A null code or
    /// IP simply adds nothing to the string.
    /// </summary>
    public override int GetHashCode()
    {
        // Since Id is of type decimal could not use it to generate HashCode
        // because GetHashCode() has to return type int.
        // Also incase of no pk get all member properties and concatenate them.
          			string hashCode = String.Empty;
					if(ContactCode!=null)
						hashCode += ContactCode;
					if(LoginIP!=null)
						hashCode += LoginIP;
					hashCode += TimeLoginFailed.ToString();
          return hashCode.GetHashCode();
    }

    public override bool Equals(object pObject)
    {
        SecurityLog tempObject = pObject as SecurityLog;
        if(tempObject == null) return false;
        // Equality is decided by comparing code, IP and time (a null code or IP counting as empty),
        // so two logs with the same code, IP and time count as equal whatever their Id.
        if(string.Equals(tempObject.ContactCode ?? string.Empty, this.ContactCode ?? string.Empty) && string.Equals(tempObject.LoginIP ?? string.Empty, this.LoginIP ?? string.Empty) && tempObject.TimeLoginFailed == this.TimeLoginFailed) return true;
        return false;
    }
    #endregion

    #region IValiadtable Members

    public bool IsValid
    {
        get
        {
            List<Error> lst = Validate();
            if(lst.Count > 0)  return false;
            return true;
        }
    }

    /// <summary>
    /// Returns an empty list when valid. IsValid is true only when this list is empty.
    /// </summary>
    public virtual List<Error> Validate()
    {
		List<Error> lst = new List<Error>();
        
        if(string.IsNullOrEmpty(LoginIP))
        {
        lst.Add(new Error("The LoginIP can not be null!. "));
        }
        if(string.IsNullOrEmpty(ContactCode))
        {
        lst.Add(new Error("The ContactCode can not be null!. "));
        }
        return lst;
    }
    #endregion
    #region INotifyPropertyChanged Members

    public event PropertyChangedEventHandler PropertyChanged
    {
      add{
        _propertyChanged  += value;
      }
      remove{
        _propertyChanged  -= value;
      }
    }

    #endregion
  }
}
