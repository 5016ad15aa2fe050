/*
 * Calls operations of an ASMX web service over HTTP with hand-built SOAP 1.1 envelopes. Each
 * public method builds the body for one operation and passes the operation name to
 * CallSoapService. CallSoapService posts the body to "resources/Services.asmx" under the
 * InternalURL setting, or under EmailBase.UrlAbsoluteUri when that setting is empty. It loads the
 * XML reply into a DataSet. The caller then reads the first row of the table named
 * "<operation>Response" and parses the column named "<operation>Result".
 */
using NLog;
using System.Data;
using System.IO;
using System.Net;

namespace BLayerCommon
{
    #region ServiceHelper
    public class ServiceHelper
    {
        /// <summary>
        /// Discards the cacheAlreadyRunning flag that the service sends back and returns only the
        /// operation's result.
        /// </summary>
        public bool PeriodicRefresh()
        {
            bool cacheAlreadyRunning = false;
            return PeriodicRefresh(ref cacheAlreadyRunning);	
        }
        
        /// <summary>
        /// The flag is written before the result is parsed, so it is already updated if parsing the
        /// result then throws.
        /// </summary>
        public bool PeriodicRefresh(ref bool cacheAlreadyRunning)
        {
            string soapMessage = @"<?xml version=""1.0"" encoding=""utf-8""?>
                    <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" 
                       xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" 
                       xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                      <soap:Body>
                        <PeriodicRefresh xmlns=""http://tempuri.org/"">                         
                        </PeriodicRefresh>
                      </soap:Body>
                    </soap:Envelope>";

            // ReadXml infers tables from element names, so the response element becomes a table of
            // that name with the returned values as columns.
            DataSet functionReturnResults = CallSoapService("PeriodicRefresh", soapMessage);
            DataTable resultTable = functionReturnResults.Tables["PeriodicRefreshResponse"];
            // bool.Parse accepts "True" or "False" in any case. Any other text throws
            // FormatException, and a missing row or column throws from the indexer.
            cacheAlreadyRunning = bool.Parse(resultTable.Rows[0]["cacheAlreadyRunning"].ToString());
            return bool.Parse(resultTable.Rows[0]["PeriodicRefreshResult"].ToString());
        }

        public bool RefreshUserFilters(int userId)
        {
            // userId is spliced into the XML as text. An int formats to digits and an optional
            // sign, so it needs no escaping.
            string soapMessage = @"<?xml version=""1.0"" encoding=""utf-8""?>
                    <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" 
                       xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" 
                       xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                      <soap:Body>
                        <RefreshUserFilters xmlns=""http://tempuri.org/"">                         
                            <userId>" + userId.ToString() + @"</userId>
                        </RefreshUserFilters>
                      </soap:Body>
                    </soap:Envelope>";

            DataSet functionReturnResults = CallSoapService("RefreshUserFilters", soapMessage);
            DataTable resultTable = functionReturnResults.Tables["RefreshUserFiltersResponse"];
            
            return bool.Parse(resultTable.Rows[0]["RefreshUserFiltersResult"].ToString());
        }

        /// <summary>
        /// Static, unlike the other two calls, so it can be used without an instance. It returns
        /// the result column as plain text.
        /// </summary>
        public static string ApplicationName()
        {
            string soapMessage = @"<?xml version=""1.0"" encoding=""utf-8""?>
                    <soap:Envelope xmlns:xsi=""http://www.w3.org/2001/XMLSchema-instance"" 
                       xmlns:xsd=""http://www.w3.org/2001/XMLSchema"" 
                       xmlns:soap=""http://schemas.xmlsoap.org/soap/envelope/"">
                      <soap:Body>
                        <ApplicationName xmlns=""http://tempuri.org/"">                                                    
                        </ApplicationName>
                      </soap:Body>
                    </soap:Envelope>";

            DataSet functionReturnResults = CallSoapService("ApplicationName", soapMessage);
            DataTable resultTable = functionReturnResults.Tables["ApplicationNameResponse"];

            return resultTable.Rows[0]["ApplicationNameResult"].ToString();
        }


        static readonly Logger logger = NLog.LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Sends one SOAP request and returns the parsed reply. HTTP errors are logged with the
        /// server's error body and then rethrown.
        /// </summary>
        private static DataSet CallSoapService(string methodName, string soapMessage)
        {          
            try
            {
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Begin_to_call_service___ + methodName);
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_SOAP_Message___ + soapMessage);

                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Start_building_Request);
                string baseUrl;
                // GetSetting throws if InternalURL is not in the settings table at all. Only a
                // null or empty value falls back to the e-mail base URL.
                if (string.IsNullOrEmpty(SystemSetting.GetSetting(SystemSetting.SettingKey.InternalURL)))
                {
                    baseUrl = EmailBase.UrlAbsoluteUri;
                }
                else
                {
                    baseUrl = SystemSetting.GetSetting(SystemSetting.SettingKey.InternalURL);
                }

                logger.Debug("URL for SOAP Request =  " + baseUrl);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(baseUrl + "resources/Services.asmx");
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Request_URL___ + request.Address.AbsoluteUri);
                request.Headers.Add("SOAPAction", "\"http://tempuri.org/" + methodName + "\"");
                request.ContentType = "text/xml;charset=\"utf-8\"";
                request.Accept = "text/xml";
                request.Method = "POST";
		
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Start_building_Request);
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Start___Write_stream);

                // StreamWriter defaults to UTF-8, matching the declared charset. Disposing it
                // flushes and closes the request stream, which must happen before GetResponse.
                using (Stream stm = request.GetRequestStream())
                {
                    using (StreamWriter stmw = new StreamWriter(stm))
                    {
                        stmw.Write(soapMessage);
                    }
                }
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Finish___Write_stream);
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Start___Get_Response);

                // A non-success HTTP status, such as a SOAP fault returned with status 500,
                // surfaces here as a WebException.
                WebResponse response = request.GetResponse();
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_End___Get_Response);
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Start___Read_Stream);

                Stream responseStream = response.GetResponseStream();
                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_End___Read_Stream);

                DataSet dataSet = new DataSet();
                // The XML is parsed straight from the response stream.
                dataSet.ReadXml(responseStream	);
                // Closing the response also releases its stream. This is done only after ReadXml
                // has consumed it.
                response.Close();

                logger.Debug(Resources.BLayerCommon.ServiceHelper_CallSoapService_Result_XML___ + dataSet.GetXml());

                return dataSet;
            }
            catch (WebException e)
            {
                // Response is null when no HTTP reply arrived at all, for example on a timeout or
                // a failed connection.
                WebResponse errorResponse = e.Response;
                logger.LogException(LogLevel.Fatal, "Status Code = "+ e.Status.ToString(), e);

                if (errorResponse != null)
                {
                    // Reads the error body, for example the SOAP fault XML, so the server's own
                    // message reaches the log.
                    using (Stream responseStream = errorResponse.GetResponseStream())
                    {
                        StreamReader reader = new StreamReader(responseStream);
                        string text = reader.ReadToEnd();
                        logger.LogException(LogLevel.Fatal, text, e);
                    }
                }
                else
                {
                    logger.LogException(LogLevel.Fatal, "No Response from server. " + "Status Code = " + e.Status.ToString(), e);
                }
                // Rethrows with the original stack. Non-web exceptions, such as malformed reply
                // XML, are not caught here.
                throw;
            }
        }
    }
    #endregion

}
