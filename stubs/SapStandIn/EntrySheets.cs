// Stand-in SAP system: service entry sheets (BAPI_ENTRYSHEET_GETDETAIL) from the <entrySheets> of the data file.
// Each <ses id="..."> carries the header fields as attributes and rows named after the tables
// ENTRYSHEET_<name>; text tables (name ending in TEXT or TEXTS) only come back with LONG_TEXTS = 'X'.
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SapStandIn
{
    public static partial class SapSystem
    {
        [Serves("BAPI_ENTRYSHEET_GETDETAIL")]
        private static IDictionary<string, object> EntrySheetDetail(SapCall call)
        {
            string id = call.Str("ENTRYSHEET");
            var ses = Data.Elements("entrySheets").Elements("ses").FirstOrDefault(s => (string)s.Attribute("id") == id);
            var header = SapCall.NewMap();
            var ret = new List<IDictionary<string, object>>();
            foreach (var t in new[] { "SERVICES", "ACCOUNT_ASSIGNMENT", "SRV_ACCASS_VALUES" })
                call.Result["ENTRYSHEET_" + t] = new List<IDictionary<string, object>>();
            if (ses == null)
                ret.Add(Row("TYPE", "E", "ID", "SE", "NUMBER", "001", "MESSAGE", "Entry sheet " + id + " does not exist", "MESSAGE_V1", id));
            else
            {
                foreach (var a in ses.Attributes()) header[a.Name.LocalName] = a.Value;
                header.Remove("id");
                header["SHEET_NO"] = id;
                foreach (var e in ses.Elements())
                {
                    string name = e.Name.LocalName;
                    if (name.EndsWith("TEXT") || name.EndsWith("TEXTS"))
                        if (call.Str("LONG_TEXTS") != "X") continue;
                    var row = SapCall.NewMap();
                    foreach (var a in e.Attributes()) row[a.Name.LocalName] = a.Value;
                    object rows;
                    if (!call.Result.TryGetValue("ENTRYSHEET_" + name, out rows)) call.Result["ENTRYSHEET_" + name] = rows = new List<IDictionary<string, object>>();
                    ((List<IDictionary<string, object>>)rows).Add(row);
                }
            }
            call.Result["ENTRYSHEET_HEADER"] = header;
            call.Result["RETURN"] = ret;
            return call.Result;
        }
    }
}
