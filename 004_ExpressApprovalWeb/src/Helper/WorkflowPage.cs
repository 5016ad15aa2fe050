/*
 * Base page for workflow screens that applies the same once-per-session queue refresh as
 * WorkflowApprovalPage, but with no licence check, before running the base load.
 */
using System;
using Common.Security;
using BLayer;
using Express.Common.Web;
using Express.Common.Web.Helper;

namespace ExpressApproval.Web.Helper
{
    public class WorkflowPage : ExpressPage
    {
        protected override void OnLoad(EventArgs e)
        {
            if (!BLayerCommon.CacheEngineBase.Loaded && UserSession.UserDetails != null)
            {
                UserSession.HasRefreshedQueue = true;
            }
            else if (UserSession.UserDetails != null && UserSession.HasRefreshedQueue == false)
            {
                UserQueue.GetUsersQueue(UserSession.UserDetails.UserId, reloadUsersQueue: true);
                UserSession.HasRefreshedQueue = true;
            }

            base.OnLoad(e);
        }
    }
}
