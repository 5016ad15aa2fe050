using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using BLayerCommon;
using ExpressApproval.BLayer;
using Xunit;

namespace ExpressApproval.Tests.BLayer
{
    /// <summary>
    /// Answers the site's own resources/Services.asmx ApplicationName call (ServiceHelper), with
    /// InternalURL pointed at it for the test's length.
    /// </summary>
    sealed class ApplicationNameService : IDisposable
    {
        readonly HttpListener listener = new HttpListener();
        readonly string oldUrl;

        public ApplicationNameService(string applicationName)
        {
            int port = 18000 + new Random().Next(2000);
            string url = "http://127.0.0.1:" + port + "/";
            listener.Prefixes.Add(url);
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    try
                    {
                        HttpListenerContext c = listener.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><ApplicationNameResponse xmlns=\"http://tempuri.org/\"><ApplicationNameResult>" + applicationName + "</ApplicationNameResult></ApplicationNameResponse></soap:Body></soap:Envelope>");
                        c.Response.ContentType = "text/xml; charset=utf-8";
                        c.Response.OutputStream.Write(body, 0, body.Length);
                        c.Response.Close();
                    }
                    catch (Exception) { }
                }
            }) { IsBackground = true }.Start();
            oldUrl = SystemSetting.GetSetting(SystemSetting.SettingKey.InternalURL);
            SystemSetting.UpdateSetting(SystemSetting.SettingKey.InternalURL, url);
        }

        public void Dispose()
        {
            SystemSetting.UpdateSetting(SystemSetting.SettingKey.InternalURL, oldUrl);
            listener.Stop();
        }
    }

    [Collection("Database")]
    public class WorkflowTypeMapTests
    {
        [Fact]
        public void InsertUpdateAndDeleteAMapping()
        {
            new WorkflowTypeMap().Insert(WorkflowTypeEnum.SalesOrder, "BUS2032", "TSD2TEST01", true);
            WorkflowDS.tblWorkflowTypeMapRow row = WorkflowTypeMap.WorkflowMapping.Single(r => r.ExternalType == "TSD2TEST01");
            Assert.Equal("SalesOrder", row.WorkflowType);
            Assert.Equal("", row.ExcludeList);
            Assert.True(row.UseWorkflowDecisions);
            try
            {
                WorkflowDS.tblWorkflowTypeMapRow byId = WorkflowTypeMap.GetById(row.WorkflowMapId);
                byId.BusinessObject = "BUS2091";
                byId.RejectCommentsReq = false;
                new WorkflowTypeMap().Update(byId);
                row = WorkflowTypeMap.GetById(row.WorkflowMapId);
                Assert.Equal("BUS2091", row.BusinessObject);
                Assert.False(row.RejectCommentsReq);
            }
            finally
            {
                new WorkflowTypeMap().DeleteByWorkflowMapId(row.WorkflowMapId);
            }
            Assert.DoesNotContain(WorkflowTypeMap.WorkflowMapping, r => r.ExternalType == "TSD2TEST01");
        }

        [Fact]
        public void MappedTaskGivesItsRowAndTypeDescription()
        {
            using (new ApplicationNameService("ExpressApproval"))
            {
                WorkflowDS.tblWorkflowTypeMapRow row = WorkflowTypeMap.GetTypeByExternalType("TS20000166", out bool found, out string desc);
                Assert.True(found);
                Assert.Equal("BUS2012", row.BusinessObject);
                Assert.Equal("Purchase Order", desc);
            }
        }

        [Fact]
        public void UnmappedTaskIsOther()
        {
            Assert.Null(WorkflowTypeMap.GetTypeByExternalType("TS90000081", out bool found, out string desc));
            Assert.False(found);
            Assert.Equal("Other", desc);
        }

        [Fact]
        public void SupportedTypesAreThoseOfTheApplication()
        {
            using (new ApplicationNameService("ExpressApproval"))
            {
                string[] names = WorkflowTypeMap.GetSupportedTypeList().Select(r => r.WorkflowTypeName).OrderBy(n => n).ToArray();
                Assert.Equal(new[] { "Other", "PurchaseOrder", "PurchaseRequisition", "SalesOrder", "ServiceEntry" }, names);
            }
        }
    }
}
