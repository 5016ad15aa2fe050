using System.Web.UI;

namespace ExpressApproval.Web.Resources
{
    /// <summary>
    /// Shows the error named by the query string's id (desktop and mobile error pages).
    /// </summary>
    public class ErrorPage : Page
    {
        public string ErrorMessage
        {
            get
            {
                switch (Request.QueryString["id"])
                {
                    case "WorkflowLicense":
                        return "Your licence does not allow this feature. Please contact your administrator.";
                    default:
                        return "An error has occurred.";
                }
            }
        }
    }
}
