// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace ReleasePR
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function BAPI_REQUISITION_RELEASE_GEN.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ReleasePR : SAPClient
    {
        /// <summary>
        /// All three constructors forward to SAPClient: without connection details, with a
        /// connection string passed on unchecked, or with a container.
        /// </summary>
        public ReleasePR() { }

        public ReleasePR(string connectionString) : base(connectionString) { }

        public ReleasePR(IContainer container) : base(container) { }

        /// <summary>
        /// Maps the method to BAPI_REQUISITION_RELEASE_GEN. Unlike ReleaseLine it has no ITEM or
        /// USE_EXCEPTIONS argument; NUMBER (10, two-byte 20) and REL_CODE (2, two-byte 4) are the
        /// required inputs.
        /// </summary>
        [RfcMethodAttribute(AbapName="BAPI_REQUISITION_RELEASE_GEN")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BAPI_REQUISITION_RELEASE_GEN", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="BAPI_REQUISITION_RELEASE_GEN", ResponseElementName="BAPI_REQUISITION_RELEASE_GEN.Response")]
        public virtual void Bapi_Requisition_Release_Gen(
            [RfcParameterAttribute(AbapName="NO_COMMIT_WORK", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string No_Commit_Work,
            [RfcParameterAttribute(AbapName="NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Optional=false, Direction=RFCINOUT.IN)] string Number,
            [RfcParameterAttribute(AbapName="REL_CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Optional=false, Direction=RFCINOUT.IN)] string Rel_Code,
            [RfcParameterAttribute(AbapName="REL_INDICATOR_NEW", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.OUT)] out string Rel_Indicator_New,
            [RfcParameterAttribute(AbapName="REL_STATUS_NEW", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=8, Length2=16, Optional=true, Direction=RFCINOUT.OUT)] out string Rel_Status_New,
            [RfcParameterAttribute(AbapName="RETURN", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRETURNTable Return)
        {
            // Sends NO_COMMIT_WORK, NUMBER, REL_CODE and the RETURN table in declaration order;
            // the OUT strings are not part of the request. The string passed matches this C#
            // method's name rather than the ABAP name.
            object[] results = this.SAPInvoke("Bapi_Requisition_Release_Gen", new object[] {
                        No_Commit_Work,
                        Number,
                        Rel_Code,
                        Return});
            // REL_INDICATOR_NEW comes from slot 0, REL_STATUS_NEW from slot 1 and RETURN from slot
            // 2. Both out parameters are assigned on every normal return, as C# requires.
            Rel_Indicator_New = ((string)(results[0]));
            Rel_Status_New = ((string)(results[1]));
            // The caller's table reference is swapped for the returned one.
            Return = ((BAPIRETURNTable)(results[2]));
        }
    }

    /// <summary>
    /// A RETURN row in this namespace, with the same layout as the other BAPIRETURN classes but a
    /// distinct type.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRETURN", Length=252, Length2=504)]
    public class BAPIRETURN : SAPStructure
    {
        /// <summary>
        /// TYPE is one character at offset 0. CODE follows at 1 because TYPE takes one, and MESSAGE
        /// starts at 6 after CODE's five.
        /// </summary>
        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Type { get; set; }

        [RfcFieldAttribute(AbapName="CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=5, Length2=10, Offset=1, Offset2=2)]
        public string Code { get; set; }

        [RfcFieldAttribute(AbapName="MESSAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=220, Length2=440, Offset=6, Offset2=12)]
        public string Message { get; set; }

        [RfcFieldAttribute(AbapName="LOG_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=226, Offset2=452)]
        public string Log_No { get; set; }

        /// <summary>
        /// LOG_MSG_NO is NUM mapped to string, so it holds six digits as text. Its end, 246 + 6 =
        /// 252, fills the structure Length.
        /// </summary>
        [RfcFieldAttribute(AbapName="LOG_MSG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=6, Length2=12, Offset=246, Offset2=492)]
        public string Log_Msg_No { get; set; }
    }

    /// <summary>
    /// Typed BAPIRETURN list over SAPTable. Getters cast stored objects to BAPIRETURN, so a foreign
    /// object throws InvalidCastException on read.
    /// </summary>
    [Serializable]
    public class BAPIRETURNTable : SAPTable
    {
        /// <summary>
        /// These two overrides name the row type to the base; keep them in step with the indexer's
        /// cast.
        /// </summary>
        public override Type GetElementType() { return typeof(BAPIRETURN); }
        public override object CreateNewRow() { return new BAPIRETURN(); }
        public BAPIRETURN this[int index] { get { return (BAPIRETURN)List[index]; } set { List[index] = value; } }
        public int Add(BAPIRETURN value) { return List.Add(value); }
        public void Insert(int index, BAPIRETURN value) { List.Insert(index, value); }
        public int IndexOf(BAPIRETURN value) { return List.IndexOf(value); }
        public bool Contains(BAPIRETURN value) { return List.Contains(value); }
        public void Remove(BAPIRETURN value) { List.Remove(value); }
        public void CopyTo(BAPIRETURN[] array, int index) { List.CopyTo(array, index); }
    }
}
