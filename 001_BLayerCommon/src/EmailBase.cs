using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Net.Configuration;
using System.Net.Mail;
using System.Security;
using System.Text;
using System.Web;
using System.Xml;
using System.Xml.Xsl;
using NLog;

namespace BLayerCommon
{
    /// <summary>Which extra recipients a mail gets: delegates that take notifications, or summaries.</summary>
    public enum AdditionalEmailActionType
    {
        Approval,
        PeriodNotification
    }

    /// <summary>
    /// Builds an e-mail from a message XML and the XSLT template of the same name
    /// (EmailTemplates/&lt;name&gt;.xslt beside the assemblies) and sends it through
    /// System.Net.Mail as configured in system.net/mailSettings.
    /// </summary>
    public class EmailBase
    {
        static readonly Logger logger = LogManager.GetCurrentClassLogger();
        static readonly Dictionary<string, XslCompiledTransform> templates = new Dictionary<string, XslCompiledTransform>();
        static string siteUrl = string.Empty;

        /// <summary>
        /// Address of the site, ending in "/": the URLOverride setting, else the application root of
        /// the current web request, kept for calls made outside a request.
        /// </summary>
        public static string UrlAbsoluteUri
        {
            get
            {
                string url = SystemSetting.GetSetting(SystemSetting.SettingKey.URLOverride);
                if (!string.IsNullOrEmpty(url))
                    return url.TrimEnd('/') + "/";
                HttpContext context = HttpContext.Current;
                if (context != null)
                    siteUrl = context.Request.Url.GetLeftPart(UriPartial.Authority) + context.Request.ApplicationPath.TrimEnd('/') + "/";
                return siteUrl;
            }
        }

        protected string BuildXml(string element, string value)
        {
            return "<" + element + ">" + SecurityElement.Escape(value ?? string.Empty) + "</" + element + ">";
        }

        protected string BuildSystemInfo()
        {
            return "<SystemInfo>" + BuildXml("Url", UrlAbsoluteUri) + BuildXml("SentOn", DateTime.Now.ToString("g")) + "</SystemInfo>";
        }

        protected string BuildSAPUserInfo(SAPUserProfile profile)
        {
            return "<SAPUser>" + BuildXml("UserName", profile.UserName) + BuildXml("FirstName", profile.FirstName) +
                BuildXml("LastName", profile.LastName) + BuildXml("FullName", profile.FullName) +
                BuildXml("EmailAddress", profile.EmailAddress) + "</SAPUser>";
        }

        /// <summary>Transforms the message XML with the named template; returns the HTML body.</summary>
        protected string BuildEmail(string template, StringBuilder xml)
        {
            XslCompiledTransform transform;
            lock (templates)
            {
                if (!templates.TryGetValue(template, out transform))
                {
                    string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                        AppDomain.CurrentDomain.RelativeSearchPath ?? string.Empty, "EmailTemplates");
                    transform = new XslCompiledTransform();
                    transform.Load(Path.Combine(folder, template + ".xslt"));
                    templates.Add(template, transform);
                }
            }
            using (XmlReader reader = XmlReader.Create(new StringReader(xml.ToString())))
            using (StringWriter html = new StringWriter())
            {
                transform.Transform(reader, null, html);
                return html.ToString();
            }
        }

        /// <summary>
        /// E-mail addresses of the user's delegates who asked for this kind of mail (with
        /// delegation supported).
        /// </summary>
        protected List<string> GetAdditionalEmailRecipients(int userId, AdditionalEmailActionType actionType)
        {
            List<string> recipients = new List<string>();
            if (!SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.SupportDelegation))
                return recipients;
            User users = new User();
            foreach (UserProfile.tblUserDelegationRow delegation in new UserDelegation().GetByPrimaryUserId(userId))
            {
                if (actionType == AdditionalEmailActionType.Approval ? delegation.RequiresNotifications : delegation.RequiresSummary)
                {
                    string address = users.GetUser(delegation.DelegateUserId).EmailAddress;
                    if (address != string.Empty && !recipients.Contains(address))
                        recipients.Add(address);
                }
            }
            return recipients;
        }

        /// <summary>Sends an HTML mail to one address with copies; nothing is sent while GlobalSendEmail is off.</summary>
        protected void Send(string to, List<string> cc, string subject, string html)
        {
            if (!SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.GlobalSendEmail))
            {
                logger.Info("E-mail not sent (GlobalSendEmail is off): " + subject);
                return;
            }
            SmtpSection config = (SmtpSection)ConfigurationManager.GetSection("system.net/mailSettings/smtp");
            using (MailMessage message = new MailMessage())
            using (SmtpClient client = new SmtpClient())
            {
                message.From = new MailAddress(config.From);
                if (!string.IsNullOrEmpty(to))
                    message.To.Add(to);
                foreach (string address in cc)
                    if (!string.IsNullOrEmpty(address))
                        message.CC.Add(address);
                if (message.To.Count + message.CC.Count == 0)
                {
                    logger.Warn("E-mail not sent (no recipient): " + subject);
                    return;
                }
                message.Subject = subject;
                message.Body = html;
                message.IsBodyHtml = true;
                // Mono's SmtpClient does not take the delivery method from the configuration.
                client.DeliveryMethod = config.DeliveryMethod;
                if (config.DeliveryMethod == SmtpDeliveryMethod.SpecifiedPickupDirectory)
                {
                    client.PickupDirectoryLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,
                        config.SpecifiedPickupDirectory.PickupDirectoryLocation);
                    Directory.CreateDirectory(client.PickupDirectoryLocation);
                }
                client.Send(message);
                if (SystemSetting.GetSetting(SystemSetting.SettingKeyBoolean.LogEachOutgoingEmail))
                    logger.Info("E-mail sent to " + message.To + (message.CC.Count > 0 ? " cc " + message.CC : "") + ": " + subject);
            }
        }
    }
}
