// Stand-in SAP system: F4 value lists (customer module Z_10SS_F4_VALUES) from the <valueLists> of the
// data file, and the lock table read ENQUEUE_READ from its <locks>.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SapStandIn
{
    public static partial class SapSystem
    {
        [Serves("Z_10SS_F4_VALUES")]
        private static IDictionary<string, object> F4Values(SapCall call)
        {
            var list = Data.Elements("valueLists").Elements("list")
                .FirstOrDefault(l => string.Equals((string)l.Attribute("name"), call.Str("FIELDNAME"), StringComparison.OrdinalIgnoreCase));
            if (list == null) throw new SapAbapError("FIELD_NOT_FOUND");
            string field = call.Str("SELFIELD"), value = call.Str("SELVALUE");
            call.Result["VALUES"] = list.Elements("v")
                .Where(v => field.Length == 0 || value.Length == 0 || string.Equals((string)v.Attribute(field) ?? "", value, StringComparison.OrdinalIgnoreCase))
                .Select(v =>
                {
                    var row = SapCall.NewMap();
                    foreach (var a in v.Attributes()) row[a.Name.LocalName] = a.Value;
                    return row;
                }).ToList();
            return call.Result;
        }

        [Serves("ENQUEUE_READ")]
        private static IDictionary<string, object> EnqueueRead(SapCall call)
        {
            // Every lock is reported with GMODE E whatever its kind, whereas SAP's ENQUEUE_READ
            // returns the mode each lock was set in, such as S or X.
            var locks = Data.Elements("locks").Elements("lock").Where(l => (call.Str("GCLIENT").Length == 0 || call.Str("GCLIENT") == Client)
                    && (call.Str("GNAME").Length == 0 || (string)l.Attribute("name") == call.Str("GNAME"))
                    && ((string)l.Attribute("arg") ?? "").StartsWith(call.Str("GARG"), StringComparison.OrdinalIgnoreCase)
                    && (call.Str("GUNAME").Length == 0 || string.Equals((string)l.Attribute("user"), call.Str("GUNAME"), StringComparison.OrdinalIgnoreCase)))
                .Select(l => Row("GCLIENT", Client, "GNAME", (string)l.Attribute("name"), "GARG", (string)l.Attribute("arg"),
                    "GMODE", "E", "GUNAME", ((string)l.Attribute("user") ?? "").ToUpperInvariant())).ToList();
            call.Result["ENQ"] = locks;
            call.Result["NUMBER"] = locks.Count;
            call.Result["SUBRC"] = 0;
            return call.Result;
        }
    }
}
