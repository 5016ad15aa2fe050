/*
 * Gives the portal's pages and user controls a shared base. This includes a value store per page
 * instance kept in the session, session-held tab and queue state, and validation messages rendered
 * as an HTML list. It also formats lookup descriptions and pages a DataTable or list into a
 * repeater with numbered links. ExpressPage creates its PageStore on first use and writes the
 * store id into a hidden field before rendering; its paging links carry the same id in the query
 * string. ExpressControl forwards its members to its page, UserSession wraps the signed-in user's
 * session values, and AttachmentsView lists a document's files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLayerCommon;
using Common.Utility;

namespace Express.Common.Web.Helper
{
    /// <summary>
    /// Values kept on the server for one page instance: a new GET starts an empty store, postbacks of
    /// that page find it again through a hidden field, its paging links (GetPagedData) through the
    /// same name in the query string. Stores live in the session (the last 20).
    /// </summary>
    public class PageStore
    {
        /// <summary>
        /// One name serves both as the hidden form field and as the query-string parameter that
        /// carry the store id.
        /// </summary>
        public const string FieldName = "__EXPRESSPAGESTORE";
        private const string SessionKey = "Express.PageStores";
        private readonly Dictionary<string, object> values;
        public readonly string Id;

        public PageStore(Page page)
        {
            // The stores form a list of id and dictionary pairs, oldest first, created on first
            // use in the session.
            var stores = page.Session[SessionKey] as List<KeyValuePair<string, Dictionary<string, object>>>;
            if (stores == null)
                page.Session[SessionKey] = stores = new List<KeyValuePair<string, Dictionary<string, object>>>();

            // A postback reads the id from the hidden field. A GET reads it from the query string,
            // which is how paging links find their store again.
            Id = page.IsPostBack ? page.Request.Form[FieldName] : page.Request.QueryString[FieldName];
            // A missing id, or one no longer in the list, gives -1, and therefore a fresh store
            // with a new id.
            int i = Id == null ? -1 : stores.FindIndex(s => s.Key == Id);
            if (i >= 0)
            {
                values = stores[i].Value;
                // The found store is removed here and added again at the end, so the most recently
                // used stores are the last to be dropped.
                stores.RemoveAt(i);
            }
            else
            {
                Id = Guid.NewGuid().ToString("N");
                values = new Dictionary<string, object>();
            }
            stores.Add(new KeyValuePair<string, Dictionary<string, object>>(Id, values));
            // Keeps at most 20 stores per session. When a 21st is added, the one at index 0 goes,
            // and a later request carrying its id gets an empty store.
            if (stores.Count > 20)
                stores.RemoveAt(0);
        }

        public object this[object owner, string key]
        {
            // Keys are prefixed by the owner's UniqueID, or by its type name when the owner is not
            // a control, so controls can use the same key without clashing. For example, UniqueID
            // ctl00$grid with key CurrentPage is stored as "ctl00$grid|CurrentPage".
            get { return this[Prefix(owner) + key]; }
            set { this[Prefix(owner) + key] = value; }
        }

        public object this[string key]
        {
            // A missing key reads as null, and callers turn that into their own default with as
            // and ??.
            get { object v; return values.TryGetValue(key, out v) ? v : null; }
            set { values[key] = value; }
        }

        private static string Prefix(object owner)
        {
            return ((owner as Control)?.UniqueID ?? owner.GetType().FullName) + "|";
        }
    }

    public class ExpressPage : Page
    {
        public enum F4LayoutFormat { Default, Description, ValueKeyValueDesc }
        public enum TabList { CurrentUser, OtherUser, Administration }

        private PageStore pageStore;
        private List<ValidationMsg> validationMessages = new List<ValidationMsg>();

        public PageStore PageStore
        {
            // Created on first use and then reused for the rest of the request.
            get { return pageStore ?? (pageStore = new PageStore(this)); }
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // Writes the store id into the form, so the next postback of this page finds the same
            // store.
            ClientScript.RegisterHiddenField(PageStore.FieldName, PageStore.Id);
        }

        public string AppPath
        {
            // The path ends with a slash even for an application at the site root, so callers can
            // append relative paths directly.
            get { return VirtualPathUtility.AppendTrailingSlash(Request.ApplicationPath); }
        }

        public bool IsMobilePage
        {
            get { return Request.AppRelativeCurrentExecutionFilePath.StartsWith("~/Mobile/", StringComparison.OrdinalIgnoreCase); }
        }

        public string ApplicationName
        {
            get { return "ExpressApproval"; }
        }

        #region authentication
        public SAPSettings.AuthMethod WebAuthenticationMethod
        {
            // Parses the FormAuthMethod setting ignoring case. A value that is not an AuthMethod
            // member makes Enum.Parse throw.
            get { return (SAPSettings.AuthMethod)Enum.Parse(typeof(SAPSettings.AuthMethod), SystemSetting.GetSetting(SystemSetting.SettingKey.FormAuthMethod), true); }
        }

        public bool IsSSOEnabledWeb
        {
            get { return WebAuthenticationMethod != SAPSettings.AuthMethod.UserPassword; }
        }

        /// <summary>The SAP logon ticket method that asks for the Windows password (if SAPSettings.AuthMethod has it).</summary>
        public bool IsWebSAPLoginTicketWinPwdMethod
        {
            // Compares by name, so it compiles whatever members the enum has. With AuthMethod
            // holding only UserPassword, this is false.
            get { return WebAuthenticationMethod.ToString() == "SAPLoginTicketWinPwd"; }
        }

        public bool IsMobileSAPLoginTicketWinPwdMethod
        {
            get { return IsWebSAPLoginTicketWinPwdMethod; }
        }

        public bool IsAdminOrPowerUser
        {
            get
            {
                var user = UserSession.UserDetails;
                // False when no user is signed in.
                return user != null && (user.RoleId == global::BLayerCommon.User.ROLEADMIN || user.RoleId == global::BLayerCommon.User.ROLEPOWERUSER);
            }
        }
        #endregion

        #region messages
        public List<ValidationMsg> ValidationMessages
        {
            get { return validationMessages; }
            // Setting null stores an empty list instead, so the message members never meet null.
            set { validationMessages = value ?? new List<ValidationMsg>(); }
        }

        public bool HasValidationMessages
        {
            get { return validationMessages.Count > 0; }
        }

        public bool HasErrorMessages
        {
            get { return validationMessages.Exists(m => m.Type == EventLogEntryType.Error); }
        }

        public void AddError(string message)
        {
            validationMessages.Add(new ValidationMsg(GetType().Name, EventLogEntryType.Error, message));
        }

        /// <summary>Adds the reason of every visible input control below the given one that holds invalid data.</summary>
        public void Validate(Control control)
        {
            var input = control as global::Common.Web.InputControls.IValidatedInput;
            // A hidden control ends the walk for its whole subtree, so inputs inside it are not
            // checked.
            if (!control.Visible)
                return;
            // Only controls that implement IValidatedInput add errors, each with its own reason.
            if (input != null && !input.IsValidData)
                AddError(input.ValidDataErrorReason);
            foreach (Control child in control.Controls)
                Validate(child);
        }

        public void WriteValidationMsg(HtmlGenericControl target, string okText)
        {
            WriteValidationMsg(target, validationMessages, okText);
        }

        /// <summary>Shows the messages in the target; okText is added only when none is an error.</summary>
        public void WriteValidationMsg(HtmlGenericControl target, List<ValidationMsg> messages, string okText)
        {
            var html = new StringBuilder();
            // A null list counts as no messages, so only okText, if given, is shown.
            messages = messages ?? new List<ValidationMsg>();
            foreach (ValidationMsg m in messages)
                html.Append("<li class=\"").Append(m.Type == EventLogEntryType.Error ? "error" : "info").Append("\">")
                    .Append(HttpUtility.HtmlEncode(m.Message)).Append("</li>");
            // okText comes after the messages, and only when none of them is an error. One info
            // message plus okText gives two items; one error gives only the error.
            if (!messages.Exists(m => m.Type == EventLogEntryType.Error) && !string.IsNullOrEmpty(okText))
                html.Append("<li class=\"ok\">").Append(HttpUtility.HtmlEncode(okText)).Append("</li>");
            // With nothing to show, the target is emptied rather than given an empty list.
            target.InnerHtml = html.Length == 0 ? string.Empty : "<ul class=\"messages\">" + html + "</ul>";
        }
        #endregion

        #region look-ups, tabs and paging
        public string F4GetLookupDesc(string lookup, string key, F4LayoutFormat format)
        {
            string desc = LookupCache.GetLookupDesc(lookup, key);
            if (string.IsNullOrEmpty(desc))
                return string.Empty;
            // For key 1 with description "High", the three formats give "High", "1 - High" and " -
            // High". An empty description gives an empty string whatever the format.
            switch (format)
            {
                case F4LayoutFormat.Description: return desc;
                case F4LayoutFormat.ValueKeyValueDesc: return key + " - " + desc;
                default: return " - " + desc;
            }
        }

        public TabList CurrentTabPosition
        {
            // Reads with as and ??, so a missing value, or one of another type, gives the
            // CurrentUser tab.
            get { return Session["CurrentTabPosition"] as TabList? ?? TabList.CurrentUser; }
            set { Session["CurrentTabPosition"] = value; }
        }

        /// <summary>The user whose queue is shown; the signed-in user's own queue until set.</summary>
        public int CurrentUserQueue
        {
            // The default comes from UserDetails, so reading this with no signed-in user throws.
            get { return Session["CurrentUserQueue"] as int? ?? UserSession.UserDetails.UserId; }
            set { Session["CurrentUserQueue"] = value; }
        }

        public bool InitialCacheCompleted
        {
            // Kept per page instance and true until set, so a page that never checks the cache
            // reads as loaded.
            get { return PageStore[this, "InitialCacheCompleted"] as bool? ?? true; }
            set { PageStore[this, "InitialCacheCompleted"] = value; }
        }

        /// <summary>
        /// Items per page for GetPagedData; it is a field, so a page can change it before paging.
        /// </summary>
        public int PageSize = 10;

        public int CurrentPage
        {
            get { return PageStore[this, "CurrentPage"] as int? ?? 1; }
            set { PageStore[this, "CurrentPage"] = value; }
        }

        public int CurrentStatelessPage
        {
            get { return PageStore[this, "CurrentStatelessPage"] as int? ?? 1; }
            set { PageStore[this, "CurrentStatelessPage"] = value; }
        }

        public void GetPagedData(int page, object data, ref HtmlGenericControl pager, string appRelativeUrl, string sort, Repeater target)
        {
            GetPagedData(page, data, ref pager, appRelativeUrl, sort, target, string.Empty);
        }

        /// <summary>
        /// Binds one page of a DataTable (sorted by sort) or list to the repeater and writes links to
        /// every page, AppPath + url + "?Page=n" + the page store's id + extraQuery, into the pager.
        /// </summary>
        public void GetPagedData(int page, object data, ref HtmlGenericControl pager, string appRelativeUrl, string sort, Repeater target, string extraQuery)
        {
            IList rows;
            var table = data as DataTable;
            if (table != null)
            {
                // A DataTable is paged through a DataView with the given sort. Any other
                // enumerable is taken in its own order, and null gives no rows.
                var view = new DataView(table);
                if (!string.IsNullOrEmpty(sort))
                    view.Sort = sort;
                rows = view.Cast<DataRowView>().ToList();
            }
            else
                rows = (data as IEnumerable ?? new object[0]).Cast<object>().ToList();

            // Ceiling division with at least one page: 23 rows with PageSize 10 give 3 pages, and
            // 0 rows give 1.
            int pages = Math.Max(1, (rows.Count + PageSize - 1) / PageSize);
            // Clamps the page to the range 1 to pages, so 0 shows the first page and a number that
            // is too large shows the last.
            page = Math.Min(Math.Max(page, 1), pages);
            // Page 3 of 23 rows skips 20 and binds rows 21 to 23.
            target.DataSource = rows.Cast<object>().Skip((page - 1) * PageSize).Take(PageSize).ToList();
            target.DataBind();

            var links = new StringBuilder();
            // No links are written for a single page. The current page is plain text. Every link
            // carries the store id, and extraQuery is appended as given, so it must start with &.
            for (int n = 1; pages > 1 && n <= pages; n++)
                links.Append(n == page
                    ? "<span class=\"current\">" + n + "</span> "
                    : "<a href=\"" + HttpUtility.HtmlAttributeEncode(AppPath + appRelativeUrl + "?Page=" + n + "&" + PageStore.FieldName + "=" + PageStore.Id + extraQuery) + "\">" + n + "</a> ");
            pager.InnerHtml = links.ToString();
        }
        #endregion
    }

    /// <summary>A user control whose page members are those of its ExpressPage.</summary>
    public class ExpressControl : UserControl
    {
        /// <summary>
        /// The cast fails if the control sits on a page that is not an ExpressPage.
        /// </summary>
        protected ExpressPage ExpressPage { get { return (ExpressPage)Page; } }

        public PageStore PageStore { get { return ExpressPage.PageStore; } }
        public string AppPath { get { return ExpressPage.AppPath; } }
        public bool IsSSOEnabledWeb { get { return ExpressPage.IsSSOEnabledWeb; } }
        public bool IsMobileSAPLoginTicketWinPwdMethod { get { return ExpressPage.IsMobileSAPLoginTicketWinPwdMethod; } }
        public SAPSettings.AuthMethod WebAuthenticationMethod { get { return ExpressPage.WebAuthenticationMethod; } }
        public bool IsAdminOrPowerUser { get { return ExpressPage.IsAdminOrPowerUser; } }
        public List<ValidationMsg> ValidationMessages { get { return ExpressPage.ValidationMessages; } set { ExpressPage.ValidationMessages = value; } }
        public bool HasValidationMessages { get { return ExpressPage.HasValidationMessages; } }
        public void AddError(string message) { ExpressPage.AddError(message); }
        public void WriteValidationMsg(HtmlGenericControl target, string okText) { ExpressPage.WriteValidationMsg(target, okText); }
        public void WriteValidationMsg(HtmlGenericControl target, List<ValidationMsg> messages, string okText) { ExpressPage.WriteValidationMsg(target, messages, okText); }
        public string F4GetLookupDesc(string lookup, string key, ExpressPage.F4LayoutFormat format) { return ExpressPage.F4GetLookupDesc(lookup, key, format); }
    }

    /// <summary>The signed-in portal user and per-session flags; the login page sets UserDetails.</summary>
    public static class UserSession
    {
        /// <summary>
        /// Uses HttpContext.Current, so these members work only during a request.
        /// </summary>
        private static System.Web.SessionState.HttpSessionState Session { get { return HttpContext.Current.Session; } }

        public static UserProfile.tblUserRow UserDetails
        {
            // Null when there is no session or no signed-in user.
            get { return Session?["UserDetails"] as UserProfile.tblUserRow; }
            set { Session["UserDetails"] = value; }
        }

        public static bool HasRefreshedQueue
        {
            // False until it is set.
            get { return Session["HasRefreshedQueue"] as bool? ?? false; }
            set { Session["HasRefreshedQueue"] = value; }
        }
    }

    /// <summary>
    /// Lists the files kept for one document in an attachment folder: the files of the sub-folder
    /// named after the document key, and the files whose name starts with "key." or "key_".
    /// A folder given as "~/..." lies inside the site, so its files are linked.
    /// </summary>
    public class AttachmentsView : WebControl
    {
        /// <summary>
        /// Renders as a ul element with one li per file.
        /// </summary>
        public AttachmentsView() : base(HtmlTextWriterTag.Ul) { }

        private string[] Files
        {
            // Files and BaseUrl live in view state, so the list renders again on postback without
            // reading the folder.
            get { return ViewState["Files"] as string[] ?? new string[0]; }
            set { ViewState["Files"] = value; }
        }

        private string BaseUrl
        {
            get { return ViewState["BaseUrl"] as string; }
            set { ViewState["BaseUrl"] = value; }
        }

        public bool HasData
        {
            get { return Files.Length > 0; }
        }

        public void Populate(string folder, string documentKey)
        {
            // A path starting with ~ is mapped to disk; any other path is used as a file system
            // path as it stands.
            string path = folder.StartsWith("~") ? Context.Server.MapPath(folder) : folder;
            var files = new List<string>();
            // Files in the key's sub-folder are listed as key/name, and those in the folder itself
            // by name only. For key 4500 the list takes 4500/a.pdf, 4500.pdf and 4500_b.txt, but
            // not 45001.pdf.
            if (Directory.Exists(Path.Combine(path, documentKey)))
                files.AddRange(Directory.GetFiles(Path.Combine(path, documentKey)).Select(f => documentKey + "/" + Path.GetFileName(f)));
            if (Directory.Exists(path))
                files.AddRange(Directory.GetFiles(path).Select(Path.GetFileName)
                    .Where(f => f.StartsWith(documentKey + ".") || f.StartsWith(documentKey + "_")));
            // Sorted ignoring case, so files from the sub-folder and the folder are mixed in name
            // order.
            files.Sort(StringComparer.OrdinalIgnoreCase);
            Files = files.ToArray();
            // Only a ~ folder gets a base URL. For any other folder BaseUrl is null, and names
            // render without links.
            BaseUrl = folder.StartsWith("~") ? ResolveUrl(VirtualPathUtility.AppendTrailingSlash(folder)) : null;
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            foreach (string file in Files)
            {
                // Only the file name is shown, even for files in the sub-folder.
                string name = HttpUtility.HtmlEncode(Path.GetFileName(file));
                // Each path segment is escaped separately, so the / between key and name stays a
                // separator in the link.
                writer.Write(BaseUrl == null ? "<li>" + name + "</li>"
                    : "<li><a href=\"" + HttpUtility.HtmlAttributeEncode(BaseUrl + string.Join("/", file.Split('/').Select(Uri.EscapeDataString))) + "\">" + name + "</a></li>");
            }
        }
    }
}
