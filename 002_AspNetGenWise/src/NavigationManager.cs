using System;
using System.Collections.Generic;
using System.Web;
using System.Web.SessionState;

/// <summary>
/// Remembers, per user session, the pages to return to: a page pushes its own URL before it
/// opens another one, and that page's Finish sends the user back.
/// </summary>
[Serializable]
public class NavigationManager
{
    private const string SessionKey = "NavigationManager";
    private const string HomeUrl = "~/Pages/Default.aspx";

    private readonly Stack<string> _urls = new Stack<string>();

    /// <summary>
    /// The navigation stack of the current session (created on first use).
    /// </summary>
    public static NavigationManager Current
    {
        get
        {
            HttpSessionState lSession = HttpContext.Current.Session;
            if (lSession == null) throw new InvalidOperationException("NavigationManager needs the session state.");

            NavigationManager lManager = lSession[SessionKey] as NavigationManager;
            if (lManager == null)
            {
                lManager = new NavigationManager();
                lSession[SessionKey] = lManager;
            }
            return lManager;
        }
    }

    /// <summary>
    /// Remembers pUrl as the page to return to. The same URL twice in a row is kept once, so a
    /// page opened again from the same list does not need two Finish calls to get back.
    /// </summary>
    public void Add(string pUrl)
    {
        if (string.IsNullOrEmpty(pUrl)) throw new ArgumentNullException("pUrl");
        if (_urls.Count > 0 && _urls.Peek() == pUrl) return;
        _urls.Push(pUrl);
    }

    /// <summary>
    /// Redirects to pUrl; with pRememberCurrent the current page is remembered first, so the
    /// target page's Finish comes back here.
    /// </summary>
    public void GoTo(string pUrl, bool pRememberCurrent)
    {
        if (string.IsNullOrEmpty(pUrl)) throw new ArgumentNullException("pUrl");
        if (pRememberCurrent) Add(HttpContext.Current.Request.RawUrl);
        HttpContext.Current.Response.Redirect(pUrl);
    }

    /// <summary>
    /// Goes back to the last remembered page, or to the home page when none is left.
    /// </summary>
    public void Finish()
    {
        string lUrl = _urls.Count > 0 ? _urls.Pop() : HomeUrl;
        HttpContext.Current.Response.Redirect(lUrl);
    }

    /// <summary>
    /// Forgets every remembered page.
    /// </summary>
    public void Clear()
    {
        _urls.Clear();
    }
}
