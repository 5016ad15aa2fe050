// Stand-in SAP system: sales orders (BAPISDORDER_GETDETAILEDLIST) from the <salesOrders> of the data file.
// Each <so id="..."> holds rows named after the output tables ORDER_<name>_OUT; the module adds the
// document number field and, for text lines, TEXT_NAME (order id, or order id + item number).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace SapStandIn
{
    public static partial class SapSystem
    {
        // output table (ORDER_<name>_OUT) -> I_BAPI_VIEW flag that asks for it, field holding the order id
        private static readonly string[,] orderTables =
        {
            { "HEADERS", "HEADER", "DOC_NUMBER" }, { "ITEMS", "ITEM", "DOC_NUMBER" }, { "SCHEDULES", "SDSCHEDULE", "DOC_NUMBER" },
            { "BUSINESS", "BUSINESS", "SD_DOC" }, { "PARTNERS", "PARTNER", "SD_DOC" }, { "ADDRESS", "ADDRESS", "DOC_NUMBER" },
            { "STATUSHEADERS", "STATUS_H", "SD_DOC" }, { "STATUSITEMS", "STATUS_I", "SD_DOC" }, { "CONDITIONS", "SDCOND", "SD_DOC" },
            { "TEXTLINES", "TEXT", "DOC_NUMBER" }
        };

        [Serves("BAPISDORDER_GETDETAILEDLIST")]
        private static IDictionary<string, object> SalesOrderDetail(SapCall call)
        {
            object v;
            var view = call.Parameters.TryGetValue("I_BAPI_VIEW", out v) ? v as IDictionary<string, object> : null;
            var orders = call.Column("SALES_DOCUMENTS", "VBELN")
                .Select(id => Data.Elements("salesOrders").Elements("so").FirstOrDefault(o => (string)o.Attribute("id") == id))
                .Where(o => o != null).ToList();
            for (int t = 0; t < orderTables.GetLength(0); t++)
            {
                string name = orderTables[t, 0], keyField = orderTables[t, 2];
                var rows = new List<IDictionary<string, object>>();
                if (Text(view, orderTables[t, 1]) == "X")
                    foreach (var o in orders)
                        foreach (var e in o.Elements(name))
                        {
                            var row = SapCall.NewMap();
                            foreach (var a in e.Attributes()) row[a.Name.LocalName] = a.Value;
                            row[keyField] = (string)o.Attribute("id");
                            if (name == "TEXTLINES")
                            {
                                string item = Text(row, "ITM_NUMBER");
                                row["ITM_NUMBER"] = item.Length == 0 ? "000000" : item;
                                row["TEXT_NAME"] = (string)o.Attribute("id") + (item.Length == 0 || item == "000000" ? "" : item);
                            }
                            rows.Add(row);
                        }
                call.Result["ORDER_" + name + "_OUT"] = rows;
            }
            return call.Result;
        }
    }
}
