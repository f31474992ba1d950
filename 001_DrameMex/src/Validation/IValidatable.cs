/*
 * Contract for objects that return their problems as a list of Error entries and expose a validity
 * flag.
 */
using System.Collections.Generic;

namespace DrameMex.Validation
{
    public interface IValidatable
    {
        List<Error> Validate();
        bool IsValid { get; }
    }
}
