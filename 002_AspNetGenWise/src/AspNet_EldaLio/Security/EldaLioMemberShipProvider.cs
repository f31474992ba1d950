/*
 * Implements ASP.NET membership on top of Contacts records, matching the membership user name
 * against each contact's Code and reading and writing through a new ContactsFactory for each
 * operation. ValidateUser first asks BOUtils whether the name is locked, then looks the contact
 * up. Each failed login is written as a SecurityLog entry carrying the request's IP address, after
 * which BOUtils.ControlLockOut is handed the attempt limit and window. Two ConvertUser overloads
 * map between Contacts and MembershipUser, and GetBOUser is the lookup shared by GetUser,
 * DeleteUser and the MembershipUser-to-Contacts mapping. Settings are fixed by field initializers.
 */
namespace AspNet_EldaLio.Security
{
	using System;
	using System.Web;
	using System.Web.Security;

	using DrameMex;
	using NHibernate.Criterion;

	public class EldaLioMemberShipProvider : MembershipProvider
	{
		#region Overriden Properties

		public override bool EnablePasswordRetrieval
		{
			get { return (false); }
		}

		public override bool EnablePasswordReset
		{
			get { return (false); }
		}

		public override bool RequiresQuestionAndAnswer
		{
			get { return (_requiresQuestionAndAnswer); }
		}

		public override string ApplicationName
		{
			get { return ("AspNet_EldaLio"); }
			// Assignments are discarded, so the getter always returns the same fixed name.
			set { }
		}

		public override int MaxInvalidPasswordAttempts
		{
			get { return (_maxInvalidPasswordAttempts); }
		}

		public override int PasswordAttemptWindow
		{
			get { return (_passwordAttemptWindow); }
		}

		public override bool RequiresUniqueEmail
		{
			get { return (_requiresUniqueEmail); }
		}

		public override MembershipPasswordFormat PasswordFormat
		{
			get { return (_passwordFormat); }
		}

		public override int MinRequiredPasswordLength
		{
			get { return (_minRequiredPasswordLength); }
		}

		public override int MinRequiredNonAlphanumericCharacters
		{
			get { return (_minRequiredNonAlphanumericCharacters); }
		}

		public override string PasswordStrengthRegularExpression
		{
			get { return (_passwordStrengthRegularExpression); }
		}

		#endregion

		#region Settings declarations

		/// <summary>
		/// These initial values are what the overridden properties report;
		/// MaxInvalidPasswordAttempts (3) and PasswordAttemptWindow (10) are also passed to
		/// BOUtils.ControlLockOut on every failed login.
		/// </summary>
		private bool _requiresQuestionAndAnswer = false;
		private int _maxInvalidPasswordAttempts = 3;
		private int _passwordAttemptWindow = 10;
		private bool _requiresUniqueEmail = true;
		private MembershipPasswordFormat _passwordFormat = MembershipPasswordFormat.Clear;
		private int _minRequiredPasswordLength = 6;
		private int _minRequiredNonAlphanumericCharacters = 0;
		private string _passwordStrengthRegularExpression = null;
		#endregion //Settings declarations
		
		public EldaLioMemberShipProvider() { }

		/// <summary>
		/// Null or empty user names and passwords are rejected before any database work. Any
		/// exception from Insert becomes ProviderError with a null result. On success, the returned
		/// user is built from the in-memory contact rather than a reloaded row.
		/// </summary>
		public override MembershipUser CreateUser(string pUsername, string pPassword, string pEmail, string pPasswordQuestion,
			string pPasswordAnswer, bool pIsApproved, object pProviderUserKey, out MembershipCreateStatus pStatus)
		{
			if (String.IsNullOrEmpty(pUsername))
			{
				pStatus = MembershipCreateStatus.InvalidUserName;
				return null;
			}
			if (String.IsNullOrEmpty(pPassword))
			{
				pStatus = MembershipCreateStatus.InvalidPassword;
				return null;
			}

			var _contact = new Contacts();
			_contact.Code = pUsername;
			_contact.Password = pPassword;
			_contact.Email = pEmail;

			try
			{
				var _contactFactory = new ContactsFactory();
				_contactFactory.Insert(_contact);
			}
			catch (Exception)
			{
				pStatus = MembershipCreateStatus.ProviderError;
				return null;
			}
			pStatus = MembershipCreateStatus.Success;
			return ConvertUser(_contact);
		}

