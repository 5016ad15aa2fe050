-- Part 001 (BLayerCommon): settings, portal users, roles, summary frequencies, delegations, user filters.
CREATE TABLE tblSetting (
  SettingKey   varchar(100) PRIMARY KEY,
  SettingValue varchar(1000) NOT NULL DEFAULT ''
);
CREATE TABLE tblRole (
  RoleId      int PRIMARY KEY,
  Description varchar(50) NOT NULL
);
CREATE TABLE tblSummaryFrequency (
  SummaryFrequencyId int PRIMARY KEY,
  Description        varchar(50) NOT NULL
);
CREATE TABLE tblUser (
  UserId                serial PRIMARY KEY,
  UserName              varchar(100) NOT NULL UNIQUE,
  FirstName             varchar(100) NOT NULL DEFAULT '',
  LastName              varchar(100) NOT NULL DEFAULT '',
  EmailAddress          varchar(200) NOT NULL DEFAULT '',
  NotificationsFrom     timestamp,
  NotificationsTo       timestamp,
  SummaryFrequencyId    int REFERENCES tblSummaryFrequency DEFAULT 1,
  MustChangePwd         boolean NOT NULL DEFAULT false,
  TimeZone              varchar(100) NOT NULL DEFAULT '',
  LastSummaryRun        timestamp,
  SuppressNotifications boolean DEFAULT false,
  SAPUserName           varchar(12) NOT NULL DEFAULT '',
  RoleId                int NOT NULL REFERENCES tblRole DEFAULT 0,
  Password              varchar(200) NOT NULL DEFAULT '',
  ExtSessionPwd         varchar(200) NOT NULL DEFAULT '',
  AccountStatus         int NOT NULL DEFAULT 0,
  PwdFailedCount        int NOT NULL DEFAULT 0
);
CREATE TABLE tblUserDelegation (
  UserDelegationId      serial PRIMARY KEY,
  PrimaryUserId         int NOT NULL REFERENCES tblUser ON DELETE CASCADE,
  DelegateUserId        int NOT NULL REFERENCES tblUser ON DELETE CASCADE,
  RequiresNotifications boolean NOT NULL DEFAULT false,
  RequiresSummary       boolean NOT NULL DEFAULT false,
  DateCreated           timestamp NOT NULL DEFAULT now(),
  DateModified          timestamp NOT NULL DEFAULT now(),
  ModifiedBy            int NOT NULL DEFAULT -1
);
CREATE TABLE tblFilterRange (
  FilterRangeId int PRIMARY KEY,
  Description   varchar(50) NOT NULL
);
CREATE TABLE tblUserFilter (
  UserFilterId serial PRIMARY KEY,
  UserId int NOT NULL REFERENCES tblUser ON DELETE CASCADE,
  ReleaseCode varchar(40), ReleaseGroup varchar(40),
  PurchOrgFrom varchar(40), PurchOrgTo varchar(40), PurchGrpFrom varchar(40), PurchGrpTo varchar(40),
  DocTypeFrom varchar(40), DocTypeTo varchar(40), SupplyingPlantFrom varchar(40), SupplyingPlantTo varchar(40),
  CostCentreFrom varchar(40), CostCentreTo varchar(40), BusinessAreaFrom varchar(40), BusinessAreaTo varchar(40),
  ProfitCentreFrom varchar(40), ProfitCentreTo varchar(40), OrderNoFrom varchar(40), OrderNoTo varchar(40),
  GLAccFrom varchar(40), GLAccTo varchar(40), WBSElementFrom varchar(40), WBSElementTo varchar(40),
  AcctAssignmentCatFrom varchar(40), AcctAssignmentCatTo varchar(40),
  AmountFrom numeric(18,2), AmountTo numeric(18,2),
  FilterRangeId int NOT NULL REFERENCES tblFilterRange,
  VendorFrom varchar(40), VendorTo varchar(40), CreatedBy varchar(100),
  TrackingNoFrom varchar(40), TrackingNoTo varchar(40), MaterialGrpFrom varchar(40), MaterialGrpTo varchar(40),
  UnloadingPoint varchar(40), PreqName varchar(40)
);
