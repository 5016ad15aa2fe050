/*
 * Fetches one sales order's full detail from SAP in a single BAPISDORDER_GETDETAILEDLIST call
 * during construction, then serves slices of that one result as CommonRfcStructure wrappers. Only
 * the constructor fetches. Every later property rebuilds its answer on each access by scanning the
 * cached function's output tables, keeping in most cases the rows whose document field equals the
 * order id, and sorting most lists by item or step number. Lookups chain together: SoldToAddress
 * goes through Header, PartnerList and Address, and the note methods take a text id from system
 * settings and filter the text lines.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SAP.Middleware.Connector;
using Common.Utility;
using BLayerCommon;
using System.Data;
using NLog;

namespace ExpressApproval.BLayer.Helper
{
    public class SalesOrderInfo : HelperBase
    {
        private string _SalesOrderId;
        /// <summary>
        /// Holds the invoked function after loading. Every data property reads its output tables,
        /// so it must be set before any of them is used.
        /// </summary>
        private IRfcFunction SalesOrderDetails;
        private DateTime lastTimeUpdated;
        private string workflowItemId;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Nothing is fetched when workflowItemId is empty. In that case SalesOrderDetails stays
        /// null and the data properties cannot be read. A null id does not equal string.Empty, so
        /// it still triggers the fetch.
        /// </summary>
        public SalesOrderInfo(string workflowItemId, string salesOrderId)
        {
            if (workflowItemId != string.Empty)
            {
                this.WorkflowItemId = workflowItemId;
                LoadSalesOrderDetails(salesOrderId);
                // The order id field is set only after a successful load; the load itself uses the
                // parameter. If the SAP call throws, the constructor throws and no instance
                // exists.
                _SalesOrderId = salesOrderId;
            }
        }
        
        private void LoadSalesOrderDetails(string salesOrderId)
        {
            logger.Debug("Start - get SalesOrder details - " + salesOrderId);
            // Requests exactly one document: a single row is appended to SALES_DOCUMENTS with
            // VBELN set to the given id, and the table is then assigned back as the import
            // parameter.
            SalesOrderDetails = SAPSettings.GetRfcDestination.Repository.CreateFunction("BAPISDORDER_GETDETAILEDLIST");
            SalesOrderDetails.GetTable("SALES_DOCUMENTS").Append();
            SalesOrderDetails.GetTable("SALES_DOCUMENTS").SetValue("VBELN", salesOrderId);
            SalesOrderDetails.SetValue("SALES_DOCUMENTS", SalesOrderDetails.GetTable("SALES_DOCUMENTS"));
            
            // Each "X" flag asks SAP to fill one group of output tables. The properties below read
            // ORDER_HEADERS_OUT, ORDER_ITEMS_OUT, ORDER_SCHEDULES_OUT and the other tables that
            // these flags request.
            IRfcStructure BAPIView = SalesOrderDetails.GetStructure("I_BAPI_VIEW", true);
            BAPIView.SetValue("HEADER", "X");
            BAPIView.SetValue("ITEM", "X");
            BAPIView.SetValue("SDSCHEDULE", "X");
            BAPIView.SetValue("BUSINESS", "X");
            BAPIView.SetValue("PARTNER", "X");
            BAPIView.SetValue("ADDRESS", "X");
            BAPIView.SetValue("STATUS_H", "X");
            BAPIView.SetValue("STATUS_I", "X");
            BAPIView.SetValue("SDCOND", "X");
            BAPIView.SetValue("TEXT", "X");

            SalesOrderDetails.SetValue("I_BAPI_VIEW", BAPIView);

            // This is a synchronous call, and its result stays in SalesOrderDetails for the
            // object's lifetime. A later change in SAP is not seen unless a new instance is built.
            SalesOrderDetails.Invoke(SAPSettings.GetRfcDestination);
            // Records when the cached data was fetched, so callers can judge how old every
            // property's answer is.
            LastTimeUpdated = DateTime.Now;
            logger.Debug("End - get sales order details - " + salesOrderId);
        }

        public String WorkflowItemId
        {
            get { return workflowItemId; }
            set { workflowItemId = value; }
        }

        public string SalesOrderId
        {
            get { return _SalesOrderId; }
        }

        public string SalesOrderIdShort
        {
            get { return SAPHelper.RemoveConversionExit(_SalesOrderId); }
        }

        public string DocTypeDesc
        {
            get
            {
                // The lookup runs twice when it finds a description. An empty description for the
                // header's Doc_Type falls back to the literal "Order".
                if (LookupCache.GetLookupDesc("SO_DOC_TYPE", Header.GetString("Doc_Type")) != string.Empty)
                    return LookupCache.GetLookupDesc("SO_DOC_TYPE", Header.GetString("Doc_Type"));
                else
                    return "Order";
            }
        }

        public DateTime LastTimeUpdated
        {
            get { return this.lastTimeUpdated; }
            set { this.lastTimeUpdated = value; }
        }

        public CommonRfcStructure Header
        {
            get
            {
                // Takes the first header row without checking the document number, because the
                // request names only one order.
                IRfcTable orderHeader = SalesOrderDetails.GetTable("ORDER_HEADERS_OUT");
                return new CommonRfcStructure(orderHeader[0]);
            }
        }

        public List<CommonRfcStructure> Items
        {
            get
            {
                List<CommonRfcStructure> items = new List<CommonRfcStructure>();
                IRfcTable orders = SalesOrderDetails.GetTable("ORDER_ITEMS_OUT");
                foreach (IRfcStructure order in orders)
                {
                    if (order.GetString("DOC_NUMBER") == _SalesOrderId)
                    {
                        items.Add(new CommonRfcStructure(order));
                    }
                }
                // Item numbers are compared as strings, which gives numeric order only when they
                // share one zero-padded width. For example, "000010" sorts before "000020", but
                // "10" would sort before "9".
                items.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("ITM_NUMBER").CompareTo(b.GetString("ITM_NUMBER"));
                });

                return items;
            }
        }

        public List<CommonRfcStructure> Schedule
        {
            get
            {
                List<CommonRfcStructure> schedules = new List<CommonRfcStructure>();
                IRfcTable sched = SalesOrderDetails.GetTable("ORDER_SCHEDULES_OUT");
                foreach (IRfcStructure schedule in sched)
                {
                    if (schedule.GetString("DOC_NUMBER") == _SalesOrderId)
                    {
                        schedules.Add(new CommonRfcStructure(schedule));
                    }
                }
                // List.Sort is not stable. Several schedule lines for the same ITM_NUMBER may come
                // back in any relative order.
                schedules.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("ITM_NUMBER").CompareTo(b.GetString("ITM_NUMBER"));
                });
                return schedules;
            }
        }

        public CommonRfcStructure HeaderBusinessData
        {
            get
            {
                IRfcTable businessData = SalesOrderDetails.GetTable("ORDER_BUSINESS_OUT");

                foreach (IRfcStructure business in businessData)
                {
                    // The business row with ITM_NUMBER "000000" holds header-level data rather
                    // than any item's data.
                    if (business.GetString("SD_DOC") == _SalesOrderId && business.GetString("ITM_NUMBER") == "000000")
                    {
                        return new CommonRfcStructure(business);
                    }
                }

                // Unlike SoldToAddress, which returns an empty wrapper, this returns null. Callers
                // must check for null.
                logger.Error("Unable to get Header Business Data for sales order - " + SalesOrderId);
                return null;
            }
        }

        public List<CommonRfcStructure> BusinessData
        {
            get
            {
                List<CommonRfcStructure> businessRows = new List<CommonRfcStructure>();
                IRfcTable businessData = SalesOrderDetails.GetTable("ORDER_BUSINESS_OUT");

                foreach (IRfcStructure business in businessData)
                {
                    if (business.GetString("SD_DOC") == _SalesOrderId)
                    {
                        businessRows.Add(new CommonRfcStructure(business));
                    }
                }
                // Any header-level row ("000000") sorts ahead of the item rows.
                businessRows.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("ITM_NUMBER").CompareTo(b.GetString("ITM_NUMBER"));
                });

                return businessRows;
            }
        }

        public CommonRfcStructure SoldToAddress
        {
            get
            {
                // Builds Header, PartnerList and Address afresh, each scanning its table again.
                // The first partner whose CUSTOMER equals SOLD_TO wins, and PartnerList's sort
                // puts a header-level partner first.
                string soldTo = this.Header.GetString("SOLD_TO");

                foreach (CommonRfcStructure partner in PartnerList)
                {
                    if (partner.GetString("CUSTOMER") == soldTo)
                    {
                        return GetAddress(partner.GetString("ADDRESS"));
                    }
                }

                logger.Warn("Sold to party address not found");
                // Returns a wrapper around null instead of null. A matched partner whose address
                // row is missing yields the same wrapper from GetAddress, but without this
                // warning.
                return new CommonRfcStructure((IRfcStructure)null);
            }
        }

        public List<CommonRfcStructure> PartnerList
        {
            get
            {
                List<CommonRfcStructure> partners = new List<CommonRfcStructure>();
                IRfcTable partnerList = SalesOrderDetails.GetTable("ORDER_PARTNERS_OUT");

                foreach (IRfcStructure partner in partnerList)
                {
                    if (partner.GetString("SD_DOC") == _SalesOrderId)
                    {
                        partners.Add(new CommonRfcStructure(partner));
                    }
                }
                partners.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("ITM_NUMBER").CompareTo(b.GetString("ITM_NUMBER"));
                });

                return partners;
            }
        }

        /// <summary>
        /// Keeps SAP's table order; unlike most lists here, the result is not sorted.
        /// </summary>
        public List<CommonRfcStructure> Address
        {
            get
            {
                List<CommonRfcStructure> addresses = new List<CommonRfcStructure>();
                IRfcTable itemAssignment = SalesOrderDetails.GetTable("ORDER_ADDRESS_OUT");
                foreach (IRfcStructure item in itemAssignment)
                {
                    if (item.GetString("DOC_NUMBER") == _SalesOrderId)
                    {
                        addresses.Add(new CommonRfcStructure(item));
                    }
                }
                return addresses;
            }
        }

        public List<CommonRfcStructure> HeaderStatus
        {
            get
            {
                List<CommonRfcStructure> headerStatuses = new List<CommonRfcStructure>();
                IRfcTable itemAssignment = SalesOrderDetails.GetTable("ORDER_STATUSHEADERS_OUT");
                foreach (IRfcStructure item in itemAssignment)
                {
                    if (item.GetString("SD_DOC") == _SalesOrderId)
                    {
                        headerStatuses.Add(new CommonRfcStructure(item));
                    }
                }
                return headerStatuses;
            }
        }

        public List<CommonRfcStructure> ItemStatus
        {
            get
            {
                List<CommonRfcStructure> itemStatuses = new List<CommonRfcStructure>();
                IRfcTable itemAssignment = SalesOrderDetails.GetTable("ORDER_STATUSITEMS_OUT");
                foreach (IRfcStructure item in itemAssignment)
                {
                    if (item.GetString("SD_DOC") == _SalesOrderId)
                    {
                        itemStatuses.Add(new CommonRfcStructure(item));
                    }
                }
                itemStatuses.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("ITM_NUMBER").CompareTo(b.GetString("ITM_NUMBER"));
                });
                return itemStatuses;
            }
        }

        public List<CommonRfcStructure> Conditions
        {
            get
            {
                List<CommonRfcStructure> conditionRows = new List<CommonRfcStructure>();
                IRfcTable conditions = SalesOrderDetails.GetTable("ORDER_CONDITIONS_OUT");
                foreach (IRfcStructure condition in conditions)
                {
                    if (condition.GetString("SD_DOC") == _SalesOrderId)
                    {
                        conditionRows.Add(new CommonRfcStructure(condition));
                    }
                }
                conditionRows.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("COND_ST_NO").CompareTo(b.GetString("COND_ST_NO"));
                });
                return conditionRows;
            }
        }

        private List<CommonRfcStructure> OrderItemText
        {
            get
            {
                List<CommonRfcStructure> textLines = new List<CommonRfcStructure>();
                IRfcTable text = SalesOrderDetails.GetTable("ORDER_TEXTLINES_OUT");
                foreach (IRfcStructure line in text)
                {
                    // A substring match keeps both header texts and item texts. With order id
                    // 0000012345, the names 0000012345 and 0000012345000010 both pass.
                    // GetHeaderText and GetItemText then match the exact name.
                    if (line.GetString("TEXT_NAME").Contains(this.SalesOrderId))
                    {
                        textLines.Add(new CommonRfcStructure(line));
                    }
                }
                return textLines;
            }
        }

        private CommonRfcStructure GetAddress(string addressId)
        {
            foreach (CommonRfcStructure address in this.Address)
            {
                if (address.GetString("ADDRESS") == addressId)
                {
                    return address;
                }
            }
            // Never returns null; an unknown address id yields a wrapper around a null structure.
            return new CommonRfcStructure((IRfcStructure)null);
        }

        public CommonRfcStructure GetItem(string itemId)
        {
            // The match is exact, so itemId must use the same padded form as ITM_NUMBER. The
            // lookup throws rather than returning null when nothing matches.
            foreach (CommonRfcStructure item in this.Items)
            {
                if (item.GetString("ITM_NUMBER") == itemId)
                {
                    return item;
                }
            }
            throw new Exception("Item not found.");
        }

        public DataTable GetItemConditions(string itemId)
        {
            // Columns are added without a type, so every column holds strings. The numbers are
            // stored already formatted.
            DataTable dt = new DataTable();
            dt.Columns.Add("COND_ST_NO");
            dt.Columns.Add("COND_TYPE");
            dt.Columns.Add("COND_TYPE_DESC");
            dt.Columns.Add("COND_VALUE");
            dt.Columns.Add("CURRENCY");
            dt.Columns.Add("CONDVALUE");
            dt.Columns.Add("CALCTYPCON");
            dt.Columns.Add("CALCTYPCONDESC");

            foreach (CommonRfcStructure condition in this.Conditions)
            {
                // Rows with an empty COND_TYPE are left out of the table, even when they belong to
                // the item.
                if (condition.GetString("ITM_NUMBER") == itemId && condition.GetString("COND_TYPE") != string.Empty)
                {
                    // Amounts are formatted with "#,##0.00" in the current culture, so 1234.5
                    // becomes "1,234.50" under an English culture. When CURRENCY is empty, that
                    // column shows the CALCTYPCON description instead.
                    dt.Rows.Add(new object[] {
                        condition.GetString("COND_ST_NO"),
                        condition.GetString("COND_TYPE"),
                        LookupCache.GetLookupDesc("CONDTYPE", condition.GetString("COND_TYPE")),
                        condition.GetDecimal("COND_VALUE").ToString("#,##0.00"),
                        (condition.GetString("CURRENCY")==string.Empty?LookupCache.GetLookupDesc("CALCTYPCON", condition.GetString("CALCTYPCON")): condition.GetString("CURRENCY")),
                        condition.GetDecimal("CONDVALUE").ToString("#,##0.00"),
                        condition.GetString("CALCTYPCON"),
                        LookupCache.GetLookupDesc("CALCTYPCON", condition.GetString("CALCTYPCON"))});
                }
            }
            return dt;
        }

        public string GetHeaderNote()
        {
            // The text id comes from system settings, so the kind of text returned depends on
            // configuration.
            return GetHeaderText(SystemSetting.GetSetting(SystemSetting.SettingKey.SOHeaderNote));
        }

        public string GetFormHeaderNote()
        {
            return GetHeaderText(SystemSetting.GetSetting(SystemSetting.SettingKey.SOFormHeaderNote));
        }

        public string GetItemMaterialText(string itemNo)
        {
            return GetItemText(itemNo, SystemSetting.GetSetting(SystemSetting.SettingKey.SOItemMaterialText));
        }

        public string GetItemNote(string itemNo)
        {
            return GetItemText(itemNo, SystemSetting.GetSetting(SystemSetting.SettingKey.SOItemNote));
        }

        public string GetItemPOText(string itemNo)
        {
            return GetItemText(itemNo, SystemSetting.GetSetting(SystemSetting.SettingKey.SOItemPOText));
        }

        /// <summary>
        /// Lines are joined in table order, each followed by "\n". Two matching lines "A" and "B"
        /// give "A\nB\n". No match gives an empty string.
        /// </summary>
        private string GetItemText(string itemNo, string type)
        {
            string txtVal = string.Empty;
            foreach (CommonRfcStructure line in this.OrderItemText)
            {
                // Item texts are named by the order id followed directly by itemNo, so itemNo must
                // be in the padded form SAP uses.
                if (line.GetString("TEXT_NAME") == this.SalesOrderId + itemNo 
                    && line.GetString("TEXT_ID") == type)
                {
                    txtVal = txtVal + line.GetString("LINE") + "\n";
                }
            }
            return txtVal;
        }

        private string GetHeaderText(string type)
        {
            string txtVal = string.Empty;
            foreach (CommonRfcStructure line in this.OrderItemText)
            {
                // Header texts carry the bare order id as their name. This exact match excludes
                // the item texts that OrderItemText also returned.
                if (line.GetString("TEXT_NAME") == this.SalesOrderId
                    && line.GetString("TEXT_ID") == type)
                {
                    txtVal = txtVal + line.GetString("LINE") + "\n";
                }
            }
            return txtVal;
        }
    }
}
