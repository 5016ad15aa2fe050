/*
 * Sets up NLog from Web.config when the application starts, loads the licence, and starts the
 * work-item cache refresh. Licence loading is serialised by a lock and tried again at the start of
 * each request for as long as LicenseMgr reports no licence loaded. The refresh timer first fires
 * five seconds after start-up, and each run re-arms it only once it has finished. Application_End
 * disposes the timer, and a re-arm that comes after that is ignored.
 */
using System;
using System.Configuration;
using System.Threading;
using System.Web;
using BLayerCommon;
using Common.Security;
using NLog;
using NLog.Config;

namespace ExpressApproval.Web
{
    /// <summary>
    /// Application start: logging, the licence (reloaded whenever it lapses) and the periodic
    /// refresh of the work-item cache through the site's own Services.asmx.
    /// </summary>
    public class Global : HttpApplication
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        private static readonly object licenseLock = new object();
        private static Timer refreshTimer;
        private static int refreshInterval;

        protected void Application_Start(object sender, EventArgs e)
        {
            LogManager.Configuration = new XmlLoggingConfiguration(Server.MapPath("~/Web.config"));
            logger.Info("Application started");
            LoadLicense();
            // Seconds from appSettings, defaulting to "60", converted to milliseconds: "30" gives
            // 30000. int.Parse throws on a non-numeric value. This must be set before the timer is
            // created, because the callback reads it.
            refreshInterval = int.Parse(ConfigurationManager.AppSettings["RefreshIntervalSeconds"] ?? "60") * 1000;
            // A period of Timeout.Infinite makes the timer fire once, after 5000 ms; each later
            // run is scheduled by PeriodicRefresh itself.
            refreshTimer = new Timer(PeriodicRefresh, null, 5000, Timeout.Infinite);
        }

        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            // Checked on every request, so a licence that failed to load or has lapsed is loaded
            // again.
            if (!LicenseMgr.IsLicenseLoaded)
                LoadLicense();
        }

        protected void Application_End(object sender, EventArgs e)
        {
            if (refreshTimer != null)
                refreshTimer.Dispose();
            logger.Info("Application ended");
        }

        private static void LoadLicense()
        {
            lock (licenseLock)
            {
                // Second check inside the lock: a request that waited here finds the licence
                // already loaded by another thread and returns without loading it twice.
                if (LicenseMgr.IsLicenseLoaded)
                    return;
                try
                {
                    string activationKey = SystemSetting.GetSetting(SystemSetting.SettingKey.LicenseActivationKey);
                    string computerKey = SystemSetting.GetSetting(SystemSetting.SettingKey.LicenseComputerKey);
                    LicenseMgr.LoadLicense("ExpressApproval", ref activationKey, ref computerKey);
                }
                catch (Exception ex)
                {
                    // A failure is only logged; the next request tries again.
                    logger.LogException(LogLevel.Error, "Licence could not be loaded", ex);
                }
            }
        }

        /// <summary>
        /// Runs one refresh and arms the timer for the next, so runs never overlap.
        /// </summary>
        private static void PeriodicRefresh(object state)
        {
            try
            {
                new ServiceHelper().PeriodicRefresh();
            }
            catch (Exception ex)
            {
                logger.LogException(LogLevel.Error, "Periodic refresh failed", ex);
            }
            finally
            {
                // Application_End may already have disposed the timer, and that exception is
                // swallowed so the callback ends without error.
                try { refreshTimer.Change(refreshInterval, Timeout.Infinite); } catch (ObjectDisposedException) { }
            }
        }
    }
}
