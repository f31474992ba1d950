/*
 * Emulates a browser against the running site: one CookieContainer keeps the login across
 * requests, and each response's final URL, status and body become the current page. Helpers pull
 * control names, grid text, option values and the validation summary out of that page's HTML. Post
 * rebuilds the current page's form from its markup, overlays the caller's values, adds the pressed
 * button or __doPostBack target and sends it to the form's action, so every Post needs a current
 * page holding that form. Controls are found by the tail of their generated names, so tests can
 * name a control by its id whatever its naming containers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace DrameMex.Tests.Web
{
    /// <summary>
    /// A browser-like client of the running site (scripts/start.sh, on port DRAME_PORT): keeps the
    /// cookies, follows redirects, and posts the last page's form back with its hidden and current
    /// field values, as a WebForms postback does.
    /// </summary>
    public class SiteSession
    {
        /// <summary>
        /// DRAME_PORT sets the port; without it 8088 is used.
        /// </summary>
        public static readonly string BaseUrl =
            "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("DRAME_PORT") ?? "8088");

        private readonly CookieContainer _cookies = new CookieContainer();

        public string Html { get; private set; }
        public Uri Url { get; private set; }
        public HttpStatusCode Status { get; private set; }

        /// <summary>A session logged in as the seeded user.</summary>
        public static SiteSession LoggedIn(string user = "web01", string password = "secret1")
        {
            SiteSession s = new SiteSession();
            s.LogIn(user, password);
            // A successful login redirects to the matters browse; any other final page counts as a
            // failed login.
            if (!s.Url.AbsolutePath.EndsWith("MattersBrowse.aspx", StringComparison.OrdinalIgnoreCase))
                throw new Exception("login failed: " + s.Url);
            return s;
        }

        /// <summary>Fills in and posts the login page.</summary>
        public void LogIn(string user, string password)
        {
            Get("/Pages/Login.aspx");
            Post(Values("UserName", user, "Password", password), submit: Field("LoginButton"));
        }

        /// <summary>The name attribute of the first field whose name ends with the given id.</summary>
        public static string Field(string html, string id)
        {
            // First tries a name ending in $id, as WebForms names controls inside naming
            // containers, then an exact name. The first match in page order wins, so with repeated
            // blocks the first block's field is returned.
            Match m = Regex.Match(html, "name=\"([^\"]*\\$" + Regex.Escape(id) + ")\"");
            if (!m.Success) m = Regex.Match(html, "name=\"(" + Regex.Escape(id) + ")\"");
            if (!m.Success) throw new Exception("no field " + id + " on " + "the page");
            return m.Groups[1].Value;
        }

        public string Field(string id)
        {
            return Field(Html, id);
        }

        /// <summary>Posted names and values for control ids and values given in turn (id, value, id, value...).</summary>
        public Dictionary<string, string> Values(params string[] pIdsAndValues)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            // Takes the array two items at a time, so it expects an even count; each id is
            // resolved against the current page, so it must be called after that page has loaded.
            for (int i = 0; i < pIdsAndValues.Length; i += 2) values[Field(pIdsAndValues[i])] = pIdsAndValues[i + 1];
            return values;
        }

        /// <summary>The text of the page's Browse1 grid, tags removed.</summary>
        public string Grid()
        {
            Match m = Regex.Match(Html, "<table[^>]*id=\"[^\"]*_Browse1\".*?</table>", RegexOptions.Singleline);
            if (!m.Success) throw new Exception("no grid on " + Url);
            // Tags become spaces and runs of whitespace collapse to one, so cell texts end up
            // separated by single spaces; entities are decoded last.
            return HttpUtility.HtmlDecode(Regex.Replace(Regex.Replace(m.Value, "<[^>]+>", " "), "\\s+", " "));
        }

        /// <summary>Clicks the Browse1 grid's column header that sorts on pSortExpression.</summary>
        public void SortBy(string pSortExpression)
        {
            // The sort link's arguments appear in the page with quotes escaped as &#39;, so the
            // pattern matches that form and captures the grid's full name as the event target.
            Match m = Regex.Match(Html, "__doPostBack\\(&#39;([^&]*\\$Browse1)&#39;,&#39;Sort\\$" + Regex.Escape(pSortExpression) + "&#39;\\)");
            if (!m.Success) throw new Exception("no sortable column " + pSortExpression);
            Post(eventTarget: m.Groups[1].Value, eventArgument: "Sort$" + pSortExpression);
        }

        /// <summary>The value of the option showing pText in the drop-down pSelectId.</summary>
        public string OptionValue(string pSelectId, string pText)
        {
            Match select = Regex.Match(Html, "<select[^>]*name=\"[^\"]*\\$" + pSelectId + "\".*?</select>", RegexOptions.Singleline);
            // Picks the option whose text is exactly pText, allowing trailing blanks only; if the
            // select was not found its Value is empty and this search fails with the same
            // exception.
            Match option = Regex.Match(select.Value, "<option[^>]*value=\"([^\"]*)\"[^>]*>" + Regex.Escape(pText) + "\\s*</option>");
            if (!option.Success) throw new Exception("no option " + pText + " in " + pSelectId);
            return HttpUtility.HtmlDecode(option.Groups[1].Value);
        }

        /// <summary>The text of the page's ValidationSummary1, tags removed.</summary>
        public string Summary()
        {
            Match summary = Regex.Match(Html, "<div[^>]*_ValidationSummary1\".*?</div>", RegexOptions.Singleline);
            // A page without a summary gives an empty match Value and so an empty string, which
            // AssertOn treats as no error.
            return HttpUtility.HtmlDecode(Regex.Replace(summary.Value, "<[^>]+>", " ")).Trim();
        }

        /// <summary>Asserts the page is pPage (its query string aside) and reports no error.</summary>
        public void AssertOn(string pPage)
        {
            // Compares only the path: any query part of pPage is dropped and the session's own
            // query string is not looked at.
            if (!Url.AbsolutePath.EndsWith("/Pages/" + pPage.Split('?')[0]))
                throw new Exception("an error page or another page: " + Url);
            if (Summary() != "") throw new Exception("the page reports an error: " + Summary());
        }

        public string Get(string path)
        {
            // A path starting with a slash replaces the base URL's path.
            return Send(new Uri(new Uri(BaseUrl), path), null);
        }

        /// <summary>
        /// Posts the page's form: every input, select and textarea as the page holds it, overridden
        /// by the given values; submit names the button pressed, eventTarget/eventArgument a
        /// __doPostBack.
        /// </summary>
        public string Post(IDictionary<string, string> values = null, string submit = null,
            string eventTarget = null, string eventArgument = null)
        {
            // Starts from what the page itself would submit, so hidden fields such as view state
            // go back unchanged unless overridden.
            Dictionary<string, string> fields = FormFields(Html);
            if (values != null)
                foreach (KeyValuePair<string, string> v in values) fields[v.Key] = v.Value;
            if (submit != null)
            {
                Match b = Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(submit) + "\"[^>]*>");
                // Posts the clicked button's value under its name, as a browser does; if the
                // button is not found, an empty value is posted.
                fields[submit] = Attr(b.Value, "value") ?? "";
            }
            if (eventTarget != null)
            {
                // __EVENTTARGET and __EVENTARGUMENT are the hidden fields __doPostBack fills;
                // setting them makes the server raise that control's event.
                fields["__EVENTTARGET"] = eventTarget;
                fields["__EVENTARGUMENT"] = eventArgument ?? "";
            }
            StringBuilder body = new StringBuilder();
            // Keys and values are both URL-encoded, so the $ in control names and any & in values
            // survive.
            foreach (KeyValuePair<string, string> f in fields)
                body.Append(body.Length == 0 ? "" : "&").Append(HttpUtility.UrlEncode(f.Key))
                    .Append('=').Append(HttpUtility.UrlEncode(f.Value));
            Match form = Regex.Match(Html, "<form[^>]*>", RegexOptions.IgnoreCase);
            // The action attribute is HTML-decoded because it may hold &amp;; without one the
            // current URL is reused, and a relative action resolves against the current URL.
            string action = HttpUtility.HtmlDecode(Attr(form.Value, "action") ?? Url.PathAndQuery);
            return Send(new Uri(Url, action), body.ToString());
        }

        /// <summary>The rest of a tag, whose quoted attribute values may hold a '&gt;'.</summary>
        private const string TagRest = "(?:[^>\"']|\"[^\"]*\"|'[^']*')*>";

        private static Dictionary<string, string> FormFields(string html)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(html, "<input" + TagRest, RegexOptions.IgnoreCase))
            {
                // An input without a type counts as a text box.
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
                // No button is posted here; only the one named by Post's submit is added later.
                if (name == null || type == "submit" || type == "button" || type == "image") continue;
                // Unchecked boxes and radios send nothing; checked is detected by a plain
                // substring search over the whole tag.
                if ((type == "checkbox" || type == "radio") && m.Value.IndexOf("checked", StringComparison.OrdinalIgnoreCase) < 0) continue;
                // A checked box without a value posts on, as browsers do.
                fields[name] = HttpUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match m in Regex.Matches(html, "<select([^>]*)>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attr(m.Groups[1].Value, "name");
                if (name == null) continue;
                MatchCollection options = Regex.Matches(m.Groups[2].Value, "<option" + TagRest, RegexOptions.IgnoreCase);
                string value = null;
                // Keeps the first option's value unless a later option mentions selected, in which
                // case the last such option wins; a select with no options is left out.
                foreach (Match o in options)
                    if (value == null || o.Value.IndexOf("selected", StringComparison.OrdinalIgnoreCase) >= 0)
                        value = HttpUtility.HtmlDecode(Attr(o.Value, "value") ?? "");
                if (value != null) fields[name] = value;
            }
            foreach (Match m in Regex.Matches(html, "<textarea([^>]*)>(.*?)</textarea>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                string name = Attr(m.Groups[1].Value, "name");
                // Leading line breaks are dropped, as browsers drop the one right after the
                // opening tag.
                if (name != null) fields[name] = HttpUtility.HtmlDecode(m.Groups[2].Value.TrimStart('\r', '\n'));
            }
            return fields;
        }

        private static string Attr(string tag, string name)
        {
            // The leading whitespace keeps the name from matching the tail of a longer attribute
            // name; only quoted values are recognised, and whichever group matched tells which
            // quote was used.
            Match m = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? (m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Value) : null;
        }

        private string Send(Uri uri, string body)
        {
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(uri);
            request.CookieContainer = _cookies;
            request.AllowAutoRedirect = true;
            // Two-minute timeout for each request.
            request.Timeout = 120000;
            if (body != null)
            {
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                // The body is sent as UTF-8, after the form encoding built in Post.
                using (Stream s = request.GetRequestStream()) s.Write(bytes, 0, bytes.Length);
            }
            HttpWebResponse response;
            // Error statuses raise WebException; when a response came with it, it is read like a
            // success so tests can check error pages and Status. Failures with no response still
            // throw.
            try { response = (HttpWebResponse)request.GetResponse(); }
            catch (WebException e) when (e.Response != null) { response = (HttpWebResponse)e.Response; }
            using (response)
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
            {
                Status = response.StatusCode;
                // ResponseUri is the URL after any redirects, which tests use to see which page
                // they ended on.
                Url = response.ResponseUri;
                Html = reader.ReadToEnd();
            }
            return Html;
        }
    }
}
