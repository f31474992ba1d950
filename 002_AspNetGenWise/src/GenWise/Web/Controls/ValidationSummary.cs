using System;
using System.Collections.Generic;
using System.Web.UI;

namespace GenWise.Web.Controls
{
    /// <summary>
    /// A validation summary that also lists messages given in code (business-rule errors,
    /// data-source exceptions). Each message is registered with the page as a failed validator,
    /// so it is listed together with the standard validators and makes Page.IsValid false.
    /// Messages last for the current request only.
    /// </summary>
    public class ValidationSummary : System.Web.UI.WebControls.ValidationSummary
    {
        private readonly List<IValidator> _messages = new List<IValidator>();

        /// <summary>
        /// Removes the messages added by AddErrorMessage.
        /// </summary>
        public void Initialize()
        {
            if (Page != null)
            {
                foreach (IValidator lMessage in _messages)
                {
                    Page.Validators.Remove(lMessage);
                }
            }
            _messages.Clear();
        }

        /// <summary>
        /// Adds a message to the summary.
        /// </summary>
        public void AddErrorMessage(string pErrorMessage)
        {
            if (string.IsNullOrEmpty(pErrorMessage)) throw new ArgumentNullException("pErrorMessage");
            if (Page == null) throw new InvalidOperationException("The ValidationSummary must be on a page to show messages.");

            IValidator lMessage = new MessageValidator(pErrorMessage);
            _messages.Add(lMessage);
            Page.Validators.Add(lMessage);
        }

        /// <summary>
        /// A validator that always fails with a fixed message.
        /// </summary>
        private class MessageValidator : IValidator
        {
            private string _errorMessage;

            public MessageValidator(string pErrorMessage)
            {
                _errorMessage = pErrorMessage;
            }

            public string ErrorMessage
            {
                get { return _errorMessage; }
                set { _errorMessage = value; }
            }

            public bool IsValid
            {
                get { return false; }
                set { }
            }

            public void Validate()
            {
            }
        }
    }
}
