/*
 * Tests WorkflowTypeMap on the shared database: inserting, updating and deleting mappings, and
 * looking up a mapping by its external task type. A lookup returns the mapping row together with a
 * found flag and a type description. A task without a mapping gives null, false and "Other".
 * Mappings a test inserts are deleted in finally blocks, so the seeded rows that later lookups and
 * the supported-type list depend on stay the same.
 */
using System;
using System.Linq;
using BLayerCommon;
using ExpressApproval.BLayer;
using Xunit;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>Type lookups ask the started site at InternalURL for ServiceHelper.ApplicationName.</summary>
    [Collection("Database")]
    public class WorkflowTypeMapTests
    {
        [Fact]
        public void InsertUpdateAndDeleteAMapping()
        {
            // A new mapping starts with an empty ExcludeList and UseWorkflowDecisions true.
            new WorkflowTypeMap().Insert(WorkflowTypeEnum.SalesOrder, "BUS2032", "TSD2TEST01", true);
            WorkflowDS.tblWorkflowTypeMapRow row = WorkflowTypeMap.WorkflowMapping.Single(r => r.ExternalType == "TSD2TEST01");
            Assert.Equal("SalesOrder", row.WorkflowType);
            Assert.Equal("", row.ExcludeList);
            Assert.True(row.UseWorkflowDecisions);
            try
            {
                WorkflowDS.tblWorkflowTypeMapRow byId = WorkflowTypeMap.GetById(row.WorkflowMapId);
                byId.BusinessObject = "BUS2091";
                byId.RejectCommentsReq = false;
                // The update goes through a row fetched by id and is then read back by id, so the
                // stored values are checked instead of the row in memory.
                new WorkflowTypeMap().Update(byId);
                row = WorkflowTypeMap.GetById(row.WorkflowMapId);
                Assert.Equal("BUS2091", row.BusinessObject);
                Assert.False(row.RejectCommentsReq);
            }
            finally
            {
                new WorkflowTypeMap().DeleteByWorkflowMapId(row.WorkflowMapId);
            }
            Assert.DoesNotContain(WorkflowTypeMap.WorkflowMapping, r => r.ExternalType == "TSD2TEST01");
        }

        [Fact]
        public void MappedTaskGivesItsRowAndTypeDescription()
        {
            WorkflowDS.tblWorkflowTypeMapRow row = WorkflowTypeMap.GetTypeByExternalType("TS20000166", out bool found, out string desc);
            Assert.True(found);
            Assert.Equal("BUS2012", row.BusinessObject);
            Assert.Equal("Purchase Order", desc);
        }

        [Fact]
        public void MappingOfATypeOutsideTheApplicationIsStillFound()
        {
            // ShoppingCart is not among the supported types checked below, yet lookup still finds
            // the mapping and describes it by its type name.
            new WorkflowTypeMap().Insert(WorkflowTypeEnum.ShoppingCart, "BUS2121", "TSSCTEST01", true);
            WorkflowDS.tblWorkflowTypeMapRow row = WorkflowTypeMap.WorkflowMapping.Single(r => r.ExternalType == "TSSCTEST01");
            try
            {
                Assert.Equal(row.WorkflowMapId, WorkflowTypeMap.GetTypeByExternalType("TSSCTEST01", out bool found, out string desc).WorkflowMapId);
                Assert.True(found);
                Assert.Equal("ShoppingCart", desc);
            }
            finally
            {
                new WorkflowTypeMap().DeleteByWorkflowMapId(row.WorkflowMapId);
            }
        }

        [Fact]
        public void UnmappedTaskIsOther()
        {
            Assert.Null(WorkflowTypeMap.GetTypeByExternalType("TS90000081", out bool found, out string desc));
            Assert.False(found);
            Assert.Equal("Other", desc);
        }

        [Fact]
        public void SupportedTypesAreThoseOfTheApplication()
        {
            // Sorted by name, so the check doesn't depend on the order the list is returned in.
            string[] names = WorkflowTypeMap.GetSupportedTypeList().Select(r => r.WorkflowTypeName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "Other", "PurchaseOrder", "PurchaseRequisition", "SalesOrder", "ServiceEntry" }, names);
        }
    }
}
