using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using GenWise.Web.Controls;
using DrameMex;


namespace AspNet_GenWise.Pages
{
    public partial class Default : System.Web.UI.Page, IPageValidation
    {
        /// <summary>
        /// The start page always forwards to the matter list, so nothing below the redirect runs on
        /// a normal request.
        /// </summary>
        protected void Page_Load(object pSender, EventArgs pEventArgs)
        {
            string url = "MattersBrowse.aspx";
            // Redirect(url) ends the response by aborting the thread, so the postback branches
            // after it are never reached.
            Page.Response.Redirect(url);


            if (!IsPostBack)
            {
            }
            else
            {
            }
        }

        /// <summary>
        /// Calls each subscribed business-rule validator in turn and merges their errors. A null or
        /// empty list from a handler adds nothing.
        /// </summary>
        protected List<Error> OnPageValidate()
        {
            //create a list to store all Business validation errors
            List<Error> errors = new List<Error>();

            /* Run the validation method of each BO involved in this form. */
            if (PageValidateEvent != null)
            {
                // Each handler is called on its own so that every result list is collected;
                // calling the event directly would keep only the last one.
                foreach (Delegate d in PageValidateEvent.GetInvocationList())
                {
                    PageValidationEventHandler method = (PageValidationEventHandler)d;
                    List<Error> lerrors = method(this, EventArgs.Empty);
                    if (lerrors!= null)
                        if (lerrors.Count > 0)
                        {
                            errors.AddRange(lerrors);
                        }
                }
            }
            return errors;
        }

        /// <summary>
        /// Clears the summary, runs the field validators first and then the business rules. Errors
        /// from both end up in the same summary.
        /// </summary>
        public override void Validate()
        {
            ValidationSummary1.Initialize();

            // Run default validation first (this may produce field validation errors)
            base.Validate();

            //Now run business rule validation.
            // Effectivelly it runs a multitude of methods holding the rule
            List<Error> errors = OnPageValidate();
            foreach (Error error in errors)
            {
                ShowError(error.ErrorMessage);
            }

        }

        /// <summary>
        /// Displays an error message taken from a text.
        /// </summary>
        /// <param name="pErrorText">The error message that has to be displayed.</param>
        public void ShowError(string pErrorText)
        {
            // An empty message is rejected so that the summary never shows a blank entry.
            if (string.IsNullOrEmpty(pErrorText)) throw new ArgumentNullException("pErrorText");

            // There is 1 Validation Summary in each page
            ValidationSummary1.AddErrorMessage(pErrorText);
        }

        #region PageValidateEvent Custom Event Def
        private event PageValidationEventHandler PageValidateEvent;
        public event PageValidationEventHandler PageValidate
        {
            add { PageValidateEvent += value; }
            remove { PageValidateEvent -= value; }
        }
        #endregion

    }
}
