/*
 * Calls the remote function SAP_WAPI_RESUBMIT_WORKITEM through the SAP .NET connector, and its
 * SOAP attributes also describe the call as a web service operation. The class derives from
 * SAPClient and adds no state of its own. The one method packs its inputs into an object array for
 * SAPInvoke, then unpacks the returned array into its out and ref parameters. The message tables
 * it passes use row classes such as SWR_MESSAGTable.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using SAP.Connector;
using System.Web.Services;
using System.Web.Services.Protocols;

namespace RESUBMIT_WORKITEM {
	[Serializable()]
	[WebServiceBinding(Namespace="urn:sap-com:document:sap:rfc:functions", Name="")]
	public class RESUBMIT_WORKITEM : SAPClient {

		/// <summary>
		/// Each constructor only forwards its argument to the matching SAPClient constructor.
		/// </summary>
		public RESUBMIT_WORKITEM() {
		}

		public RESUBMIT_WORKITEM(string connectionString) : 
				base(connectionString) {
		}

		public RESUBMIT_WORKITEM(IContainer container) : 
				base(container) {
		}

		/// <summary>
		/// RESUBMISSION_DATE (8 characters), RESUBMISSION_TIME (6 characters) and the 12-digit
		/// WORKITEM_ID are the only inputs not marked Optional. For each character-like parameter
		/// Length2 is twice Length, which is the two-byte-per-character size. The 4-byte
		/// RETURN_CODE stays at 4.
		/// </summary>
		[SoapDocumentMethod("http://tempuri.org/SAP_WAPI_RESUBMIT_WORKITEM", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="SAP_WAPI_RESUBMIT_WORKITEM", ResponseElementName="SAP_WAPI_RESUBMIT_WORKITEM.Response")]
		[RfcMethod(AbapName="SAP_WAPI_RESUBMIT_WORKITEM")]
		public virtual void Sap_Wapi_Resubmit_Workitem([RfcParameter(AbapName="DO_COMMIT", RfcType=RFCTYPE.RFCTYPE_CHAR, Direction=RFCINOUT.IN, Optional=true, Length=1, Length2=2)] [XmlElement("DO_COMMIT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Do_Commit, [RfcParameter(AbapName="LANGUAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Direction=RFCINOUT.IN, Optional=true, Length=1, Length2=2)] [XmlElement("LANGUAGE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Language, [RfcParameter(AbapName="RESUBMISSION_DATE", RfcType=RFCTYPE.RFCTYPE_DATE, Direction=RFCINOUT.IN, Optional=false, Length=8, Length2=16)] [XmlElement("RESUBMISSION_DATE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Resubmission_Date, [RfcParameter(AbapName="RESUBMISSION_TIME", RfcType=RFCTYPE.RFCTYPE_TIME, Direction=RFCINOUT.IN, Optional=false, Length=6, Length2=12)] [XmlElement("RESUBMISSION_TIME", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Resubmission_Time, [RfcParameter(AbapName="RESUBMISSION_ZONLO", RfcType=RFCTYPE.RFCTYPE_CHAR, Direction=RFCINOUT.IN, Optional=true, Length=6, Length2=12)] [XmlElement("RESUBMISSION_ZONLO", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Resubmission_Zonlo, [RfcParameter(AbapName="USER", RfcType=RFCTYPE.RFCTYPE_CHAR, Direction=RFCINOUT.IN, Optional=true, Length=12, Length2=24)] [XmlElement("USER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string User, [RfcParameter(AbapName="WORKITEM_ID", RfcType=RFCTYPE.RFCTYPE_NUM, Direction=RFCINOUT.IN, Optional=false, Length=12, Length2=24)] [XmlElement("WORKITEM_ID", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Workitem_Id, [RfcParameter(AbapName="NEW_STATUS", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Direction=RFCINOUT.OUT, Optional=true)] [XmlElement("NEW_STATUS", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out SWR_WISTAT New_Status, [RfcParameter(AbapName="RETURN_CODE", RfcType=RFCTYPE.RFCTYPE_INT, Direction=RFCINOUT.OUT, Optional=true, Length=4, Length2=4)] [XmlElement("RETURN_CODE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int Return_Code, [RfcParameter(AbapName="MESSAGE_LINES", RfcType=RFCTYPE.RFCTYPE_ITAB, Direction=RFCINOUT.INOUT, Optional=true)] [XmlArray("MESSAGE_LINES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MESSAGTable Message_Lines, [RfcParameter(AbapName="MESSAGE_STRUCT", RfcType=RFCTYPE.RFCTYPE_ITAB, Direction=RFCINOUT.INOUT, Optional=true)] [XmlArray("MESSAGE_STRUCT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MSTRUCTable Message_Struct) {
			// The string matches this method's own name. The array holds the seven IN values and
			// then the two INOUT tables, in declaration order. The two out parameters are left out
			// because they carry nothing in.
			object[] results = this.SAPInvoke("Sap_Wapi_Resubmit_Workitem", new object[] {
						Do_Commit,
						Language,
						Resubmission_Date,
						Resubmission_Time,
						Resubmission_Zonlo,
						User,
						Workitem_Id,
						Message_Lines,
						Message_Struct});
			// results holds only outgoing values, in declaration order: NEW_STATUS at 0,
			// RETURN_CODE at 1, then the two tables at 2 and 3. The tables then replace what the
			// caller passed in the ref variables.
			New_Status = ((SWR_WISTAT) (results[0]));
			// Unboxing to int needs a boxed int here. A null entry throws NullReferenceException,
			// and any other type throws InvalidCastException.
			Return_Code = ((int) (results[1]));
			Message_Lines = ((SWR_MESSAGTable) (results[2]));
			Message_Struct = ((SWR_MSTRUCTable) (results[3]));
		}
	}
}
