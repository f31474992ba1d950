using System;
using System.Collections.Generic;

namespace DrameMex.Validation
{
    /// <summary>
    /// Thrown when validation fails; carries the validation errors.
    /// </summary>
    public class ValidationFailedException: Exception
    {
        private List<Error> _errors;

        public List<Error> Errors
        {
            get { return _errors; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidationFailedException"/> class.
        /// </summary>
        /// <param name="pErrors">Error collection.</param>
        public ValidationFailedException(List<Error> pErrors)
        {
            // A null list is rejected so that Errors is never null; an empty list is accepted.
            if (pErrors == null) throw new ArgumentNullException("pErrors");

            _errors = pErrors;
        }
    }

}
