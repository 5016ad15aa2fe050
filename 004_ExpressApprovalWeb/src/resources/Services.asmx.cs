/*
 * Exposes ASMX web methods that let callers trigger the periodic cache refresh, read the
 * application name and reload one user's work queue, each cache call going to CacheEngine.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using System.Web.Services;
using System.Web.Services.Protocols;

using Express.Common.Web.Helper;

using BLayerCommon;
using NLog;
using ExpressApproval.BLayer;
using ExpressApproval.BLayer.Helper;

using ExpressApproval.Web.Helper;

namespace ExpressApproval.Web.Resources
{
    [WebService(Namespace = "http://tempuri.org/")]
    [WebServiceBinding(ConformsTo = WsiProfiles.BasicProfile1_1)]
    [System.ComponentModel.ToolboxItem(false)]
    public class Services : System.Web.Services.WebService
    {
        [WebMethod]
        public bool PeriodicRefresh(ref bool cacheAlreadyRunning)
        {
            // Because the flag is passed by ref, the value CacheEngine leaves in it goes back to
            // the caller along with the result.
            return global::BLayer.CacheEngine.PeriodicRefresh(ref cacheAlreadyRunning);
        }

        [WebMethod]
        public string ApplicationName()
        {
            return  "ExpressApproval";
        }

        /// <summary>
        /// Reloads the given user's work queue from SAP into the cache.
        /// </summary>
        [WebMethod]
        public bool RefreshUserFilters(int userId)
        {
            global::BLayer.CacheEngine.GetWorkQueue(userId);
            // The queue returned by GetWorkQueue is discarded; true is returned whenever that call
            // does not throw.
            return true;
        }
    }
}
