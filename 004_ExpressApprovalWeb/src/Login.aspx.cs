/*
 * Validates the typed user name before any SAP call: an empty name or a name that is not
 * registered stops there with an error. Only after that is the SAP logon tried, and only a logon
 * refusal is reported as a wrong password.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BLayerCommon;
using Express.Common.Web.Helper;
using NLog;
using SAP.Middleware.Connector;

namespace ExpressApproval.Web
{
    /// <summary>
    /// Signs a portal user in: the user name is looked up in tblUser, the password is checked by an
    /// SAP logon of that user's SAP user name. Afterwards the user goes back to ReturnUrl or the work list.
    /// </summary>
    public class Login : ExpressPage
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();

        protected HtmlGenericControl messages;
        protected TextBox txtUserName;
        protected TextBox txtPassword;
        protected Button btnLogin;

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            string userName = txtUserName.Text.Trim();
            try
            {
                global::BLayerCommon.User users = new global::BLayerCommon.User();
                if (userName == string.Empty || !users.Exists(userName))
                {
                    AddError("The user " + userName + " is not registered.");
                    return;
                }
                UserProfile.tblUserRow user = users.GetByName(userName);
                try
                {
                    // Ping performs an SAP logon with the entered password. Only RfcLogonException
                    // counts as a wrong password; any other failure reaches the outer catch and
                    // shows its own message.
                    new SAPSettings().GetUserRfcDestination(WebAuthenticationMethod, user.SAPUserName, txtPassword.Text, Request).Ping();
                }
                catch (RfcLogonException ex)
                {
                    logger.Info("Login of " + userName + " refused by SAP: " + ex.Message);
                    AddError("The password is not correct.");
                    return;
                }

                UserSession.UserDetails = user;
                UserSession.HasRefreshedQueue = false;
                logger.Info("User " + userName + " signed in");

                string returnUrl = Request.QueryString["ReturnUrl"];
                if (string.IsNullOrEmpty(returnUrl) || !returnUrl.StartsWith(AppPath) || returnUrl.StartsWith("//"))
                    returnUrl = AppPath + "Default.aspx";
                // Redirecting with false plus CompleteRequest avoids the ThreadAbortException that
                // the catch below would otherwise log as an error.
                Response.Redirect(returnUrl, false);
                Context.ApplicationInstance.CompleteRequest();
            }
            catch (Exception ex)
            {
                logger.ErrorException(ex.Message, ex);
                AddError(ex.Message);
            }
            finally
            {
                // Runs on every path, including the early returns, so any error added above is
                // shown.
                WriteValidationMsg(messages, string.Empty);
            }
        }
    }
}
