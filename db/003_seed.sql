-- Part 003 seed: the workflow types (WorkflowTypeEnum names), the mappings of the stand-in SAP's
-- tasks (see stubs/SapStandIn data; invoice and leave request tasks stay unmapped), vendor process options.
INSERT INTO tblWorkflowType (WorkflowTypeName, WorkflowTypeDesc) VALUES
    ('PurchaseOrder', 'Purchase Order'),
    ('PurchaseRequisition', 'Purchase Requisition'),
    ('ShoppingCart', 'Shopping Cart'),
    ('Other', 'Other'),
    ('Contract', 'Contract'),
    ('Confirmation', 'Confirmation'),
    ('SalesOrder', 'Sales Order'),
    ('ServiceEntry', 'Service Entry Sheet');

INSERT INTO tblWorkflowTypeMap (WorkflowType, ExternalType, BusinessObject, ExcludeList, RejectCommentsReq, UseWorkflowDecisions) VALUES
    ('PurchaseOrder', 'TS20000166', 'BUS2012', '', true, true),
    ('PurchaseRequisition', 'TS20000159', 'BUS2105', '', true, true),
    ('PurchaseRequisition', 'TS00008014', 'BUS2009', '', true, true),
    ('SalesOrder', 'TS90000032', 'BUS2032', 'Send back for clarification', false, true),
    ('ServiceEntry', 'TS90000091', 'BUS2091', '', true, true);

INSERT INTO tblVendorProcessOption (VendorProcessDesc, SAPValue, PartnerReqFlag) VALUES
    ('Sole source supplier', 'SOLE SOURCE', false),
    ('Urgent requirement', 'URGENT', false),
    ('Alternative invoicing party', 'ALT INV PTY', true);