		public override bool ChangePasswordQuestionAndAnswer(string pUsername, string pPassword, string pNewPasswordQuestion, string pNewPasswordAnswer)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [ChangePasswordQuestionAndAnswer].");
		}

		public override string GetPassword(string pUsername, string pAnswer)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [GetPassword].");
		}

		public override bool ChangePassword(string pUsername, string pOldPassword, string pNewPassword)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [ChangePassword].");
		}

	    public override string ResetPassword(string pUsername, string pAnswer)
		{
            throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [ResetPassword].");
		}

		/// <summary>
		/// The contact is reloaded by user name and only Email is copied over before Save, so other
		/// stored fields keep their values. If no contact matches, ConvertUser receives null from
		/// GetBOUser and dereferences it.
		/// </summary>
		public override void UpdateUser(MembershipUser pUser)
		{
			if (pUser == null) throw new ArgumentNullException("pUser");

			Contacts u = ConvertUser(pUser);
			var _contactFactory = new ContactsFactory();
			_contactFactory.Save(u);
		}

		/// <summary>
		/// The lockout check comes first, so a locked name returns false without recording a
		/// further attempt. Zero or several contacts with the same Code count as a failed attempt
		/// rather than throwing, unlike GetBOUser.
		/// </summary>
		public override bool ValidateUser(string pUsername, string pPassword)
		{
			if (isLockedOut(pUsername)) return false;
			var _contact = new Contacts();
			var _contactFactory = new ContactsFactory();
			_contactFactory.Filters.Add(Restrictions.Eq("Code", pUsername));
			var _contacts = _contactFactory.GetAll();
			if (_contacts.Count != 1)
			{
				// Reads the caller's address from HttpContext.Current, so this path needs an
				// active HTTP request.
				addNewAttemp(pUsername, HttpContext.Current.Request.UserHostAddress);
				return false;
			}
			if (_contacts[0].Password != null && _contacts[0].Password.ToString().ToLower().Trim().Equals(pPassword.ToLower()))
			{
				return true;
			}
			addNewAttemp(pUsername, HttpContext.Current.Request.UserHostAddress);
			return false;
		}

		private bool isLockedOut(string pUsername)
		{
			return BOUtils.IsLocked(pUsername);
		}

		/// <summary>
		/// Commit runs before ControlLockOut, so the new log entry has already been committed when
		/// BOUtils applies the attempt limit and window to this user name.
		/// </summary>
		private void addNewAttemp(string pUsername, string pIpAddres)
		{
			SecurityLog _securityLog = new SecurityLog(pUsername, DateTime.Now, pIpAddres);
			var _factory = new SecurityLogFactory();
			_factory.Insert(_securityLog);
			_factory.Commit();
			BOUtils.ControlLockOut(pUsername, this.MaxInvalidPasswordAttempts, this.PasswordAttemptWindow);
		}

	    public override bool UnlockUser(string pUserName)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [UnlockUser].");
		}

		public override MembershipUser GetUser(object pProviderUserKey, bool pUserIsOnline)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [GetUser].");
		}

		/// <summary>
		/// An unknown name yields null, because GetBOUser returns null and ConvertUser passes null
		/// through. Duplicate accounts throw from GetBOUser.
		/// </summary>
		public override MembershipUser GetUser(string pUsername, bool pUserIsOnline)
		{
			var _contact = GetBOUser(pUsername);
			return ConvertUser(_contact);
		}

		public override string GetUserNameByEmail(string pEmail)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [GetUserNameByEmail].");
		}

		/// <summary>
		/// The empty-name check sits outside the try, so that ArgumentNullException reaches the
		/// caller. Any failure inside the try returns false, including the duplicate-account
		/// exception from GetBOUser. For an unknown name, Delete receives null.
		/// </summary>
		public override bool DeleteUser(string pUsername, bool pDeleteAllRelatedData)
		{
			if (String.IsNullOrEmpty(pUsername)) throw new ArgumentNullException("pUsername");
			try
			{
				var contacts = new ContactsFactory();
				var user = GetBOUser(pUsername);
				contacts.Delete(user);
			}
			catch (Exception)
			{
				return false;
			}
			return (true);
		}

		/// <summary>
		/// A fresh factory with no filters supplies every contact, and pTotalRecords is the size of
		/// the resulting collection.
		/// </summary>
		public override MembershipUserCollection GetAllUsers(int pPageIndex, int pPageSize, out int pTotalRecords)
		{
			var ret = new MembershipUserCollection();
			var contactsFactory = new ContactsFactory();

			foreach (var contacts in contactsFactory.GetAll())
			{
				ret.Add(ConvertUser(contacts));
			}

			pTotalRecords = ret.Count;
			return (ret);
		}

		public override int GetNumberOfUsersOnline()
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [GetNumberOfUsersOnline].");
		}

		public override MembershipUserCollection FindUsersByName(string pUsernameToMatch, int pPageIndex, int pPageSize, out int pTotalRecords)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [FindUsersByName].");
		}

		public override MembershipUserCollection FindUsersByEmail(string pEmailToMatch, int pPageIndex, int pPageSize, out int pTotalRecords)
		{
			throw new NotSupportedException("(Not Implemented) - Class [EldaLioMemberShipProvider] Method [FindUsersByEmail].");
		}

		/// <summary>
		/// Only RemoteAccess decides the lockout flag: "n" in any case, with surrounding spaces
		/// trimmed, marks the user locked, so " N " gives true. Empty or any other value gives
		/// false. Approval is always true, every date is DateTime.MinValue, and the provider key is
		/// null.
		/// </summary>
		private MembershipUser ConvertUser(Contacts pContacts)
		{
			if (pContacts == null) return (null);

			bool isLockedOut = false;
			if (!String.IsNullOrEmpty(pContacts.RemoteAccess) && pContacts.RemoteAccess.ToLower().Trim().Equals("n"))
			{
				isLockedOut = true;
			}

			var user = new MembershipUser(
				"EldaLioMemberShipProvider", // Provider name
				pContacts.Code, // Username
				null, // providerUserKey
				pContacts.Email, // Email
				null, // passwordQuestion
				null, // Comment
				true, // Approved
				isLockedOut, // isLockedOut
				DateTime.MinValue, // CreationDate
				DateTime.MinValue, // lastLoginDate
				DateTime.MinValue, // lastActivityDate
				DateTime.MinValue, // lastPasswordChangedDate
				DateTime.MinValue); // lastLockoutDate

			return user;
		}

		/// <summary>
		/// Email is the only field taken from the MembershipUser; everything else comes from the
		/// stored contact found by UserName.
		/// </summary>
		private Contacts ConvertUser(MembershipUser pMembershipUser)
		{
			if (pMembershipUser == null) throw new ArgumentNullException("pMembershipUser");

			var contact = GetBOUser(pMembershipUser.UserName);
			contact.Email = pMembershipUser.Email;

			return contact;
		}

		/// <summary>
		/// Filters on Code equal to the user name. More than one match throws, none returns null,
		/// and exactly one returns that contact. Each call creates its own factory, so this filter
		/// does not carry over to other queries.
		/// </summary>
		private Contacts GetBOUser(string pUserName)
		{
			var contactsFactory = new ContactsFactory();
			contactsFactory.Filters.Add(Restrictions.Eq("Code", pUserName));
			var contacts = contactsFactory.GetAll();
			if (contacts.Count > 1) throw new Exception("Duplicated Accounts found for UserName:" + pUserName);
			if (contacts.Count < 1) return null;
			return contacts[0];
		}
	}
}
