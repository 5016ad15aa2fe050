// Stand-in SAP system: SAP Business Workflow (work items, worklists, decisions, forwarding,
// attachments, containers), computed from the <tasks> and <workitems> of the data file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SapStandIn
{
    internal class WorkflowTask
    {
        public string Id, Text, DecisionTitle;
        public List<KeyValuePair<string, string>> Alternatives = new List<KeyValuePair<string, string>>();
    }

    internal class WorkItem
    {
        public string Id, Type, Task, Text, Creator, Prio, Parent, ForwardedBy = "", ActualAgent = "", DecisionKey = "";
        public string State;
        public DateTime Created;
        public DateTime? Ended, ResubmitAt;
        public List<string> Agents, OriginalAgents;
        public List<KeyValuePair<string, string>> Objects = new List<KeyValuePair<string, string>>();
        public List<KeyValuePair<string, string>> Alternatives;
        public List<string> Notes = new List<string>();
        public Dictionary<string, string> Container = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        /// <summary>Status; a resubmitted item is READY again once its date has come.</summary>
        public string Status
        {
            get { return State == "WAITING" && ResubmitAt.HasValue && ResubmitAt <= DateTime.Now ? "READY" : State; }
        }

        public bool IsOpen { get { return Type == "W" && (Status == "READY" || Status == "STARTED" || Status == "WAITING"); } }

        /// <summary>Users whose inbox holds the item: a reserved item only its actual agent's.</summary>
        public IEnumerable<string> Holders
        {
            get { return !IsOpen ? Enumerable.Empty<string>() : Status == "STARTED" ? new[] { ActualAgent } : (IEnumerable<string>)Agents; }
        }
    }

    public static partial class SapSystem
    {
        internal static Dictionary<string, WorkflowTask> Tasks;
        internal static List<WorkItem> WorkItems;
        private static int attachmentCount;
        private static readonly Dictionary<string, string> statusTexts = new Dictionary<string, string>
        {
            { "READY", "Ready" }, { "STARTED", "In process" }, { "WAITING", "Waiting" },
            { "COMPLETED", "Completed" }, { "CANCELLED", "Logically deleted" }
        };

        private static List<string> UserList(string s)
        {
            return (s ?? "").Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(x => x.ToUpperInvariant()).ToList();
        }

        private static List<KeyValuePair<string, string>> Alternatives(XElement e)
        {
            return e.Elements("alt").Select(a => new KeyValuePair<string, string>(Num((string)a.Attribute("key"), 4), (string)a.Attribute("text") ?? "")).ToList();
        }

        private static void LoadWorkflow(XElement root)
        {
            Tasks = new Dictionary<string, WorkflowTask>(StringComparer.OrdinalIgnoreCase);
            foreach (var t in root.Elements("tasks").Elements("task"))
                Tasks[(string)t.Attribute("id")] = new WorkflowTask
                {
                    Id = (string)t.Attribute("id"), Text = (string)t.Attribute("text") ?? "",
                    DecisionTitle = (string)t.Attribute("title") ?? "", Alternatives = Alternatives(t)
                };
            WorkItems = new List<WorkItem>();
            attachmentCount = 0;
            attachments.Clear();
            foreach (var e in root.Elements("workitems").Elements("wi"))
            {
                var wi = new WorkItem
                {
                    Id = Num((string)e.Attribute("id"), 12), Type = (string)e.Attribute("type") ?? "W",
                    Task = (string)e.Attribute("task") ?? "", Text = (string)e.Attribute("text") ?? "",
                    Creator = ((string)e.Attribute("creator") ?? "").ToUpperInvariant(), Prio = (string)e.Attribute("prio") ?? "5",
                    Parent = Num((string)e.Attribute("parent") ?? "", 12), State = (string)e.Attribute("status") ?? "READY",
                    Created = DateTime.Parse((string)e.Attribute("created"), CultureInfo.InvariantCulture),
                    Agents = UserList((string)e.Attribute("agents")), ForwardedBy = ((string)e.Attribute("forwardedBy") ?? "").ToUpperInvariant(),
                    ActualAgent = ((string)e.Attribute("agent") ?? "").ToUpperInvariant(), DecisionKey = Num((string)e.Attribute("decision") ?? "", 4)
                };
                wi.OriginalAgents = e.Attribute("originalAgents") != null ? UserList((string)e.Attribute("originalAgents")) : wi.Agents.ToList();
                if (e.Attribute("ended") != null) wi.Ended = DateTime.Parse((string)e.Attribute("ended"), CultureInfo.InvariantCulture);
                foreach (var o in UserList((string)e.Attribute("object")))
                {
                    int slash = o.IndexOf('/');
                    wi.Objects.Add(new KeyValuePair<string, string>(o.Substring(0, slash), o.Substring(slash + 1)));
                }
                if (e.Elements("alt").Any()) wi.Alternatives = Alternatives(e);
                if (e.Attribute("note") != null) wi.Notes.Add(AddAttachment(wi.ActualAgent, (string)e.Attribute("note"), "Comments.txt"));
                WorkItems.Add(wi);
            }
            // A step without objects of its own carries its workflow's objects.
            foreach (var wi in WorkItems.Where(w => w.Objects.Count == 0 && w.Parent.Length > 0))
            {
                var parent = FindItem(wi.Parent);
                if (parent != null) wi.Objects.AddRange(parent.Objects);
            }
        }

        internal static WorkItem FindItem(string id)
        {
            id = Num(id, 12);
            return WorkItems.FirstOrDefault(w => w.Id == id);
        }

        private static WorkflowTask TaskOf(WorkItem wi)
        {
            WorkflowTask t;
            return Tasks.TryGetValue(wi.Task, out t) ? t : new WorkflowTask { Id = wi.Task, Text = wi.Task };
        }

        private static List<KeyValuePair<string, string>> AlternativesOf(WorkItem wi)
        {
            return wi.Alternatives ?? TaskOf(wi).Alternatives;
        }

        private static string UserName(string id)
        {
            SapUser u;
            return id != null && Users.TryGetValue(id, out u) ? u.FullName : string.Empty;
        }

        private static string StatusText(string status)
        {
            string t;
            return statusTexts.TryGetValue(status, out t) ? t : status;
        }

        /// <summary>Work item header in the fields of SWR_WIHDR.</summary>
        private static IDictionary<string, object> Header(WorkItem wi)
        {
            var ended = wi.Ended ?? DateTime.MinValue;
            // Language, latest end, deadline status, confirm and reject flags are fixed here (E,
            // zeros, 0000, empty), whereas SAP fills them from the work item's own language,
            // deadlines and settings.
            return Row("WI_ID", wi.Id, "WI_TYPE", wi.Type, "WI_CREATOR", wi.Creator.Length > 0 ? "US" + wi.Creator : "",
                "WI_LANG", "E", "WI_TEXT", wi.Text, "WI_RHTEXT", TaskOf(wi).Text,
                "WI_CD", wi.Created.ToString("yyyyMMdd"), "WI_CT", wi.Created.ToString("HHmmss"),
                "WI_AAGENT", wi.ActualAgent, "WI_CHCKWI", wi.Parent, "WI_RH_TASK", wi.Task, "WI_PRIO", wi.Prio,
                "WI_CONFIRM", "", "WI_REJECT", "", "WI_FORW_BY", wi.ForwardedBy, "WI_DISABLE", "",
                "STATUSTEXT", StatusText(wi.Status), "WI_STAT", wi.Status,
                "WI_LED", "00000000", "WI_LET", "000000", "TYPETEXT", wi.Type == "F" ? "Workflow" : "Dialog step",
                "TCLASS", "", "NOTE_EXIST", wi.Notes.Count > 0 ? "X" : "", "WI_DH_STAT", "0000", "DHSTATEXT", "",
                "NO_EXECUTE", "", "WI_RELEASE", "", "WI_CD_FTD", wi.Created.ToString("dd.MM.yyyy"),
                "WI_CT_FTD", wi.Created.ToString("HH:mm:ss"), "WI_LED_FTD", "", "WI_LET_FTD", "",
                "WI_AA_NAME", UserName(wi.ActualAgent), "DEF_GUID", "", "WI_CRTTS", wi.Created.ToString("yyyyMMddHHmmss"),
                "NOTE_COUNT", wi.Notes.Count, "WI_COMP_EV", "", "PROCCAT", "",
                "WI_AED", wi.Ended.HasValue ? ended.ToString("yyyyMMdd") : "00000000");
        }

        private static bool TaskFilter(SapCall call, WorkItem wi, params string[] tables)
        {
            var tasks = tables.SelectMany(t => call.Column(t, "WI_RH_TASK")).Where(t => t.Length > 0).ToList();
            return tasks.Count == 0 || tasks.Contains(wi.Task, StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>Checks for a work item that may still be worked on; null when it may.</summary>
        private static string OpenItemError(WorkItem wi, string id)
        {
            if (wi == null) return "Work item " + id + " does not exist";
            if (!wi.IsOpen) return "Work item " + wi.Id + " has status " + wi.Status + " and cannot be processed";
            return null;
        }

        private static string UserOr(SapCall call, string name)
        {
            string u = call.Str(name).ToUpperInvariant();
            return u.Length > 0 ? u : call.User;
        }

        [Serves("SAP_WAPI_CREATE_WORKLIST")]
        private static IDictionary<string, object> CreateWorklist(SapCall call)
        {
            string user = UserOr(call, "USER");
            var states = call.Column("IM_STATUS_FILTER", "WI_STAT").Concat(call.Column("STATUS_FILTER", "WI_STAT"))
                .Where(s => s.Length > 0).Select(s => s.ToUpperInvariant()).ToList();
            if (states.Count == 0) states = new List<string> { "READY", "STARTED" };
            call.Result["WORKLIST"] = WorkItems.Where(w => w.Holders.Contains(user) && states.Contains(w.Status)
                && TaskFilter(call, w, "IM_TASK_FILTER", "TASK_FILTER")).Select(Header).ToList();
            call.Result["WORKLIST_ATTRIBUTES"] = new List<IDictionary<string, object>>();
            call.Result["STATUS_FILTER"] = call.Table("STATUS_FILTER");
            call.Result["TASK_FILTER"] = call.Table("TASK_FILTER");
            return Answer(call, Users.ContainsKey(user) ? null : "User " + user + " does not exist");
        }

        [Serves("SAP_WAPI_GET_WI_ALL")]
        private static IDictionary<string, object> GetAllWorkItems(SapCall call)
        {
            call.Result["WORKLIST"] = WorkItems.Where(w => w.IsOpen && TaskFilter(call, w, "TASK_FILTER")).Select(Header).ToList();
            return Answer(call, null);
        }

        [Serves("SAP_WAPI_GET_OBJECTS")]
        private static IDictionary<string, object> GetObjects(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            var objects = wi == null ? new List<KeyValuePair<string, string>>() : wi.Objects;
            // Every object is given category BO here, whereas SAP Business Workflow also lets an
            // object be an ABAP class instance, reported with category CL.
            Func<KeyValuePair<string, string>, IDictionary<string, object>> obj2 = o => Row("INSTID", o.Value, "TYPEID", o.Key, "CATID", "BO",
                "DESCRIPT", o.Key, "SHORTTEXT", o.Key + " " + o.Value, "DEF_ATTRIB", "", "OBJECT_TYP", "BO");
            Func<KeyValuePair<string, string>, IDictionary<string, object>> obj1 = o => Row("OBJECT_ID", o.Value, "DESCRIPT", o.Key,
                "SHORTTEXT", o.Key + " " + o.Value, "DEF_ATTRIB", "", "OBJECT_TYP", "BO");
            call.Result["OBJECTS_2"] = objects.Select(obj2).ToList();
            call.Result["OBJECTS"] = objects.Select(obj1).ToList();
            call.Result["LEADING_OBJECT_2"] = objects.Count > 0 ? obj2(objects[0]) : SapCall.NewMap();
            call.Result["LEADING_OBJECT"] = objects.Count > 0 ? obj1(objects[0]) : SapCall.NewMap();
            return Answer(call, wi == null ? "Work item " + call.Str("WORKITEM_ID") + " does not exist" : null);
        }

        [Serves("SAP_WAPI_DECISION_READ")]
        private static IDictionary<string, object> DecisionRead(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            var alts = wi == null ? new List<KeyValuePair<string, string>>() : AlternativesOf(wi);
            call.Result["ALTERNATIVES"] = alts.Select(a => Row("ALTKEY", a.Key, "ALTTEXT", a.Value)).ToList();
            call.Result["DECISION_TITLE"] = wi == null ? "" : TaskOf(wi).DecisionTitle;
            return Answer(call, wi == null ? "Work item " + call.Str("WORKITEM_ID") + " does not exist"
                : alts.Count == 0 ? "Work item " + wi.Id + " is not a user decision" : null);
        }

        [Serves("SAP_WAPI_DECISION_COMPLETE")]
        private static IDictionary<string, object> DecisionComplete(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            string user = UserOr(call, "USER"), key = Num(call.Str("DECISION_KEY"), 4);
            string error = OpenItemError(wi, call.Str("WORKITEM_ID"));
            if (error == null && !wi.Holders.Contains(user)) error = "User " + user + " is not a recipient of work item " + wi.Id;
            if (error == null && !AlternativesOf(wi).Any(a => a.Key == key)) error = "Decision " + call.Str("DECISION_KEY") + " is not possible for work item " + wi.Id;
            if (error == null)
            {
                object note;
                call.Parameters.TryGetValue("DECISION_NOTE", out note);
                string doc = note is IDictionary<string, object> ? Text((IDictionary<string, object>)note, "DOC_ID") : call.Str("DECISION_NOTE");
                Commit(call, () =>
                {
                    // Only this step is completed and its parent workflow is left as it was,
                    // whereas in SAP completing a decision step lets the workflow go on to the
                    // steps that follow it.
                    wi.State = "COMPLETED";
                    wi.ActualAgent = user;
                    wi.DecisionKey = key;
                    wi.Ended = DateTime.Now;
                    if (doc.Length > 0 && !wi.Notes.Contains(doc)) wi.Notes.Add(doc);
                });
            }
            call.Result["NEW_STATUS"] = Row("STATUS", wi == null ? "" : wi.Status, "STATUSTEXT", wi == null ? "" : StatusText(wi.Status));
            return Answer(call, error);
        }

        private static readonly Dictionary<string, string[]> attachments = new Dictionary<string, string[]>();

        private static string AddAttachment(string owner, string text, string fileName)
        {
            string id = "FOL18000000000004EXT" + (++attachmentCount + 43000000000000L).ToString(CultureInfo.InvariantCulture);
            attachments[id] = new[] { owner, text, fileName };
            return id;
        }

        [Serves("SAP_WAPI_ATTACHMENT_ADD")]
        private static IDictionary<string, object> AttachmentAdd(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            object header;
            call.Parameters.TryGetValue("ATT_HEADER", out header);
            string doc = "";
            if (wi != null)
            {
                object text;
                call.Parameters.TryGetValue("ATT_TXT", out text);
                doc = AddAttachment(UserOr(call, "DOCUMENT_OWNER"), Convert.ToString(text, CultureInfo.InvariantCulture) ?? "",
                    Text(header as IDictionary<string, object>, "FILE_NAME"));
                Commit(call, () => wi.Notes.Add(doc));
            }
            call.Result["ATT_ID"] = Row("DOC_ID", doc);
            return Answer(call, wi == null ? "Work item " + call.Str("WORKITEM_ID") + " does not exist" : null);
        }

        [Serves("SAP_WAPI_WRITE_CONTAINER")]
        private static IDictionary<string, object> WriteContainer(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            if (wi != null)
            {
                var values = call.Table("SIMPLE_CONTAINER").Select(r => new KeyValuePair<string, string>(Text(r, "ELEMENT"), Text(r, "VALUE"))).ToList();
                Commit(call, () => { foreach (var v in values) wi.Container[v.Key] = v.Value; });
            }
            return Answer(call, wi == null ? "Work item " + call.Str("WORKITEM_ID") + " does not exist" : null);
        }

        [Serves("SAP_WAPI_READ_CONTAINER")]
        private static IDictionary<string, object> ReadContainer(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            // The container holds only what SAP_WAPI_WRITE_CONTAINER put into it, whereas in SAP a
            // work item's container also holds the elements its task defines, which the system
            // fills.
            call.Result["SIMPLE_CONTAINER"] = wi == null ? new List<IDictionary<string, object>>()
                : wi.Container.Select(c => Row("ELEMENT", c.Key, "VALUE", c.Value)).ToList();
            return Answer(call, wi == null ? "Work item " + call.Str("WORKITEM_ID") + " does not exist" : null);
        }

        [Serves("SAP_WAPI_WORKITEM_RECIPIENTS")]
        private static IDictionary<string, object> Recipients(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            Func<List<string>, List<IDictionary<string, object>>> agents = list =>
                (list ?? new List<string>()).Select(u => Row("OTYPE", "US", "OBJID", u)).ToList();
            call.Result["RECIPIENTS"] = agents(wi == null ? null : wi.Agents);
            call.Result["ORIGINAL_RULE_RESULT"] = agents(wi == null ? null : wi.OriginalAgents);
            return Answer(call, wi == null ? "Work item " + call.Str("WORKITEM_ID") + " does not exist" : null);
        }

        [Serves("SAP_WAPI_FORWARD_WORKITEM")]
        private static IDictionary<string, object> Forward(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            string from = UserOr(call, "CURRENT_USER");
            var to = new List<string>();
            if (call.Str("USER_ID").Length > 0) to.Add(call.Str("USER_ID").ToUpperInvariant());
            to.AddRange(call.Table("USER_IDS").Where(r => Text(r, "OTYPE") == "" || Text(r, "OTYPE") == "US")
                .Select(r => Text(r, "OBJID").ToUpperInvariant()).Where(u => u.Length > 0 && !to.Contains(u)));
            string error = OpenItemError(wi, call.Str("WORKITEM_ID"));
            if (error == null && !wi.Holders.Contains(from)) error = "User " + from + " is not a recipient of work item " + wi.Id;
            if (error == null && to.Count == 0) error = "No user given to forward work item " + wi.Id + " to";
            if (error == null && to.Any(u => !Users.ContainsKey(u))) error = "User " + to.First(u => !Users.ContainsKey(u)) + " does not exist";
            if (error == null)
                Commit(call, () =>
                {
                    wi.Agents = to;
                    wi.ForwardedBy = from;
                    wi.ActualAgent = "";
                    wi.State = "READY";
                });
            call.Result["NEW_STATUS"] = Row("STATUS", wi == null ? "" : wi.Status, "STATUSTEXT", wi == null ? "" : StatusText(wi.Status));
            call.Result["USER_IDS"] = to.Select(u => Row("OTYPE", "US", "OBJID", u)).ToList();
            return Answer(call, error);
        }

        [Serves("SAP_WAPI_RESERVE_WORKITEM")]
        private static IDictionary<string, object> Reserve(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            string user = UserOr(call, "ACTUAL_AGENT");
            string error = OpenItemError(wi, call.Str("WORKITEM_ID"));
            if (error == null && !wi.Holders.Contains(user)) error = "User " + user + " is not a recipient of work item " + wi.Id;
            if (error == null)
                Commit(call, () => { wi.State = "STARTED"; wi.ActualAgent = user; wi.ResubmitAt = null; });
            call.Result["NEW_STATUS"] = Row("STATUS", wi == null ? "" : wi.Status, "STATUSTEXT", wi == null ? "" : StatusText(wi.Status));
            return Answer(call, error);
        }

        [Serves("SAP_WAPI_RESUBMIT_WORKITEM")]
        private static IDictionary<string, object> Resubmit(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            string user = UserOr(call, "USER");
            DateTime at = DateTime.MinValue;
            string error = OpenItemError(wi, call.Str("WORKITEM_ID"));
            if (error == null && !wi.Holders.Contains(user)) error = "User " + user + " is not a recipient of work item " + wi.Id;
            if (error == null && !DateTime.TryParseExact(call.Str("RESUBMISSION_DATE") + call.Str("RESUBMISSION_TIME").PadRight(6, '0'),
                    "yyyyMMddHHmmss", CultureInfo.InvariantCulture, DateTimeStyles.None, out at))
                error = "Resubmission date " + call.Str("RESUBMISSION_DATE") + " " + call.Str("RESUBMISSION_TIME") + " is not valid";
            else if (error == null)
                Commit(call, () => { wi.State = "WAITING"; wi.ResubmitAt = at; });
            call.Result["NEW_STATUS"] = Row("STATUS", wi == null ? "" : wi.Status, "STATUSTEXT", wi == null ? "" : StatusText(wi.Status));
            return Answer(call, error);
        }

        [Serves("SAP_WAPI_GET_WORKITEM_DETAIL")]
        private static IDictionary<string, object> WorkItemDetail(SapCall call)
        {
            var wi = FindItem(call.Str("WORKITEM_ID"));
            var d = SapCall.NewMap();
            if (wi != null)
            {
                var h = Header(wi);
                foreach (var f in new[] { "WI_ID", "WI_TEXT", "WI_TYPE", "WI_LANG", "WI_RH_TASK", "WI_RHTEXT", "WI_PRIO", "WI_STAT",
                    "WI_DH_STAT", "WI_CD", "WI_CT", "WI_CD_FTD", "WI_CT_FTD", "WI_LED", "WI_LET", "WI_AAGENT", "WI_AA_NAME",
                    "WI_FORW_BY", "WI_CHCKWI", "NOTE_COUNT" })
                    d[f] = h[f];
                var top = wi;
                while (top.Parent.Length > 0 && FindItem(top.Parent) != null) top = FindItem(top.Parent);
                d["WI_TYPETEXT"] = h["TYPETEXT"];
                d["WI_LANGTEXT"] = "English";
                d["WI_STATTEXT"] = h["STATUSTEXT"];
                d["WI_PRIOTEXT"] = wi.Prio == "1" ? "Highest" : wi.Prio == "5" ? "Medium" : wi.Prio == "9" ? "Lowest" : "Priority " + wi.Prio;
                d["WI_DED"] = wi.Ended.HasValue ? wi.Ended.Value.ToString("yyyyMMdd") : "00000000";
                d["WI_DET"] = wi.Ended.HasValue ? wi.Ended.Value.ToString("HHmmss") : "000000";
                d["WI_FORW_NAME"] = UserName(wi.ForwardedBy);
                d["TOP_WI_ID"] = top.Id;
                d["EXEC_TIME"] = 0;
            }
            call.Result["WORKITEM_DETAIL"] = d;
            return Answer(call, wi == null ? "Work item " + call.Str("WORKITEM_ID") + " does not exist" : null);
        }
    }
}
