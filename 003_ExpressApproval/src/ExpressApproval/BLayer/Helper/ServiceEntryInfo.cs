/*
 * Loads one service entry sheet through BAPI_ENTRYSHEET_GETDETAIL with long texts, then builds a
 * PurchaseOrderInfo for the purchase order named in the sheet header. Header, Items,
 * AccountAssignment and Partner all read the cached function result, and each rebuilds and
 * re-sorts its list on every access. GetAccountAssignment links a service line to its account
 * assignment through the package and serial numbers of the Partner rows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SAP.Middleware.Connector;
using Common.Utility;
using BLayerCommon;
using NLog;

namespace ExpressApproval.BLayer.Helper
{
    public class ServiceEntryInfo : HelperBase
    {
        private string _entrySheetId;
        /// <summary>
        /// Filled by LoadEntrySheetDetails. Every data property reads from it, so nothing works
        /// until the load has run.
        /// </summary>
        private IRfcFunction EntrySheetDetails;
        private DateTime lastTimeUpdated;
        private string workflowItemId;
        private PurchaseOrderInfo po;
        private static Logger logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Unlike SalesOrderInfo, this always fetches, whatever the workflowItemId value.
        /// </summary>
        public ServiceEntryInfo(string workflowItemId, string entrySheetId)
        {
            this.WorkflowItemId = workflowItemId;
            LoadEntrySheetDetails(entrySheetId);
            _entrySheetId = entrySheetId;
            // This must follow the load, because Header reads the fetched result. An exception
            // from either step means no instance is created.
            PO = new PurchaseOrderInfo(this.Header.GetString("PO_NUMBER"));
        }

        private void LoadEntrySheetDetails(string entrySheetId)
        {
            logger.Debug("Start - get EntrySheet details - " + entrySheetId);
            EntrySheetDetails = SAPSettings.GetRfcDestination.Repository.CreateFunction("BAPI_ENTRYSHEET_GETDETAIL");
            EntrySheetDetails.SetValue("ENTRYSHEET", entrySheetId);
            // The "X" flag asks SAP to return long texts along with the sheet.
            EntrySheetDetails.SetValue("LONG_TEXTS", "X");
            EntrySheetDetails.Invoke(SAPSettings.GetRfcDestination);
            LastTimeUpdated = DateTime.Now;
            logger.Debug("End - get EntrySheet details - " + entrySheetId);
        }

        public string WorkflowItemId
        {
            get { return this.workflowItemId; }
            set { this.workflowItemId = value; }
        }

        public string EntrySheetId
        {
            get { return this._entrySheetId; }
        }

        public DateTime LastTimeUpdated
        {
            get { return this.lastTimeUpdated; }
            set { this.lastTimeUpdated = value; }
        }

        public PurchaseOrderInfo PO
        {
            get { return this.po; }
            set { this.po = value; }
        }

        public CommonRfcStructure Header
        {
            get
            {
                // The header is a single structure and is wrapped directly; no filtering is
                // needed.
                IRfcStructure entrySheetHeader = this.EntrySheetDetails.GetStructure("ENTRYSHEET_HEADER");
                return new CommonRfcStructure(entrySheetHeader);
            }
        }

        public List<CommonRfcStructure> Items
        {
            get
            {
                List<CommonRfcStructure> items = new List<CommonRfcStructure>();
                IRfcTable services = this.EntrySheetDetails.GetTable("ENTRYSHEET_SERVICES");
                foreach (IRfcStructure service in services)
                {
                    // Service rows whose EXT_LINE is "0000000000" are left out. They are also
                    // unreachable through GetItem.
                    if (service.GetString("EXT_LINE") != "0000000000")
                    {
                        items.Add(new CommonRfcStructure(service));
                    }
                }

                // Sorting is by EXT_LINE, yet GetItem matches on LINE_NO. When several rows share
                // a LINE_NO, the one first in EXT_LINE order is returned.
                items.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("EXT_LINE").CompareTo(b.GetString("EXT_LINE"));
                });

                return items;
            }
        }

        public List<CommonRfcStructure> AccountAssignment
        {
            get
            {
                List<CommonRfcStructure> assignments = new List<CommonRfcStructure>();
                IRfcTable itemAssignment = this.EntrySheetDetails.GetTable("ENTRYSHEET_ACCOUNT_ASSIGNMENT");
                foreach (IRfcStructure item in itemAssignment)
                {
                    assignments.Add(new CommonRfcStructure(item));
                }
                // Rows are sorted by SERIAL_NO as strings, which matches numeric order only for
                // equal-width values.
                assignments.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("SERIAL_NO").CompareTo(b.GetString("SERIAL_NO"));
                });
                return assignments;
            }
        }

        public List<CommonRfcStructure> Partner
        {
            get
            {
                List<CommonRfcStructure> partners = new List<CommonRfcStructure>();
                // This reads the service account-assignment values table; GetAccountAssignment
                // uses these rows to find a line's serial number.
                IRfcTable partnerList = this.EntrySheetDetails.GetTable("ENTRYSHEET_SRV_ACCASS_VALUES");

                foreach (IRfcStructure partner in partnerList)
                {
                    partners.Add(new CommonRfcStructure(partner));
                }
                partners.Sort(delegate (CommonRfcStructure a, CommonRfcStructure b)
                {
                    return a.GetString("LINE_NO").CompareTo(b.GetString("LINE_NO"));
                });

                return partners;
            }
        }

        public CommonRfcStructure GetItem(string itemId)
        {
            foreach (CommonRfcStructure item in this.Items)
            {
                if (item.GetString("LINE_NO") == itemId)
                {
                    return item;
                }
            }
            throw new Exception("Item not found.");
        }

        /// <summary>
        /// Returns null when nothing matches, while GetItem throws. The line's serial number comes
        /// from its SRV_ACCASS_VALUES row (the first, in LINE_NO order).
        /// </summary>
        public CommonRfcStructure GetAccountAssignment(string packageNo, string lineNo)
        {
            // Find returns null when no row matches the package and line. The loop then matches
            // nothing, and the method returns null.
            CommonRfcStructure line = this.Partner.Find(p => p.GetString("Pckg_No") == packageNo && p.GetString("Line_No") == lineNo);
            foreach (CommonRfcStructure acc in this.AccountAssignment)
            {
                // A row counts only when both the package number and the serial number match. The
                // serial number alone could repeat across packages.
                if (line != null && acc.GetString("Pckg_No") == packageNo && acc.GetString("Serial_No") == line.GetString("Serial_No"))
                {
                    return acc;
                }
            }
            return null;
        }
    }
}
