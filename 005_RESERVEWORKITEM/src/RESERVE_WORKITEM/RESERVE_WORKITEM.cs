/*
 * Wraps the remote function SAP_WAPI_RESERVE_WORKITEM. A caller creates RESERVE_WORKITEM and calls
 * Sap_Wapi_Reserve_Workitem with the required work item number and an optional agent, commit flag
 * and language. The method sends these and the two message tables through SAPInvoke. It then
 * copies the new status structure, the return code and both tables back out of the result array by
 * index. The row and structure types come from the other files of this namespace.
 */
namespace RESERVE_WORKITEM {
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    using SAP.Connector;
    
    
    #pragma warning disable 1591

    [System.SerializableAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class RESERVE_WORKITEM : SAPClient {
        
        public RESERVE_WORKITEM() {
        }
        
        /// <summary>
        /// Both constructors that take an argument hand it to SAPClient untouched.
        /// </summary>
        public RESERVE_WORKITEM(string connectionString) : 
                base(connectionString) {
        }
        
        public RESERVE_WORKITEM(IContainer container) : 
                base(container) {
        }
        
        /// <summary>
        /// WORKITEM_ID is the only non-optional parameter, a 12-digit numeric field carried as a
        /// string. ACTUAL_AGENT is 12 characters, and DO_COMMIT and LANGUAGE are one character
        /// each. NEW_STATUS and RETURN_CODE are OUT only, so callers receive them but send nothing
        /// for them. The method is virtual, so a subclass can replace the remote call.
        /// </summary>
        [RfcMethodAttribute(AbapName="SAP_WAPI_RESERVE_WORKITEM")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SAP_WAPI_RESERVE_WORKITEM", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="SAP_WAPI_RESERVE_WORKITEM", ResponseElementName="SAP_WAPI_RESERVE_WORKITEM.Response")]
        public virtual void Sap_Wapi_Reserve_Workitem([RfcParameterAttribute(AbapName="ACTUAL_AGENT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Optional=true, Direction=RFCINOUT.IN)] [System.Xml.Serialization.XmlElementAttribute("ACTUAL_AGENT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Actual_Agent, [RfcParameterAttribute(AbapName="DO_COMMIT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] [System.Xml.Serialization.XmlElementAttribute("DO_COMMIT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Do_Commit, [RfcParameterAttribute(AbapName="LANGUAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] [System.Xml.Serialization.XmlElementAttribute("LANGUAGE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Language, [RfcParameterAttribute(AbapName="WORKITEM_ID", RfcType=RFCTYPE.RFCTYPE_NUM, Length=12, Length2=24, Optional=false, Direction=RFCINOUT.IN)] [System.Xml.Serialization.XmlElementAttribute("WORKITEM_ID", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Workitem_Id, [RfcParameterAttribute(AbapName="NEW_STATUS", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] [System.Xml.Serialization.XmlElementAttribute("NEW_STATUS", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out SWR_WISTAT New_Status, [RfcParameterAttribute(AbapName="RETURN_CODE", RfcType=RFCTYPE.RFCTYPE_INT, Length=4, Length2=4, Optional=true, Direction=RFCINOUT.OUT)] [System.Xml.Serialization.XmlElementAttribute("RETURN_CODE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int Return_Code, [RfcParameterAttribute(AbapName="MESSAGE_LINES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.BOTH)] [System.Xml.Serialization.XmlArrayAttribute("MESSAGE_LINES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MESSAGTable Message_Lines, [RfcParameterAttribute(AbapName="MESSAGE_STRUCT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.BOTH)] [System.Xml.Serialization.XmlArrayAttribute("MESSAGE_STRUCT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MSTRUCTable Message_Struct) {
            // The array holds the four IN scalars and then the two BOTH tables, in declaration
            // order; the name passed is this method's own, not the AbapName.
            object[] results = this.SAPInvoke("Sap_Wapi_Reserve_Workitem", new object [] {
                        Actual_Agent,
                        Do_Commit,
                        Language,
                        Workitem_Id,
                        Message_Lines,
                        Message_Struct});
            // Slots 0 and 1 hold the OUT values and slots 2 and 3 the returned tables, so
            // inserting a parameter anywhere shifts these indices. A null in slot 1 makes the int
            // unboxing throw NullReferenceException.
            New_Status = ((SWR_WISTAT)(results[0]));
            Return_Code = ((int)(results[1]));
            // Each ref table variable is replaced by the returned object, not filled in place
            // here.
            Message_Lines = ((SWR_MESSAGTable)(results[2]));
            Message_Struct = ((SWR_MSTRUCTable)(results[3]));
        }
    }

    #pragma warning restore 1591
}
