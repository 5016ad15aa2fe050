// Stand-in SAP system: purchase requisitions from the <requisitions> block of the data file (items,
// texts, release group/strategy of T16FS, codes already posted): BAPI_REQUISITION_GETDETAIL,
// _GETRELINFO, _RELEASE (one item), _RELEASE_GEN (overall release, groups with T16FG-FRGFG = 'X'),
// Z_10SS_PREQ_ITEM_REJECT (sets EBAN-BANPR), RFC_READ_TEXT (EBANH header / EBAN item texts) and table
// EBAN for RFC_READ_TABLE. A code is posted once the codes before it in the strategy are; each posting
// writes a FRGZU change document. When every item a work item stands for (BUS2105 = the requisition,
// BUS2009 = number + item) is released or rejected, that work item and its workflow complete.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SapStandIn
{
    internal class PrItem
    {
        public string No, Text, Unit, CostCenter, GlAccount, Banpr;
        public decimal Quantity, Price, PriceUnit;
        public bool Rejected;
        public List<string> Posted;
        public List<KeyValuePair<string, string>> Texts;
    }

    internal class Requisition
    {
        public string Number, Group, Strategy, Creator, DocType, PurGroup, PurchOrg, Currency, Changed;
        public List<KeyValuePair<string, string>> Texts;
        public List<PrItem> Items;
    }

    public static partial class SapSystem
    {
        internal static Dictionary<string, Requisition> Requisitions;

        private static string Attr(XElement e, string name, string dflt = "")
        {
            return (string)e.Attribute(name) ?? dflt;
        }

        private static List<KeyValuePair<string, string>> TextLines(XElement e)
        {
            return e.Elements("text").Select(t => new KeyValuePair<string, string>(Attr(t, "id"), t.Value)).ToList();
        }

        private static void LoadRequisitions(XElement root)
        {
            Requisitions = new Dictionary<string, Requisition>();
            foreach (var e in root.Elements("requisitions").Elements("pr"))
            {
                var pr = new Requisition
                {
                    Number = Num(Attr(e, "number"), 10), Group = Attr(e, "group"), Strategy = Attr(e, "strategy"),
                    Creator = Attr(e, "creator"), DocType = Attr(e, "docType", "NB"), PurGroup = Attr(e, "purGroup"),
                    PurchOrg = Attr(e, "purchOrg"), Currency = Attr(e, "currency"), Changed = Attr(e, "changed"), Texts = TextLines(e),
                    Items = e.Elements("item").Select(i => new PrItem
                    {
                        No = Num(Attr(i, "no"), 5), Text = Attr(i, "text"), Unit = Attr(i, "unit", "EA"),
                        CostCenter = Attr(i, "costCenter"), GlAccount = Attr(i, "glAccount"), Banpr = Attr(i, "banpr", "03"),
                        Quantity = decimal.Parse(Attr(i, "qty", "1"), CultureInfo.InvariantCulture),
                        Price = decimal.Parse(Attr(i, "price", "0"), CultureInfo.InvariantCulture),
                        PriceUnit = decimal.Parse(Attr(i, "per", "1"), CultureInfo.InvariantCulture),
                        Posted = UserList(Attr(i, "posted")), Texts = TextLines(i)
                    }).ToList()
                };
                Requisitions[pr.Number] = pr;
            }
            DbTables["EBAN"] = new DbTable("MANDT:C:3 BANFN:C:10 BNFPO:N:5 BSART:C:4 ERNAM:C:12 TXZ01:C:40 FRGGR:C:2 FRGST:C:2 FRGKZ:C:1 FRGZU:C:8 BANPR:C:2")
            {
                Rows = () => Requisitions.Values.SelectMany(p => p.Items.Select(i => Row("MANDT", Client, "BANFN", p.Number, "BNFPO", i.No,
                    "BSART", p.DocType, "ERNAM", p.Creator, "TXZ01", i.Text, "FRGGR", p.Group, "FRGST", p.Strategy,
                    "FRGKZ", RelInd(p, i.Posted), "FRGZU", RelStatus(p, i.Posted), "BANPR", i.Banpr)))
            };
        }

        private static Requisition FindPr(string number)
        {
            Requisition pr;
            return Requisitions.TryGetValue(Num(number, 10), out pr) ? pr : null;
        }

        /// <summary>The requisition's items, or the one item named ("" or 00000 = all).</summary>
        private static List<PrItem> Scope(Requisition pr, string item)
        {
            if (pr == null) return new List<PrItem>();
            item = Num(item, 5);
            return pr.Items.Where(i => item.Length == 0 || item == "00000" || i.No == item).ToList();
        }

        /// <summary>The 8 code slots of the requisition's release strategy (T16FS).</summary>
        private static List<string> FinalCodes(Requisition pr)
        {
            var step = DbTables["T16FS"].Stored.FirstOrDefault(r => Text(r, "MANDT") == Client && Text(r, "FRGGR") == pr.Group && Text(r, "FRGSX") == pr.Strategy);
            return Enumerable.Range(1, 8).Select(n => step == null ? "" : Text(step, "FRGC" + n)).ToList();
        }

        private static bool Overall(Requisition pr)
        {
            return DbTables["T16FG"].Stored.Any(r => Text(r, "MANDT") == Client && Text(r, "FRGGR") == pr.Group && Text(r, "FRGFG") == "X");
        }

        private static bool Released(Requisition pr, IEnumerable<string> posted)
        {
            return FinalCodes(pr).Where(c => c.Length > 0).All(posted.Contains);
        }

        /// <summary>Release indicator (EBAN-FRGKZ): 2 released, X blocked.</summary>
        private static string RelInd(Requisition pr, IEnumerable<string> posted)
        {
            return Released(pr, posted) ? "2" : "X";
        }

        /// <summary>Release status (EBAN-FRGZU): an X per posted slot.</summary>
        private static string RelStatus(Requisition pr, IEnumerable<string> posted)
        {
            return string.Concat(FinalCodes(pr).Select(c => c.Length > 0 && posted.Contains(c) ? "X" : " ")).TrimEnd();
        }

        private static IDictionary<string, object> CodeRow(Requisition pr, PrItem i, Func<string, string> slot)
        {
            var row = Row("PREQ_NO", pr.Number, "PREQ_ITEM", i.No);
            var codes = FinalCodes(pr);
            for (int n = 0; n < 8; n++) row["REL_CODE" + (n + 1)] = slot(codes[n]);
            return row;
        }

        private static List<IDictionary<string, object>> Rows(params IDictionary<string, object>[] rows)
        {
            return rows.ToList();
        }

        private static List<IDictionary<string, object>> NotFound(Requisition pr, string number)
        {
            return pr != null ? Rows() : Rows(Row("TYPE", "E", "CODE", "", "MESSAGE", "Purchase requisition " + number + " does not exist"));
        }

        [Serves("BAPI_REQUISITION_GETDETAIL")]
        private static IDictionary<string, object> RequisitionDetail(SapCall call)
        {
            var pr = FindPr(call.Str("NUMBER"));
            var items = Scope(pr, "");
            call.Result["REQUISITION_ITEMS"] = items.Select(i => Row("PREQ_NO", pr.Number, "PREQ_ITEM", i.No, "DOC_TYPE", pr.DocType,
                "PUR_GROUP", pr.PurGroup, "CREATED_BY", pr.Creator, "SHORT_TEXT", i.Text, "QUANTITY", i.Quantity, "UNIT", i.Unit,
                "C_AMT_BAPI", i.Price, "PRICE_UNIT", i.PriceUnit, "PURCH_ORG", pr.PurchOrg, "CURRENCY", pr.Currency,
                "CH_ON", pr.Changed, "REL_IND", RelInd(pr, i.Posted))).ToList();
            call.Result["REQUISITION_ACCOUNT_ASSIGNMENT"] = call.Str("ACCOUNT_ASSIGNMENT") != "X" ? Rows() : items.Where(i => i.CostCenter.Length > 0)
                .Select(i => Row("PREQ_NO", pr.Number, "PREQ_ITEM", i.No, "SERIAL_NO", "01", "COST_CTR", i.CostCenter, "G_L_ACCT", i.GlAccount)).ToList();
            call.Result["REQUISITION_TEXT"] = call.Str("ITEM_TEXTS") != "X" ? Rows() : items.SelectMany(i => i.Texts.Select(t =>
                Row("PREQ_NO", pr.Number, "PREQ_ITEM", i.No, "TEXT_ID", t.Key, "TEXT_FORM", "*", "TEXT_LINE", t.Value))).ToList();
            // These tables are always empty here, whatever the call's flags ask for. The BAPI
            // fills them from the requisition's service and limit data.
            foreach (var t in new[] { "CONTRACT_LIMITS", "LIMITS", "SERVICES", "SERVICES_TEXTS", "SRV_ACCASS_VALUES" })
                call.Result["REQUISITION_" + t] = Rows();
            call.Result["RETURN"] = NotFound(pr, call.Str("NUMBER"));
            return call.Result;
        }

        [Serves("BAPI_REQUISITION_GETRELINFO")]
        private static IDictionary<string, object> RequisitionReleaseInfo(SapCall call)
        {
            var pr = FindPr(call.Str("NUMBER"));
            var items = Scope(pr, call.Str("ITEM"));
            call.Result["GENERAL_RELEASE_INFO"] = items.Select(i => Row("PREQ_NO", pr.Number, "PREQ_ITEM", i.No, "REL_GROUP", pr.Group,
                "REL_STRAT", pr.Strategy, "REL_IND", RelInd(pr, i.Posted))).ToList();
            call.Result["RELEASE_FINAL"] = items.Select(i => CodeRow(pr, i, c => c)).ToList();
            call.Result["RELEASE_ALREADY_POSTED"] = items.Where(i => i.Posted.Count > 0)
                .Select(i => CodeRow(pr, i, c => c.Length > 0 && i.Posted.Contains(c) ? c : "")).ToList();
            // Always empty here, while the BAPI lists the prerequisites defined for the release
            // strategy.
            call.Result["RELEASE_PREREQUISITES"] = Rows();
            call.Result["RETURN"] = NotFound(items.Count > 0 ? pr : null, call.Str("NUMBER") + " " + call.Str("ITEM"));
            return call.Result;
        }

        /// <summary>Why the code cannot be posted on the item: {exception key, message code, text}; null when it can.</summary>
        private static string[] ReleaseError(Requisition pr, PrItem item, string code)
        {
            if (pr == null || item == null) return new[] { "DOCUMENT_NOT_FOUND", "", "Purchase requisition item does not exist" };
            var codes = FinalCodes(pr);
            int slot = code.Length == 0 ? -1 : codes.IndexOf(code);
            if (slot < 0) return new[] { "RESPONSIBILITY_FAIL", "", "Release code " + code + " is not part of release strategy " + pr.Strategy };
            if (item.Posted.Contains(code)) return new[] { "RELEASE_ALREADY_POSTED", "ME103", "Release with code " + code + " already effected" };
            if (codes.Take(slot).Any(c => c.Length > 0 && !item.Posted.Contains(c)))
                return new[] { "PREREQUISITE_FAIL", "", "Release prerequisite for code " + code + " not fulfilled" };
            return null;
        }

        [Serves("BAPI_REQUISITION_RELEASE")]
        private static IDictionary<string, object> RequisitionRelease(SapCall call)
        {
            var pr = FindPr(call.Str("NUMBER"));
            string item = call.Str("ITEM"), code = call.Str("REL_CODE").ToUpperInvariant();
            var items = Num(item, 5).Trim('0').Length == 0 ? new List<PrItem>() : Scope(pr, item);
            // No authorization check and no document lock is made here, so the BAPI's failures for
            // missing release authority or a locked requisition never occur.
            var error = ReleaseError(pr, items.FirstOrDefault(), code);
            if (error == null && Overall(pr)) error = new[] { "PREREQUISITE_FAIL", "", "Requisition " + pr.Number + " is subject to overall release" };
            if (error != null && call.Str("USE_EXCEPTIONS") == "X") throw new SapAbapError(error[0]);
            return Post(call, pr, items, code, error);
        }

        [Serves("BAPI_REQUISITION_RELEASE_GEN")]
        private static IDictionary<string, object> RequisitionReleaseOverall(SapCall call)
        {
            var pr = FindPr(call.Str("NUMBER"));
            string code = call.Str("REL_CODE").ToUpperInvariant();
            var items = Scope(pr, "");
            var error = pr != null && !Overall(pr) ? new[] { "", "", "Requisition " + pr.Number + " is not subject to overall release" }
                : items.Select(i => ReleaseError(pr, i, code)).FirstOrDefault(e => e != null) ?? (items.Count == 0 ? ReleaseError(null, null, code) : null);
            return Post(call, pr, items, code, error);
        }

        /// <summary>Posts the code on the items (now, or at BAPI_TRANSACTION_COMMIT with NO_COMMIT_WORK = 'X').</summary>
        private static IDictionary<string, object> Post(SapCall call, Requisition pr, List<PrItem> items, string code, string[] error)
        {
            if (error == null)
            {
                call.Parameters["DO_COMMIT"] = call.Str("NO_COMMIT_WORK") == "X" ? "" : "X";
                Commit(call, () =>
                {
                    foreach (var i in items)
                    {
                        string old = RelStatus(pr, i.Posted);
                        i.Posted.Add(code);
                        ChangeDocument(call.User, pr, i, old);
                    }
                    Settle(pr, call.User);
                });
            }
            var after = error == null ? items[0].Posted.Concat(new[] { code }).ToList() : new List<string>();
            call.Result["REL_INDICATOR_NEW"] = error == null ? RelInd(pr, after) : "";
            call.Result["REL_STATUS_NEW"] = error == null ? RelStatus(pr, after) : "";
            call.Result["RETURN"] = error == null ? Rows() : Rows(Row("TYPE", "E", "CODE", error[1], "MESSAGE", error[2]));
            return call.Result;
        }

        private static void ChangeDocument(string user, Requisition pr, PrItem i, string old)
        {
            long last = DbTables["CDHDR"].Stored.Select(r => { long n; long.TryParse(Text(r, "CHANGENR"), out n); return n; }).DefaultIfEmpty(0).Max();
            string nr = (last + 1).ToString("0000000000"), now = DateTime.Now.ToString("yyyyMMdd HHmmss");
            AddTableRow("CDHDR", Row("MANDANT", Client, "OBJECTCLAS", "BANF", "OBJECTID", pr.Number, "CHANGENR", nr, "USERNAME", user,
                "UDATE", now.Substring(0, 8), "UTIME", now.Substring(9), "TCODE", "ME54N"));
            AddTableRow("CDPOS", Row("MANDANT", Client, "OBJECTCLAS", "BANF", "OBJECTID", pr.Number, "CHANGENR", nr, "TABNAME", "EBAN",
                "TABKEY", Client + pr.Number + i.No, "FNAME", "FRGZU", "CHNGIND", "U", "VALUE_NEW", RelStatus(pr, i.Posted), "VALUE_OLD", old));
        }

        /// <summary>Completes the open work items (and workflows) whose requisition items are all released or rejected.</summary>
        private static void Settle(Requisition pr, string user)
        {
            foreach (var w in WorkItems.Where(w => w.State != "COMPLETED" && w.State != "CANCELLED"))
            {
                var items = w.Objects.SelectMany(o => o.Key == "BUS2105" && o.Value == pr.Number ? pr.Items
                    : o.Key == "BUS2009" ? pr.Items.Where(i => pr.Number + i.No == o.Value) : Enumerable.Empty<PrItem>()).ToList();
                if (items.Count == 0 || !items.All(i => i.Rejected || Released(pr, i.Posted))) continue;
                w.State = "COMPLETED";
                w.Ended = DateTime.Now;
                if (w.Type == "W") w.ActualAgent = user;
            }
        }

        [Serves("Z_10SS_PREQ_ITEM_REJECT")]
        private static IDictionary<string, object> RequisitionReject(SapCall call)
        {
            var pr = FindPr(call.Str("IV_REQUISITION"));
            var nos = call.Column("IV_REQ_ITEMS", "PREQ_ITEM").Select(n => Num(n, 5)).ToList();
            var ret = new List<IDictionary<string, object>>();
            Action<string> error = m => ret.Add(Row("TYPE", "E", "ID", "Z10SS", "NUMBER", "001", "MESSAGE", m));
            if (pr == null) error("Purchase requisition " + call.Str("IV_REQUISITION") + " does not exist");
            else if (nos.Count == 0) error("No items to reject");
            else
                foreach (var n in nos)
                {
                    var item = pr.Items.FirstOrDefault(i => i.No == n);
                    if (item == null) error("Item " + n + " does not exist");
                    else if (Released(pr, item.Posted)) error("Item " + n + " is already released");
                }
            if (ret.Count == 0)
            {
                foreach (var i in pr.Items.Where(i => nos.Contains(i.No)))
                {
                    i.Banpr = call.Str("IV_REJECT_CODE");
                    i.Rejected = true;
                }
                Settle(pr, call.User);
                ret.Add(Row("TYPE", "S", "ID", "Z10SS", "NUMBER", "000", "MESSAGE", "Requisition " + pr.Number + " rejected"));
            }
            call.Result["ET_RETURN"] = ret;
            return call.Result;
        }

        [Serves("RFC_READ_TEXT")]
        private static IDictionary<string, object> ReadText(SapCall call)
        {
            var lines = new List<IDictionary<string, object>>();
            var messages = new List<IDictionary<string, object>>();
            foreach (var key in call.Table("TEXT_LINES"))
            {
                // The TDSPRAS of each key is ignored, and lines and messages always report
                // language E. RFC_READ_TEXT reads the text in the language the key asks for.
                string obj = Text(key, "TDOBJECT"), name = Text(key, "TDNAME"), id = Text(key, "TDID");
                var pr = FindPr(name.Length > 10 ? name.Substring(0, 10) : name);
                var texts = pr == null ? null : obj == "EBANH" && name == pr.Number ? pr.Texts
                    : obj == "EBAN" ? pr.Items.Where(i => pr.Number + i.No == name).Select(i => i.Texts).FirstOrDefault() : null;
                var found = (texts ?? new List<KeyValuePair<string, string>>()).Where(t => t.Key == id).ToList();
                if (found.Count == 0)
                    messages.Add(Row("TYPE", "E", "ID", "TD", "NUMBER", "600", "MESSAGE", "Text " + name + " ID " + id + " language E not found"));
                lines.AddRange(found.Select((t, n) => Row("MANDT", Client, "TDOBJECT", obj, "TDNAME", name, "TDID", id, "TDSPRAS", "E",
                    "COUNTER", (n + 1).ToString("000"), "TDFORMAT", "*", "TDLINE", t.Value)));
            }
            call.Result["TEXT_LINES"] = lines;
            call.Result["MESSAGES"] = messages;
            call.Result["OBJECT_KEYS"] = call.Table("OBJECT_KEYS");
            return call.Result;
        }
    }
}
