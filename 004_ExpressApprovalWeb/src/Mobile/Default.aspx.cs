/*
 * Lists the workflow items waiting in a queue for the mobile home page, one row per work item, and
 * pages them into a repeater. A first visit without a Page query value calls GetList, which picks
 * the queue for the current tab, turns its entries into a DataTable, stores it in Session and
 * binds the first page. A request that has a Page value pages the table already in Session instead
 * of rebuilding it. OnPreRender then writes a count sentence for the current tab from that same
 * stored table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BLayer;
using BLayerCommon;
using Express.Common.Web.Helper;


namespace ExpressApproval.Web.Mobile
{
    public class Default : ExpressApproval.Web.Helper.WorkflowPage
    {
        protected Common.Web.Logic.Equal notReady;
        protected HtmlGenericControl divNotReady;
        protected Common.Web.Logic.Equal Equal1;
        protected HtmlGenericControl divDataMsg;
        protected HtmlGenericControl infotext;
        protected Repeater rptApproval;
        protected HtmlGenericControl pager;

        #region "Events"

        protected void Page_Load(object sender, EventArgs e)
        {



            // A Page value means the user is moving between pages, so the table stored in Session
            // by an earlier GetList is paged again; this also runs on postbacks, and a non-numeric
            // value makes int.Parse throw.
            if ( Request.QueryString["Page"] != null)
            {
                CurrentPage = int.Parse(Request.QueryString["Page"]);
                GetPagedData(CurrentPage, Data, ref pager, "Mobile/Default.aspx", SortExpression, rptApproval);

            }

            if (!IsPostBack)
            {
                // Only a first visit without a Page value reads the queue; false is passed through
                // as the reload flag of GetUsersQueue.
                if (Request.QueryString["Page"] == null)
                {
                    GetList(false);
                }
            }

        }

        #endregion

        #region "Methods"

        private void GetList(bool reload)
        {
            
            // Until the cache engine has loaded, no list is built: InitialCacheCompleted is
            // cleared and Data keeps whatever table Session already holds, which may be none.
            if (!CacheEngineBase.Loaded)
            {
                InitialCacheCompleted = false;
                return;
            }


            // On the other-user tab, a selected queue equal to the signed-in user's own id is
            // reset to Int32.MinValue before the queue is read.
            if (CurrentTabPosition == TabList.OtherUser && CurrentUserQueue == UserSession.UserDetails.UserId)
            {
                //get the current user queue out of the store
                CurrentUserQueue = Int32.MinValue;
            }

            List<UserQueue> queueItems = new List<UserQueue>();

            // Only administrators or power users on the administration tab get every queue item;
            // all other cases read the single queue in CurrentUserQueue.
            if (CurrentTabPosition == TabList.Administration && IsAdminOrPowerUser)
            { queueItems = UserQueue.GetAllQueueItems(); }
            else
            { queueItems = UserQueue.GetUsersQueue(CurrentUserQueue, reload); }


            InitialCacheCompleted = true;

            //create a dataview object for sorting
            DataTable dt = new DataTable();

            //define the columns for the data table
            dt.Columns.Add("WorkflowItemId");
            dt.Columns.Add("WorkflowItemIdDisplay");
            dt.Columns.Add("CreatedBy");
            dt.Columns.Add("CreatedOn", Type.GetType("System.DateTime"));
            dt.Columns.Add("Priority");
            dt.Columns.Add("Status");
            dt.Columns.Add("Subject");
            dt.Columns.Add("ItemType");
            dt.Columns.Add("ExternalType");
            dt.Columns.Add("WorkflowType");
            dt.Columns.Add("ItemId");

            //create a hashtable to check for duplicates for the workflow item
            Hashtable addedItemIds = new Hashtable();
            //loop through all the userqueue items
            foreach (UserQueue u in queueItems)
            {
                //check the hashtables
                if (addedItemIds.ContainsKey(u.WorkflowItemId) == false)
                {
                    //add the row to the data table
                    DataRow dr = dt.NewRow();
                    // The hashtable keeps only the first queue entry per WorkflowItemId, so two
                    // entries with the same id produce one row.
                    dr["WorkflowItemId"] = u.WorkflowItemId;
                    dr["WorkflowItemIdDisplay"] = u.WorkflowItemIdDisplay;
                    dr["CreatedBy"] = u.WorkflowItem.Wi_Creator;
                    // Only the first eight characters of Wi_Cd's string form go to SapDateValue; a
                    // shorter string makes Substring throw and stops the list build.
                    dr["CreatedOn"] = Common.Utility.SAPHelper.SapDateValue(u.WorkflowItem.Wi_Cd.ToString().Substring(0, 8));
                    string priority = F4GetLookupDesc("WI_PRIO", u.WorkflowItem.Wi_Prio, ExpressPage.F4LayoutFormat.ValueKeyValueDesc);
                    // When the lookup finds no description for the priority code, the raw Wi_Prio
                    // value is shown instead.
                    dr["Priority"] = priority == string.Empty ? u.WorkflowItem.Wi_Prio : priority;
                    dr["Status"] = u.WorkflowItem.Statustext;
                    dr["Subject"] = u.WorkflowItem.Wi_Text;
                    dr["ItemType"] = u.WorkflowItem.Wi_Type;
                    dr["ExternalType"] = string.Empty;
                    dr["WorkflowType"] = u.WorkflowType;
                    dr["ItemId"] = u.ItemId;
                    dt.Rows.Add(dr);

                    //add to the hashtable
                    addedItemIds.Add(u.WorkflowItemId, u.WorkflowItemId);
                }
            }
            //add the view into the store
            Data = dt;
            GetPagedData(CurrentPage, Data, ref pager, "Mobile/Default.aspx", SortExpression, rptApproval);
        }
        #endregion

        #region Properties

        /// <summary>
        /// returns a value to determine if the priority of the workflow item needs to be shown or not
        /// </summary>
        public bool DisplayWrkFlowPriority
        {
            get
            {
                return (SystemSetting.GetSetting( SystemSetting.SettingKeyBoolean.DisplayWrkFlowPriority ));
            }
        }



        public DataTable Data
        {
            // Shared by every request in the session, so paging and the OnPreRender count read the
            // table from the last GetList; null before any build.
            get { return ((DataTable)Session["HeaderDataTable"]); }
            set { Session["HeaderDataTable"] = value; }
        }

        private string SortExpression
        {
            get
            {
                // A missing or empty session value both fall back to sorting by WorkflowItemId
                // descending.
                if (Session["SortExpression"] == null)
                {
                    return ("WorkflowItemId desc");
                }
                else
                {
                    if (Session["SortExpression"].ToString() == string.Empty)
                    {
                        return ("WorkflowItemId desc");
                    }
                    else
                    {
                        return ((string)Session["SortExpression"]);
                    }
                }
            }
            set { Session["SortExpression"] = value; }
        }

        protected override void OnPreRender(EventArgs e)
        {
            try
            {
                // Exceptions here, such as Data still being null because no list was built, are
                // caught and ignored, leaving infotext unchanged.
                switch (CurrentTabPosition)
                {
                    case TabList.CurrentUser:
                        infotext.InnerText = UserSession.UserDetails.FirstName + ", you have " + Data.Rows.Count.ToString() + " workflow items awaiting approval.";
                        break;

                    case TabList.OtherUser:
                        BLayerCommon.UserProfile.tblUserRow user  = BLayerCommon.LookupCache.GetRegisteredUser(CurrentUserQueue);

                        // In demo mode the last name is replaced by asterisks; the count is the
                        // number of distinct work items in Data.
                        infotext.InnerText = user.FirstName + " " + (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.DemoMode) == true ? "******" : user.LastName) + " has " + Data.Rows.Count.ToString() + " workflow items awaiting approval.";
                        break;

                    case TabList.Administration:
                        infotext.InnerText = "There are " + Data.Rows.Count.ToString() + " workflow items awaiting release in " + ApplicationName + ".";
                        break;

                    default:
                        break;
                }

            }
            catch (Exception ex)
            { }

            base.OnPreRender(e);
        }
        #endregion
    }
}
