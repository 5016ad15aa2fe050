using System;
using System.Web;
using Express.Common.Web.Helper;

namespace ExpressApproval.Web.Helper
{
    /// <summary>
    /// A page for signed-in portal users: without one the request goes to the login page, which
    /// returns to this page afterwards.
    /// </summary>
    public class ExpressApprovalPage : ExpressPage
    {
        protected override void OnPreInit(EventArgs e)
        {
            if (UserSession.UserDetails == null)
                Response.Redirect(AppPath + "Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(Request.RawUrl));
            base.OnPreInit(e);
        }
    }

    public class ExpressApprovalControl : ExpressControl
    {
    }
}

namespace Express.Common.Web.Helper
{
    /// <summary>A page for signed-in administrators only; other users are sent to the work list.</summary>
    public class ExpressAdminPage : ExpressApproval.Web.Helper.ExpressApprovalPage
    {
        protected override void OnPreInit(EventArgs e)
        {
            base.OnPreInit(e);
            if (UserSession.UserDetails.RoleId != global::BLayerCommon.User.ROLEADMIN)
                Response.Redirect(AppPath + "Default.aspx");
        }
    }
}
