using System;
using System.Collections.Generic;
using System.Data;
using ExpressApproval.BLayer.WorkflowDSTableAdapters;
using NLog;
using Common.Utility;


namespace ExpressApproval.BLayer
{
    /// <summary>
    /// Mapping rows store these members by name through ToString(), and GetSupportedTypeList
    /// matches them by name. Renaming a member therefore stops stored rows from matching. The
    /// numbers in the comments are the implicit values, which shift if a member is inserted in the
    /// middle.
    /// </summary>
    public enum WorkflowTypeEnum
    {
        PurchaseOrder,          //0
        PurchaseRequisition,    //1
        ShoppingCart,           //2
        Other,                  //3
        Contract,               //4
        Confirmation,           // 5
        SalesOrder,              // 6
        ServiceEntry            //7
    }

    public class WorkflowTypeMap
    {
        private static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Lazily loaded copy of every mapping row. Insert, Update and DeleteByWorkflowMapId set it
        /// to null so the next read reloads it from the database.
        /// </summary>
        private static WorkflowDS.tblWorkflowTypeMapDataTable _WorkflowMapping = null;
        
        public static WorkflowDS.tblWorkflowTypeMapRow GetTypeByExternalType(string externalId, out bool found, out string workflowTypeDesc)
        {
            // A null id is treated as empty, and quotes are doubled for the DataTable filter
            // syntax. When several rows match, the first one is used.
            DataRow[] items = WorkflowMapping.Select("ExternalType='" + (externalId ?? string.Empty).Replace("'", "''") + "'");
            if (items == null || items.GetLongLength(0) < 1)
            {
                // No mapping reports the type as "Other" and returns a null row.
                found = false;
                workflowTypeDesc = "Other";
                return null;
            }

            found = true;
            // The description comes from GetSupportedTypeList, which reads the database on every
            // call and filters by application name. A type filtered out for this application is
            // described by its stored name.
            DataRow[] typeItems = GetSupportedTypeList().Select("WorkflowTypeName='" + items[0]["WorkflowType"] + "'");
            workflowTypeDesc = typeItems.Length > 0 ? typeItems[0]["WorkflowTypeDesc"].ToString() : items[0]["WorkflowType"].ToString();
            return (WorkflowDS.tblWorkflowTypeMapRow)items[0];
        }

        public static WorkflowDS.tblWorkflowTypeMapRow GetById(int workflowMapId)
        {
            // The id must exist in the cached mapping, or items[0] throws.
            DataRow[] items = WorkflowMapping.Select("WorkflowMapId='" + workflowMapId + "'");
            return (WorkflowDS.tblWorkflowTypeMapRow)items[0];
        }

        /// <summary>
        /// Return the full set of mappings, using a cached version if available.
        /// </summary>
        public static WorkflowDS.tblWorkflowTypeMapDataTable WorkflowMapping
        {
            get
            {
                // Read once, so a concurrent reset to null cannot be returned after the check.
                WorkflowDS.tblWorkflowTypeMapDataTable mapping = _WorkflowMapping;
                if (mapping == null)
                {
                    _WorkflowMapping = mapping = GetAll();
                }
                return mapping;
            }
        }

        /// <summary>
        /// Insert a workflow type mapping
        /// </summary>
        /// <param name="workflowType">the workflow type</param>        
        /// <param name="businessObject">the business object</param>
        /// <param name="externalType">the external type</param>
        /// <param name="rejectionComments">whether rejection comments apply</param>
        /// <returns>errors a list of validation errors</returns>
        public List<ValidationMsg> Insert(WorkflowTypeEnum workflowType, string businessObject, string externalType, bool rejectionComments)
        {
            var errors = new List<ValidationMsg>();

            WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter adapter = new WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter();
            // The type is stored by its enum name. See WorkflowTypeEnum.
            adapter.Insert(workflowType.ToString(), externalType, businessObject, string.Empty, rejectionComments, true);
            logger.Info("Workflow Type Map successfully added");
            
            _WorkflowMapping = null;
            return errors;
        }

        /// <summary>
        /// Delete by workflow map id.
        /// </summary>
        /// <param name="workflowMapId">the id of the mapping to delete</param>
        public void DeleteByWorkflowMapId(int workflowMapId)
        {
            WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter adapter = new WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter();
            adapter.DeleteByWorkflowMapId(workflowMapId);
            logger.Info("Workflow Map deleted  - workflowMapId - " + workflowMapId);
            _WorkflowMapping = null;
        }

        /// <summary>
        /// Update a workflow type mapping.
        /// </summary>
        /// <param name="row">the mapping row to save</param>
        /// <returns>errors a list of validation errors</returns>
        public List<ValidationMsg> Update (WorkflowDS.tblWorkflowTypeMapRow row)
        {
            var errors = new List<ValidationMsg>();

            WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter adapter = new WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter();
            adapter.Update(row);
            _WorkflowMapping = null;
            logger.Info("Workflow Map Id updated. Id = " + row.WorkflowMapId);


            return errors;
        }


        /// <summary>
        /// Get all the workflow type mappings.
        /// </summary>
        /// <returns></returns>
        /// <see cref="WorkflowDS.tblWorkflowTypeMapDataTable"/>
        private static WorkflowDS.tblWorkflowTypeMapDataTable GetAll()
        {
            WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter adapter = new WorkflowDSTableAdapters.tblWorkflowTypeMapTableAdapter();
            return adapter.GetData();
        }

      

        /// <summary>
        /// get all the types we can work with.
        /// </summary>
        /// <returns>a collection of workflow types</returns>
        public static WorkflowDS.tblWorkflowTypeDataTable GetSupportedTypeList()
        {
            WorkflowDSTableAdapters.tblWorkflowTypeTableAdapter adapter = new WorkflowDSTableAdapters.tblWorkflowTypeTableAdapter();
            WorkflowDS.tblWorkflowTypeDataTable table =  adapter.GetData();
            WorkflowDS.tblWorkflowTypeDataTable newTable = new WorkflowDS.tblWorkflowTypeDataTable();

            bool isSRM = BLayerCommon.ServiceHelper.ApplicationName() == "SRMApproval";
            bool isPower = BLayerCommon.ServiceHelper.ApplicationName() == "ExpressApproval";

            bool include;
            foreach (var row in table)
            {
                include = false;
                if (row.WorkflowTypeName == WorkflowTypeEnum.Confirmation.ToString() && isSRM )
                {
                    include = true;
                }
                else if (row.WorkflowTypeName == WorkflowTypeEnum.Contract.ToString() && isSRM)
                {
                    include = true;
                }
                else if (row.WorkflowTypeName == WorkflowTypeEnum.Other.ToString())
                {
                    include = true;
                }
                else if (row.WorkflowTypeName == WorkflowTypeEnum.PurchaseOrder.ToString())
                {
                    include = true;
                }
                else if (row.WorkflowTypeName == WorkflowTypeEnum.PurchaseRequisition.ToString() && isPower)
                {
                    include = true;
                }
                else if (row.WorkflowTypeName == WorkflowTypeEnum.ShoppingCart.ToString() && isSRM)
                {
                    include = true;
                }
                else if (row.WorkflowTypeName == WorkflowTypeEnum.SalesOrder.ToString() && isPower)
                {
                    include = true;
                }
                else if (row.WorkflowTypeName == WorkflowTypeEnum.ServiceEntry.ToString())
                {
                    if (isPower)
                    {
                        include = true;
                    }
                }

                if (include)
                {
                    // ImportRow copies the row, so the returned table is separate from the one
                    // loaded from the adapter.
                    newTable.ImportRow(row);
                }

            }

            return newTable;

        }
    }
}
