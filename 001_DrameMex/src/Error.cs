/*
 * Holds one error message with a severity level, and joins a list of errors into multi-line text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DrameMex
{
    public class Error
    {
        private Severity _severity;
        private String _errorMessage;

        public Error()
        {

        }

        public Error(string pErrorMessage)
        {
            // An empty message is rejected as well, with ArgumentNullException. The ErrorMessage
            // setter, by contrast, accepts any value.
            if (String.IsNullOrEmpty(pErrorMessage)) throw new ArgumentNullException("pErrorMessage");
            _errorMessage = pErrorMessage;
        }

        public static String ErrorsToString(List<Error> pErrors)
        {
            if (pErrors == null) throw new ArgumentNullException("pErrors");
            StringBuilder lSB = new StringBuilder();
            string lMessage = String.Empty;
            foreach (Error lError in pErrors)
            {
                // AppendLine puts each message on its own line, so the result ends with a line
                // break. An empty list gives an empty string.
                lSB.AppendLine(lError.ErrorMessage);
            }
            return lSB.ToString();
        }        

        public Error(string pErrorMessage, Severity pSeverityLevel)
            : this(pErrorMessage)
        {
            // The chained constructor validates the message before the severity is stored.
            _severity = pSeverityLevel;
        }

        public Severity Severity
        {
            get { return _severity; }
            set { _severity = value; }
        }

        public String ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }
    }

}
