/*
 * Drives the started web site over HTTP the way a browser would, for the web tests. Every request
 * goes through Send, which shares one cookie container so a login carries over. Send also follows
 * redirects itself and records the final Url and Html. Post and PostBack rebuild the form from the
 * last Html, so a page must be loaded first. Name turns a control id into the full name the page
 * posts it under. WorkList polls the home page until the work list has loaded.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace ExpressApproval.Tests.Web
{
    /// <summary>A browser for the started site: keeps the cookies, follows redirects and posts back the page's form.</summary>
    public class Site
    {
        private readonly CookieContainer cookies = new CookieContainer();
        private static readonly Uri Root = new Uri("http://127.0.0.1:8080/");
        /// <summary>
        /// Holds the address of the last page fetched after any redirects; tests check it to see
        /// where the site sent them.
        /// </summary>
        public Uri Url { get; private set; } = Root;
        public string Html { get; private set; }

        public static Site LogIn(string user, string password)
        {
            var s = new Site();
            s.Get("Login.aspx");
            s.Post("btnLogin", "txtUserName", user, "txtPassword", password);
            return s;
        }

        public string Get(string path) { return Send(new Uri(Root, path), null); }

        /// <summary>Posts the form's fields, the given field values (by control id) and the clicked button.</summary>
        public string Post(string button, params string[] fields)
        {
            var form = Fields();
            // A browser sends only the clicked submit button, and Fields skips every submit input.
            // So the button is added here under its full name with its own value attribute.
            form[Name(button)] = Attr(Regex.Match(Html, "<input[^>]*name=\"" + Regex.Escape(Name(button)) + "\"[^>]*>").Value, "value");
            // The fields come in pairs of control id and value, such as "txtUserName",
            // "approver1"; an odd count throws on the missing value.
            for (int i = 0; i < fields.Length; i += 2)
                form[Name(fields[i])] = fields[i + 1];
            return Send(Url, form);
        }

        /// <summary>A __doPostBack(target, argument), as link buttons and grid buttons do.</summary>
        public string PostBack(string target, string argument)
        {
            // Posts the page's fields unchanged except for the two event fields, which ASP.NET
            // WebForms reads to raise the target control's event.
            var form = Fields();
            form["__EVENTTARGET"] = target;
            form["__EVENTARGUMENT"] = argument;
            return Send(Url, form);
        }

        /// <summary>The links of the work list once the site's cache has loaded (and one contains waitFor).</summary>
        public List<string> WorkList(string waitFor = "")
        {
            for (int i = 0; ; i++)
            {
                Get("Default.aspx");
                var links = Links();
                // The && binds tighter than the ||. The loop returns once the page shows "items
                // awaiting" and, when waitFor is set, some link contains it. After 61 fetches, at
                // least three minutes, it returns whatever links there are.
                if (i == 60 || Html.Contains("items awaiting") && (waitFor == "" || links.Any(l => l.Contains(waitFor))))
                    return links;
                Thread.Sleep(3000);
            }
        }

        /// <summary>The approval links of the page last shown (desktop or mobile work list).</summary>
        public List<string> Links()
        {
            // Takes each approval href, decodes entities such as &amp; and drops repeats, so each
            // item appears once in page order.
            return Regex.Matches(Html, "href=\"([^\"]*Approve\\.aspx\\?WorkflowItemId=\\d+)\"").Cast<Match>()
                .Select(m => WebUtility.HtmlDecode(m.Groups[1].Value)).Distinct().ToList();
        }

        private Dictionary<string, string> Fields()
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(Html, "<input\\b[^>]*>"))
            {
                string type = Attr(m.Value, "type") ?? "text", name = Attr(m.Value, "name");
                // Inputs without a name, submit and button inputs, and unchecked checkboxes are
                // left out. A checked checkbox without a value sends "on", and any other input
                // without one sends an empty string.
                if (name != null && type != "submit" && type != "button" && (type != "checkbox" || m.Value.Contains("checked")))
                    form[name] = Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : "");
            }
            foreach (Match m in Regex.Matches(Html, "<select\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                var options = Regex.Matches(m.Groups[2].Value, "<option\\b[^>]*>").Cast<Match>().Select(o => o.Value).ToList();
                // Takes the option marked selected, else the first option; a select with no
                // options is left out of the form.
                string selected = options.FirstOrDefault(o => o.Contains("selected")) ?? options.FirstOrDefault();
                if (selected != null)
                    form[WebUtility.HtmlDecode(m.Groups[1].Value)] = Attr(selected, "value");
            }
            foreach (Match m in Regex.Matches(Html, "<textarea\\b[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline))
                form[WebUtility.HtmlDecode(m.Groups[1].Value)] = WebUtility.HtmlDecode(m.Groups[2].Value).TrimStart('\r', '\n');
            return form;
        }

        private string Name(string id)
        {
            // Matches the bare id or a name ending in "$" plus the id, as WebForms names controls
            // inside containers. For example, "ctl00$Main$btnLogin" matches btnLogin. The first
            // match on the page wins.
            Match m = Regex.Match(Html, "name=\"((?:[^\"]*\\$)?" + Regex.Escape(id) + ")\"");
            if (!m.Success) throw new InvalidOperationException("No field " + id + " on " + Url + "\n" + Html);
            return m.Groups[1].Value;
        }

        private static string Attr(string tag, string name)
        {
            // Reads a double-quoted attribute that follows whitespace and decodes it. It gives
            // null when the attribute is absent, which callers turn into defaults.
            Match m = Regex.Match(tag, "\\s" + name + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }

        private string Send(Uri url, Dictionary<string, string> form)
        {
            for (int hops = 0; hops < 10; hops++)
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                request.CookieContainer = cookies;
                // With automatic redirects off, the loop follows each 3xx response itself, for at
                // most 10 hops.
                request.AllowAutoRedirect = false;
                request.Timeout = 120000;
                if (form != null)
                {
                    byte[] body = Encoding.UTF8.GetBytes(string.Join("&", form.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value ?? ""))));
                    request.Method = "POST";
                    request.ContentType = "application/x-www-form-urlencoded";
                    using (Stream s = request.GetRequestStream()) s.Write(body, 0, body.Length);
                }
                HttpWebResponse response;
                try { response = (HttpWebResponse)request.GetResponse(); }
                catch (WebException ex) when (ex.Response != null) { response = (HttpWebResponse)ex.Response; }
                using (response)
                {
                    Url = url;
                    int code = (int)response.StatusCode;
                    if (code >= 300 && code < 400)
                    {
                        url = new Uri(url, response.Headers["Location"]);
                        // After a redirect the next request is a GET without the form, as a
                        // browser does after a post.
                        form = null;
                        continue;
                    }
                    using (var reader = new StreamReader(response.GetResponseStream())) Html = reader.ReadToEnd();
                    // Any final status other than 200 throws with the URL and the page body;
                    // running out of hops throws below.
                    if (code != 200) throw new InvalidOperationException("HTTP " + code + " from " + url + "\n" + Html);
                    return Html;
                }
            }
            throw new InvalidOperationException("Too many redirects from " + url);
        }
    }
}
