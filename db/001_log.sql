-- Part 001 (BLayerCommon.Log): audit log of approvals, rejections, workflow decisions, clarification requests.
CREATE TABLE tblActionLog (
  LogId            serial PRIMARY KEY,
  LogDate          timestamp NOT NULL DEFAULT now(),
  Action           varchar(30) NOT NULL,
  ItemId           varchar(50) NOT NULL DEFAULT '',
  LineItem         varchar(10) NOT NULL DEFAULT '',
  ReleaseGroup     varchar(10) NOT NULL DEFAULT '',
  ReleaseCode      varchar(50) NOT NULL DEFAULT '',
  ActionText       varchar(255) NOT NULL DEFAULT '',
  UserName         varchar(100) NOT NULL DEFAULT '',
  FirstName        varchar(100) NOT NULL DEFAULT '',
  LastName         varchar(100) NOT NULL DEFAULT '',
  Channel          varchar(20) NOT NULL DEFAULT '',
  AuthMethod       varchar(30) NOT NULL DEFAULT '',
  WorkflowType     varchar(50) NOT NULL DEFAULT '',
  WorkflowItemId   varchar(20) NOT NULL DEFAULT '',
  WorkflowItemText varchar(255) NOT NULL DEFAULT '',
  CreatorUserName  varchar(50) NOT NULL DEFAULT '',
  CreatorEmail     varchar(200) NOT NULL DEFAULT '',
  Comments         text NOT NULL DEFAULT ''
);
CREATE INDEX ixActionLogItemId ON tblActionLog (ItemId);
