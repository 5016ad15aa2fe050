// Stand-in SAP system: purchase orders from <purchaseOrders> of the data file (BAPI_PO_GETDETAIL,
// BAPI_PO_GETRELINFO, BAPI_PO_RELEASE, BAPI_PO_CHANGE, Z_10SS_PO_REJECT, table EKKO for RFC_READ_TABLE).
// A <po> holds its header fields (ABAP names) as attributes, with REL_GROUP/REL_STRAT naming a <strategy>,
// POSTED the codes posted so far and PROCSTAT; its child elements are rows of the BAPI_PO_GETDETAIL
// table of the same name. An order is released when every code of its strategy is posted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace SapStandIn
{
    internal class PurchaseOrder
    {
        public IDictionary<string, object> Header;
        public List<string> Codes, Posted;
        public Dictionary<string, List<IDictionary<string, object>>> Tables;
        public string Number { get { return SapSystem.Text(Header, "PO_NUMBER"); } }
        public bool Released { get { return Codes.Count > 0 && Codes.All(Posted.Contains); } }
        /// <summary>
        /// The indicator values R, 1 and B are fixed here, while in SAP the customizing of each
        /// release strategy decides which indicator applies after each step.
        /// </summary>
        public string RelInd { get { return Released ? "R" : Posted.Count > 0 ? "1" : Codes.Count > 0 ? "B" : ""; } }
        public string RelStatus { get { return new string('X', Codes.Count(Posted.Contains)); } }
    }

    public static partial class SapSystem
    {
        internal static Dictionary<string, PurchaseOrder> PurchaseOrders;
        private const string ProcStatRejected = "08";
        // Table parameter of BAPI_PO_GETDETAIL -> the import flag that asks for it (absent flag: ITEMS only).
        private static readonly Dictionary<string, string> poTableFlags = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "PO_ITEMS", "ITEMS" }, { "PO_ITEM_ACCOUNT_ASSIGNMENT", "ACCOUNT_ASSIGNMENT" }, { "PO_HEADER_TEXTS", "HEADER_TEXTS" },
            { "PO_ITEM_TEXTS", "ITEM_TEXTS" }, { "PO_ITEM_SCHEDULES", "SCHEDULES" }, { "PO_ITEM_CONFIRMATIONS", "CONFIRMATIONS" },
            { "PO_ITEM_HISTORY", "HISTORY" }, { "PO_ITEM_HISTORY_TOTALS", "HISTORY" }, { "EXTENSIONOUT", "EXTENSIONS" },
            { "PO_ITEM_SERVICES", "SERVICES" }, { "PO_ITEM_SRV_ACCASS_VALUES", "SERVICES" }, { "PO_ITEM_LIMITS", "SERVICES" },
            { "PO_ITEM_CONTRACT_LIMITS", "SERVICES" }, { "PO_SERVICES_TEXTS", "SERVICE_TEXTS" }
        };

        private static IDictionary<string, object> PoFields(XElement e)
        {
            var row = SapCall.NewMap();
            foreach (var a in e.Attributes()) row[a.Name.LocalName] = a.Value;
            return row;
        }

        private static void LoadPurchaseOrders(XElement root)
        {
            var block = root.Element("purchaseOrders") ?? new XElement("purchaseOrders");
            var strategies = block.Elements("strategy").ToDictionary(s => (string)s.Attribute("group") + "/" + (string)s.Attribute("id"), s => UserList((string)s.Attribute("codes")));
            PurchaseOrders = new Dictionary<string, PurchaseOrder>();
            foreach (var e in block.Elements("po"))
            {
                var po = new PurchaseOrder { Header = PoFields(e), Posted = UserList((string)e.Attribute("POSTED")) };
                List<string> codes;
                po.Codes = strategies.TryGetValue((string)e.Attribute("REL_GROUP") + "/" + (string)e.Attribute("REL_STRAT"), out codes) ? codes : new List<string>();
                po.Tables = e.Elements().GroupBy(c => c.Name.LocalName, StringComparer.OrdinalIgnoreCase)
                    .ToDictionary(g => g.Key, g => g.Select(PoFields).ToList(), StringComparer.OrdinalIgnoreCase);
                PurchaseOrders[po.Number] = po;
            }
            // Only these EKKO fields are defined, far fewer than the SAP table has.
            DbTables["EKKO"] = new DbTable("MANDT:C:3 EBELN:C:10 BSART:C:4 AEDAT:D:8 ERNAM:C:12 LIFNR:C:10 EKORG:C:4 EKGRP:C:3 WAERS:C:5 UNSEZ:C:12 FRGGR:C:2 FRGSX:C:2 FRGKE:C:1 FRGZU:C:8 PROCSTAT:C:2")
            {
                Rows = () => PurchaseOrders.Values.Select(p => Row("MANDT", Client, "EBELN", p.Number, "BSART", Text(p.Header, "DOC_TYPE"),
                    "AEDAT", Text(p.Header, "CREATED_ON"), "ERNAM", Text(p.Header, "CREATED_BY"), "LIFNR", Text(p.Header, "VENDOR"),
                    "EKORG", Text(p.Header, "PURCH_ORG"), "EKGRP", Text(p.Header, "PUR_GROUP"), "WAERS", Text(p.Header, "CURRENCY"),
                    "UNSEZ", Text(p.Header, "OUR_REF"), "FRGGR", Text(p.Header, "REL_GROUP"), "FRGSX", Text(p.Header, "REL_STRAT"),
                    "FRGKE", p.RelInd, "FRGZU", p.RelStatus, "PROCSTAT", Text(p.Header, "PROCSTAT")))
            };
        }

        private static PurchaseOrder FindPo(SapCall call, string parameter)
        {
            PurchaseOrder po;
            return PurchaseOrders.TryGetValue(Num(call.Str(parameter), 10), out po) ? po : null;
        }

        private static IDictionary<string, object> PoNotFound(string number)
        {
            return Row("TYPE", "E", "ID", "06", "CODE", "06019", "NUMBER", "019", "MESSAGE", "Purchasing document " + number + " does not exist");
        }

        private static IDictionary<string, object> PoCodes(PurchaseOrder po, Func<string, bool> slot)
        {
            var row = Row("PO_NUMBER", po.Number);
            for (int i = 0; i < 8; i++) row["REL_CODE" + (i + 1)] = i < po.Codes.Count && slot(po.Codes[i]) ? po.Codes[i] : "";
            return row;
        }

        /// <summary>Open work items of the order (its release steps) are completed by the posting or rejection.</summary>
        private static void EndReleaseSteps(PurchaseOrder po, string user)
        {
            foreach (var wi in WorkItems.Where(w => w.IsOpen && w.Objects.Any(o => o.Key == "BUS2012" && o.Value == po.Number)))
            {
                wi.State = "COMPLETED";
                wi.ActualAgent = user;
                wi.Ended = DateTime.Now;
            }
        }

        [Serves("BAPI_PO_GETDETAIL")]
        private static IDictionary<string, object> PoGetDetail(SapCall call)
        {
            var po = FindPo(call, "PURCHASEORDER");
            var ret = new List<IDictionary<string, object>>();
            if (po == null)
                ret.Add(PoNotFound(call.Str("PURCHASEORDER")));
            else
            {
                var header = SapCall.NewMap();
                foreach (var f in po.Header) header[f.Key] = f.Value;
                header["REL_IND"] = po.RelInd;
                call.Result["PO_HEADER"] = header;
                List<IDictionary<string, object>> address;
                call.Result["PO_ADDRESS"] = po.Tables.TryGetValue("PO_ADDRESS", out address) ? address[0].ToDictionary(f => f.Key, f => f.Value, StringComparer.OrdinalIgnoreCase) : SapCall.NewMap();
                foreach (var t in po.Tables.Where(t => poTableFlags.ContainsKey(t.Key)))
                {
                    string flag = poTableFlags[t.Key];
                    if (call.Parameters.ContainsKey(flag) ? call.Str(flag) != "X" : flag != "ITEMS") continue;
                    call.Result[t.Key] = t.Value.Select(r =>
                    {
                        var row = Row("PO_NUMBER", po.Number);
                        foreach (var f in r) row[f.Key] = f.Value;
                        return row;
                    }).ToList();
                }
            }
            call.Result["RETURN"] = ret;
            return call.Result;
        }

        [Serves("BAPI_PO_GETRELINFO")]
        private static IDictionary<string, object> PoGetRelInfo(SapCall call)
        {
            var po = FindPo(call, "PURCHASEORDER");
            var ret = new List<IDictionary<string, object>>();
            var final = new List<IDictionary<string, object>>();
            if (po == null)
                ret.Add(PoNotFound(call.Str("PURCHASEORDER")));
            else
            {
                call.Result["GENERAL_RELEASE_INFO"] = Row("PO_NUMBER", po.Number, "REL_GROUP", Text(po.Header, "REL_GROUP"),
                    "REL_STRAT", Text(po.Header, "REL_STRAT"), "REL_IND", po.RelInd);
                if (po.Posted.Count > 0) call.Result["RELEASE_ALREADY_POSTED"] = PoCodes(po, po.Posted.Contains);
                string code = call.Str("PO_REL_CODE").ToUpperInvariant();
                if (po.Codes.Contains(code)) call.Result["RELEASE_PREREQUISITES"] = PoCodes(po, c => po.Codes.IndexOf(c) < po.Codes.IndexOf(code));
                if (po.Codes.Count > 0) final.Add(PoCodes(po, c => true));
            }
            call.Result["RELEASE_FINAL"] = final;
            call.Result["RETURN"] = ret;
            return call.Result;
        }

        [Serves("BAPI_PO_RELEASE")]
        private static IDictionary<string, object> PoRelease(SapCall call)
        {
            var po = FindPo(call, "PURCHASEORDER");
            string code = call.Str("PO_REL_CODE").ToUpperInvariant();
            // No authorization or lock check is made, so AUTHORITY_CHECK_FAIL and ENQUEUE_FAIL,
            // which SAP's BAPI_PO_RELEASE can raise, never occur here.
            if (po == null) throw new SapAbapError("DOCUMENT_NOT_FOUND");
            if (!po.Codes.Contains(code)) throw new SapAbapError("RESPONSIBILITY_FAIL");
            if (po.Posted.Contains(code)) throw new SapAbapError("RELEASE_ALREADY_POSTED");
            if (po.Codes.Take(po.Codes.IndexOf(code)).Any(c => !po.Posted.Contains(c))) throw new SapAbapError("PREREQUISITE_FAIL");
            string oldStatus = po.RelStatus, user = call.User;
            Action work = () =>
            {
                if (po.Posted.Contains(code)) return;
                po.Posted.Add(code);
                var cd = DbTables["CDHDR"].Stored;
                // The change number is one more than the highest stored CDHDR number, padded to
                // ten digits, instead of being drawn from SAP's number range; with no rows stored
                // the first one is 0000000001.
                string changeNr = (cd.Select(r => long.Parse(Num(Text(r, "CHANGENR"), 10), CultureInfo.InvariantCulture)).DefaultIfEmpty(0).Max() + 1).ToString("0000000000");
                AddTableRow("CDHDR", Row("MANDANT", Client, "OBJECTCLAS", "EINKBELEG", "OBJECTID", po.Number, "CHANGENR", changeNr, "USERNAME", user,
                    "UDATE", DateTime.Now.ToString("yyyyMMdd"), "UTIME", DateTime.Now.ToString("HHmmss"), "TCODE", "ME29N"));
                AddTableRow("CDPOS", Row("MANDANT", Client, "OBJECTCLAS", "EINKBELEG", "OBJECTID", po.Number, "CHANGENR", changeNr, "TABNAME", "EKKO",
                    "TABKEY", Client + po.Number, "FNAME", "FRGZU", "CHNGIND", "U", "VALUE_NEW", po.RelStatus, "VALUE_OLD", oldStatus));
                EndReleaseSteps(po, user);
            };
            if (call.Str("NO_COMMIT_WORK") == "X") Commit(call, work); else work();
            var after = new PurchaseOrder { Codes = po.Codes, Posted = po.Posted.Concat(new[] { code }).Distinct().ToList() };
            call.Result["REL_INDICATOR_NEW"] = after.RelInd;
            call.Result["REL_STATUS_NEW"] = after.RelStatus;
            call.Result["RET_CODE"] = 0;
            call.Result["RETURN"] = new List<IDictionary<string, object>>();
            return call.Result;
        }

        [Serves("BAPI_PO_CHANGE")]
        private static IDictionary<string, object> PoChange(SapCall call)
        {
            var po = FindPo(call, "PURCHASEORDER");
            var ret = new List<IDictionary<string, object>>();
            call.Result["RETURN"] = ret;
            if (po == null) { ret.Add(PoNotFound(call.Str("PURCHASEORDER"))); return call.Result; }
            // Unlike SAP's BAPI_PO_CHANGE, only partner rows, header texts and OUR_REF are
            // applied. Item data, other header fields and TESTRUN are not read, so a test run
            // still changes the order.
            var partners = call.Table("POPARTNER");
            var vendors = Data.Elements("valueLists").Elements("list").Where(l => (string)l.Attribute("name") == "VENDOR").Elements("v").Select(v => (string)v.Attribute("LIFNR")).ToList();
            foreach (var p in partners.Where(p => !vendors.Contains(Num(Text(p, "BUSPARTNO"), 10))))
                ret.Add(Row("TYPE", "E", "ID", "06", "NUMBER", "321", "MESSAGE", "Vendor " + Text(p, "BUSPARTNO") + " does not exist"));
            if (ret.Count > 0) return call.Result;
            var texts = call.Table("POTEXTHEADER");
            object hx, h;
            call.Parameters.TryGetValue("POHEADERX", out hx);
            call.Parameters.TryGetValue("POHEADER", out h);
            string ourRef = Text(hx as IDictionary<string, object>, "OUR_REF") == "X" ? Text(h as IDictionary<string, object>, "OUR_REF") : null;
            Commit(call, () =>
            {
                List<IDictionary<string, object>> rows;
                if (!po.Tables.TryGetValue("PO_HEADER_TEXTS", out rows)) po.Tables["PO_HEADER_TEXTS"] = rows = new List<IDictionary<string, object>>();
                foreach (string id in texts.Select(t => Text(t, "TEXT_ID")).Distinct().ToList())
                {
                    rows.RemoveAll(r => Text(r, "TEXT_ID") == id);
                    rows.AddRange(texts.Where(t => Text(t, "TEXT_ID") == id).Select(t =>
                    {
                        string line = t.ContainsKey("TEXT_LINE") ? Convert.ToString(t["TEXT_LINE"], CultureInfo.InvariantCulture) : "";
                        return Row("TEXT_ID", id, "TEXT_LINE", line.Length > 132 ? line.Substring(0, 132) : line);
                    }));
                }
                if (ourRef != null) po.Header["OUR_REF"] = ourRef.Length > 12 ? ourRef.Substring(0, 12) : ourRef;
                if (partners.Count > 0) po.Tables["POPARTNER"] = partners.ToList();
            });
            ret.Add(Row("TYPE", "S", "ID", "06", "NUMBER", "023", "MESSAGE", "Standard PO " + po.Number + " changed"));
            return call.Result;
        }

        [Serves("Z_10SS_PO_REJECT")]
        private static IDictionary<string, object> PoReject(SapCall call)
        {
            var po = FindPo(call, "IV_PURCHASEORDER");
            string error = po == null ? "Purchase order " + call.Str("IV_PURCHASEORDER") + " does not exist"
                : po.Released ? "Purchase order " + po.Number + " is already released"
                : Text(po.Header, "PROCSTAT") == ProcStatRejected ? "Purchase order " + po.Number + " is already rejected" : null;
            if (error == null)
            {
                po.Header["PROCSTAT"] = ProcStatRejected;
                EndReleaseSteps(po, call.User);
            }
            call.Result["ES_RETURN"] = Row("TYPE", error == null ? "S" : "E", "ID", "ZEXPRESS", "NUMBER", error == null ? "000" : "001",
                "MESSAGE", error ?? "Purchase order " + po.Number + " rejected");
            call.Result["ET_LINES"] = new List<IDictionary<string, object>>();
            return call.Result;
        }
    }
}
