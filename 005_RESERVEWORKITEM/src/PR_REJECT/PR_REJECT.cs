// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace PR_REJECT
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function Z_10SS_PREQ_ITEM_REJECT. Sets the processing status of the given requisition items to the reject code.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class PR_REJECT : SAPClient
    {
        /// <summary>
        /// Leaves all connection setup to the SAPClient base class.
        /// </summary>
        public PR_REJECT() { }

        /// <summary>
        /// Passes the connection string unchanged to the SAPClient base.
        /// </summary>
        public PR_REJECT(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Container-hosted form; the container goes straight to the base.
        /// </summary>
        public PR_REJECT(IContainer container) : base(container) { }

        /// <summary>
        /// All three inputs are required: a 2-character reject code, a 10-character requisition
        /// number and the item table. IV_REQ_ITEMS and ET_RETURN are declared with the XML data
        /// type, though their .NET types derive from SAPTable. ET_RETURN is INOUT, so whatever
        /// table the caller holds is sent and then replaced.
        /// </summary>
        [RfcMethodAttribute(AbapName="Z_10SS_PREQ_ITEM_REJECT")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Z_10SS_PREQ_ITEM_REJECT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="Z_10SS_PREQ_ITEM_REJECT", ResponseElementName="Z_10SS_PREQ_ITEM_REJECT.Response")]
        public virtual void Z_10ss_Preq_Item_Reject(
            [RfcParameterAttribute(AbapName="IV_REJECT_CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Optional=false, Direction=RFCINOUT.IN)] string Iv_Reject_Code,
            [RfcParameterAttribute(AbapName="IV_REQUISITION", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Optional=false, Direction=RFCINOUT.IN)] string Iv_Requisition,
            [RfcParameterAttribute(AbapName="IV_REQ_ITEMS", RfcType=RFCTYPE.RFCTYPE_XMLDATA, Optional=false, Direction=RFCINOUT.IN)] Z10SS_TAB_PUR_REQ_REJECT Iv_Req_Items,
            [RfcParameterAttribute(AbapName="ET_RETURN", RfcType=RFCTYPE.RFCTYPE_XMLDATA, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRET2_T Et_Return)
        {
            // The four values follow the parameter order, inputs first and ET_RETURN last.
            object[] results = this.SAPInvoke("Z_10ss_Preq_Item_Reject", new object[] {
                        Iv_Reject_Code,
                        Iv_Requisition,
                        Iv_Req_Items,
                        Et_Return});
            // ET_RETURN is the only value read back, so it sits at index 0.
            Et_Return = ((BAPIRET2_T)(results[0]));
        }
    }

    /// <summary>
    /// One row per item to reject. It has a single 5-character numeric field, so Length is 5 and
    /// Length2 is 10.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="Z10SS_STR_PUR_REQ_REJECT", Length=5, Length2=10)]
    public class Z10SS_STR_PUR_REQ_REJECT : SAPStructure
    {
        /// <summary>
        /// Numeric text of up to 5 digits held as a string; as the only field, it starts at offset
        /// 0.
        /// </summary>
        [RfcFieldAttribute(AbapName="PREQ_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=0, Offset2=0)]
        public string Preq_Item { get; set; }
    }

    /// <summary>
    /// Message row: 1 + 20 + 3 + 220 = 244 characters, with offsets 0, 1, 21 and 24.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRET2", Length=244, Length2=488)]
    public class BAPIRET2 : SAPStructure
    {
        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Type { get; set; }

        [RfcFieldAttribute(AbapName="ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=1, Offset2=2)]
        public string Id { get; set; }

        /// <summary>
        /// Three-digit numeric text at 21 = 1 + 20, held as a string.
        /// </summary>
        [RfcFieldAttribute(AbapName="NUMBER", RfcType=RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6, Offset=21, Offset2=42)]
        public string Number { get; set; }

        /// <summary>
        /// Up to 220 characters from offset 24, ending the row at 244.
        /// </summary>
        [RfcFieldAttribute(AbapName="MESSAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=220, Length2=440, Offset=24, Offset2=48)]
        public string Message { get; set; }
    }

    /// <summary>
    /// Typed item table passed as IV_REQ_ITEMS; each member forwards to the base List with casts to
    /// Z10SS_STR_PUR_REQ_REJECT.
    /// </summary>
    [Serializable]
    public class Z10SS_TAB_PUR_REQ_REJECT : SAPTable
    {
        public override Type GetElementType() { return typeof(Z10SS_STR_PUR_REQ_REJECT); }
        public override object CreateNewRow() { return new Z10SS_STR_PUR_REQ_REJECT(); }
        public Z10SS_STR_PUR_REQ_REJECT this[int index] { get { return (Z10SS_STR_PUR_REQ_REJECT)List[index]; } set { List[index] = value; } }
        /// <summary>
        /// Returns the index of the newly added item row.
        /// </summary>
        public int Add(Z10SS_STR_PUR_REQ_REJECT value) { return List.Add(value); }
        public void Insert(int index, Z10SS_STR_PUR_REQ_REJECT value) { List.Insert(index, value); }
        public int IndexOf(Z10SS_STR_PUR_REQ_REJECT value) { return List.IndexOf(value); }
        public bool Contains(Z10SS_STR_PUR_REQ_REJECT value) { return List.Contains(value); }
        public void Remove(Z10SS_STR_PUR_REQ_REJECT value) { List.Remove(value); }
        public void CopyTo(Z10SS_STR_PUR_REQ_REJECT[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed table of BAPIRET2 messages for ET_RETURN.
    /// </summary>
    [Serializable]
    public class BAPIRET2_T : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIRET2); }
        public override object CreateNewRow() { return new BAPIRET2(); }
        /// <summary>
        /// The getter casts, so an entry of another type stored through List throws
        /// InvalidCastException on read.
        /// </summary>
        public BAPIRET2 this[int index] { get { return (BAPIRET2)List[index]; } set { List[index] = value; } }
        public int Add(BAPIRET2 value) { return List.Add(value); }
        public void Insert(int index, BAPIRET2 value) { List.Insert(index, value); }
        public int IndexOf(BAPIRET2 value) { return List.IndexOf(value); }
        public bool Contains(BAPIRET2 value) { return List.Contains(value); }
        public void Remove(BAPIRET2 value) { List.Remove(value); }
        public void CopyTo(BAPIRET2[] array, int index) { List.CopyTo(array, index); }
    }
}
