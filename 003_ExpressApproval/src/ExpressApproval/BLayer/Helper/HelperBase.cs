/*
 * Collects SAP helpers for the business layer. GetText reads a long text through an RFC proxy and
 * joins its lines into one string. fld builds a field descriptor whose offset and length are
 * stored as strings. GetDataTableFromRFCTable copies an RFC table into a DataTable. The methods
 * share no state; only GetText uses a connection, which it takes from the master settings and
 * returns in a finally block.
 */
using System.Text;
using System.Data;
using SAPConnectorCommon;

namespace ExpressApproval.BLayer.Helper
{
    public class HelperBase : global::BLayerCommon.HelperBase
    {  
        public string GetText(string tdObject, string tdName, string tdId)
        {
            string result = string.Empty;
            ReadText.ReadText proxy = new ReadText.ReadText();
            proxy.Connection = BLayerCommon.SAPSettings.MasterConnection;
            ReadText.IBIPTEXTLNTable textLines = new ReadText.IBIPTEXTLNTable();
            ReadText.BAPI_DOC_DRAD_KEYSTable objectKeys = new ReadText.BAPI_DOC_DRAD_KEYSTable();
            ReadText.BAPIRET2Table messages = new ReadText.BAPIRET2Table();
            ReadText.IBIPTEXTLN lv_wa = new ReadText.IBIPTEXTLN();
            lv_wa.Mandt = BLayerCommon.SAPSettings.Client;
            lv_wa.Tdobject = tdObject;
            lv_wa.Tdname = tdName;
            lv_wa.Tdid = tdId;
            textLines.Add(lv_wa);
            // The single row added to textLines is both the request key and, after the call, the
            // returned text lines, because the table is passed by ref; the loop below reads it
            // back.
            try
            {
                proxy.Rfc_Read_Text(ref messages, ref objectKeys, ref textLines);
            }
            finally
            {
                // Returning the connection in finally gives it back even when Rfc_Read_Text
                // throws; the exception then propagates and no text is built.
                SAP.Connector.Connection.ReturnConnection(proxy.Connection);
            }
            foreach (ReadText.IBIPTEXTLN item in textLines)
            {
                if (!string.IsNullOrEmpty(item.Tdline))
                {
                    // Lines are joined with no separator, so lines "ab" and "cd" give "abcd"; null
                    // or empty lines are skipped, and no lines yield an empty string.
                    result += item.Tdline;
                }
            }
            return result;
        }

        /// <summary>
        /// Offset and length are stored as decimal strings, so fld("F1", 10, 4) gives Offset "10"
        /// and Length "4".
        /// </summary>
        public static RFC_DB_FLD fld(string field, int offset, int length)
        {
            return new RFC_DB_FLD
            {
                Fieldname = field,
                Offset = offset.ToString(),
                Length = length.ToString(),
            };
        }

        public DataTable GetDataTableFromRFCTable(SAP.Middleware.Connector.IRfcTable myrfcTable)
        {
            DataTable dataTable = new DataTable();

            //Add columns to DataTable
            for (int iFields = 0; iFields <= myrfcTable.ElementCount - 1; iFields++)
            {
                SAP.Middleware.Connector.RfcElementMetadata columnMetadata = myrfcTable.GetElementMetadata(iFields);
                // Columns added by name alone default to string type, which matches the GetString
                // values written below.
                dataTable.Columns.Add(columnMetadata.Name);
            }

            //Write data to DataTable
            foreach (SAP.Middleware.Connector.IRfcStructure lineOfRfcTable in myrfcTable)
            {
                DataRow row = dataTable.NewRow();
                // An RFC table with no rows yields a DataTable that has columns but no rows.
                for (int iFields = 0; iFields <= myrfcTable.ElementCount - 1; iFields++)
                {
                    SAP.Middleware.Connector.RfcElementMetadata columnMetadata = myrfcTable.GetElementMetadata(iFields);
                    row[columnMetadata.Name] = lineOfRfcTable.GetString(columnMetadata.Name);
                }
                dataTable.Rows.Add(row);
            }
            return dataTable;
        }
    }
}
