// Stand-in SAP system: F4 value lists (customer module Z_10SS_F4_VALUES) from the <valueLists> of the
// data file, and the lock table read ENQUEUE_READ (the stand-in holds no locks).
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
            call.Result["ENQ"] = new List<IDictionary<string, object>>();
            call.Result["NUMBER"] = 0;
            call.Result["SUBRC"] = 0;
            return call.Result;
        }
    }
}
