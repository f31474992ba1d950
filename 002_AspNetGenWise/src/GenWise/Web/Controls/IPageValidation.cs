using System;
using System.Collections.Generic;

namespace GenWise.Web.Controls
{
    /// <summary>
    /// Business-rule validation of a page: each subscriber returns the errors it finds (or null
    /// or an empty list). The page calls every subscriber through GetInvocationList.
    /// </summary>
    public delegate List<DrameMex.Error> PageValidationEventHandler(object sender, EventArgs e);

    /// <summary>
    /// A page whose user controls can add their own rules to the page validation.
    /// </summary>
    public interface IPageValidation
    {
        event PageValidationEventHandler PageValidate;
    }
}
