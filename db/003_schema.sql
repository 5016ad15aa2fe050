-- Part 003 (ExpressApproval business layer): workflow types, their SAP task mappings, vendor process options.
CREATE TABLE tblWorkflowType (
    WorkflowTypeName varchar(50) PRIMARY KEY,
    WorkflowTypeDesc varchar(100) NOT NULL
);

CREATE TABLE tblWorkflowTypeMap (
    WorkflowMapId serial PRIMARY KEY,
    WorkflowType varchar(50) NOT NULL,
    ExternalType varchar(50) NOT NULL,
    BusinessObject varchar(50) NOT NULL,
    ExcludeList varchar(1000),
    RejectCommentsReq boolean,
    UseWorkflowDecisions boolean
);

CREATE TABLE tblVendorProcessOption (
    VendorProcessId serial PRIMARY KEY,
    VendorProcessDesc varchar(100) NOT NULL,
    SAPValue varchar(12) NOT NULL,
    PartnerReqFlag boolean NOT NULL DEFAULT false
);
