// Stand-in SAP system: SRM documents from the <srm> of the data file. Details of shopping carts
// (BBP_PD_SC_GETDETAIL), contracts (BBP_PD_CTR_GETDETAIL), purchase orders (BAPI_POEC_GETDETAIL) and
// confirmations (BAPI_CONFEC_GETDETAIL); approval and rejection of their work items through the older
// interface (BBP_PDH_WFL_DB_UPDATE) and the decision function (/SAPSRM/FU_WF_RFC_DECISION).
// A document element carries its header fields as attributes, its status in "status" and rows of its
// detail tables as child elements named after the tables; its work item's object key is its GUID.
// The older interface names the document in IV_OBJECT_ID by its number or by its GUID.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SapStandIn
{
    public static partial class SapSystem
    {
        // element of <srm> (index = kind) -> key parameter of its detail module, header structure, header field
        // of that key, GUID field, number field, status table, message table
        private static readonly string[,] srmKinds =
        {
            { "cart", "I_OBJECT_ID", "E_HEADER", "OBJECT_ID", "GUID", "OBJECT_ID", "E_STATUS", "E_MESSAGES" },
            { "contract", "I_GUID", "E_HEADER", "GUID", "GUID", "OBJECT_ID", "E_STATUS", "E_MESSAGES" },
            { "order", "BUSINESSPROCESS", "E_PO_HEADER", "BUSINESSPROCESS", "BUSINESSPROCESS", "DOC_NUMBER", "E_PO_STATUS", "RETURN" },
            { "confirmation", "BUSINESSPROCESS", "E_CONF_HEADER", "BUSINESSPROCESS", "BUSINESSPROCESS", "DOC_NUMBER", "E_CONF_STATUS", "RETURN" }
        };
        private const string SrmApproved = "I1129", SrmRejected = "I1130";

        /// <summary>Does the document's field (a column of srmKinds) hold the value?</summary>
        private static bool Same(XElement doc, int column, string value)
        {
            int kind = Enumerable.Range(0, srmKinds.GetLength(0)).First(k => srmKinds[k, 0] == doc.Name.LocalName);
            return string.Equals((string)doc.Attribute(srmKinds[kind, column]) ?? "", value, StringComparison.OrdinalIgnoreCase);
        }

        [Serves("BBP_PD_SC_GETDETAIL")]
        private static IDictionary<string, object> CartDetail(SapCall call) { return SrmDetail(call, 0); }

        [Serves("BBP_PD_CTR_GETDETAIL")]
        private static IDictionary<string, object> ContractDetail(SapCall call) { return SrmDetail(call, 1); }

        [Serves("BAPI_POEC_GETDETAIL")]
        private static IDictionary<string, object> SrmOrderDetail(SapCall call) { return SrmDetail(call, 2); }

        [Serves("BAPI_CONFEC_GETDETAIL")]
        private static IDictionary<string, object> ConfirmationDetail(SapCall call) { return SrmDetail(call, 3); }

        private static IDictionary<string, object> SrmDetail(SapCall call, int kind)
        {
            string key = call.Str(srmKinds[kind, 1]);
            var doc = Data.Elements("srm").Elements(srmKinds[kind, 0]).FirstOrDefault(d => Same(d, 3, key));
            var header = SapCall.NewMap();
            var messages = new List<IDictionary<string, object>>();
            if (doc == null)
                messages.Add(Row("TYPE", "E", "ID", "BBP_PD", "NUMBER", "001", "MESSAGE", "Document " + key + " does not exist", "MESSAGE_V1", key));
            else
            {
                foreach (var a in doc.Attributes().Where(a => a.Name.LocalName != "status")) header[a.Name.LocalName] = a.Value;
                foreach (var g in doc.Elements().GroupBy(e => e.Name.LocalName))
                    call.Result[g.Key] = g.Select(e => Row(e.Attributes().SelectMany(a => new object[] { a.Name.LocalName, a.Value }).ToArray())).ToList();
                call.Result[srmKinds[kind, 6]] = new List<IDictionary<string, object>> { Row("STAT", (string)doc.Attribute("status")) };
            }
            call.Result[srmKinds[kind, 2]] = header;
            call.Result[srmKinds[kind, 7]] = messages;
            return call.Result;
        }

        /// <summary>
        /// Completes the user's work item on the document that names() accepts and sets the document's
        /// status; returns null, or the ABAP exception name of the error.
        /// </summary>
        private static string SrmDecide(string workItemId, string user, Func<XElement, bool> names, string status)
        {
            var wi = FindItem(workItemId);
            if (OpenItemError(wi, workItemId) != null) return "WORKITEM_NOT_FOUND";
            if (!wi.Holders.Contains(user)) return "NO_AUTHORITY";
            var doc = Data.Elements("srm").Elements().FirstOrDefault(d => wi.Objects.Any(o => Same(d, 4, o.Value)));
            if (doc == null || !names(doc)) return "DOCUMENT_NOT_FOUND";
            if (status == null) return "ACTION_NOT_POSSIBLE";
            wi.State = "COMPLETED";
            wi.ActualAgent = user;
            wi.Ended = DateTime.Now;
            doc.SetAttributeValue("status", status);
            return null;
        }

        [Serves("BBP_PDH_WFL_DB_UPDATE")]
        private static IDictionary<string, object> SrmWorkflowUpdate(SapCall call)
        {
            string id = call.Str("IV_OBJECT_ID"), action = call.Str("IV_ACTION");
            string error = SrmDecide(call.Str("IV_WORKITEM_ID"), UserOr(call, "IV_USER"), d => Same(d, 5, id) || Same(d, 4, id),
                action == "F" ? SrmApproved : action == "H" ? SrmRejected : null);
            if (error != null) throw new SapAbapError(error);
            return call.Result;
        }

        [Serves("/SAPSRM/FU_WF_RFC_DECISION")]
        private static IDictionary<string, object> SrmDecision(SapCall call)
        {
            string guid = call.Str("IV_HEADER_GUID"), decision = call.Str("IV_DECISION");
            string error = SrmDecide(call.Str("IV_WIID"), UserOr(call, "IV_APPROVER"), d => Same(d, 4, guid),
                decision == "APPROVED" ? SrmApproved : decision == "REJECTED" ? SrmRejected : null);
            return Answer(call, error == null ? null : error + ": work item " + call.Str("IV_WIID") + ", document " + guid);
        }
    }
}
