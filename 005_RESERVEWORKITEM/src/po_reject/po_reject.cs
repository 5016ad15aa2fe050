// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace po_reject
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function Z_10SS_PO_REJECT. Sets the processing status of the order to the reject code. The exporting parameters are declared ref, as the callers pass them.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class po_reject : SAPClient
    {
        /// <summary>
        /// Sets no connection string; the connection has to be supplied some other way before the
        /// function is called.
        /// </summary>
        public po_reject() { }

        /// <summary>
        /// Passes the connection string to the base client, so calls made through this instance log
        /// on with it.
        /// </summary>
        public po_reject(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Registers the proxy with a component container; no connection string is given on this
        /// path.
        /// </summary>
        public po_reject(IContainer container) : base(container) { }

        /// <summary>
        /// AbapName is the function module that is actually called; the C# method name differs in
        /// case and only identifies this method to SAPInvoke. The one import is a CHAR 10 order
        /// number, and both exports come back through the ref arguments.
        /// </summary>
        [RfcMethodAttribute(AbapName="Z_10SS_PO_REJECT")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/Z_10SS_PO_REJECT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="Z_10SS_PO_REJECT", ResponseElementName="Z_10SS_PO_REJECT.Response")]
        public virtual void Z_10ss_Po_Reject(
            [RfcParameterAttribute(AbapName="IV_PURCHASEORDER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Optional=false, Direction=RFCINOUT.IN)] string Iv_Purchaseorder,
            [RfcParameterAttribute(AbapName="ES_RETURN", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] ref BAPIRET2 Es_Return,
            [RfcParameterAttribute(AbapName="ET_LINES", RfcType=RFCTYPE.RFCTYPE_XMLDATA, Optional=true, Direction=RFCINOUT.OUT)] ref TLINE_T Et_Lines)
        {
            // The first argument must equal this method's own name, because SAPInvoke looks the
            // method up by it to read the parameter attributes; the array carries only the import
            // parameters in declared order, so here just the order number.
            object[] results = this.SAPInvoke("Z_10ss_Po_Reject", new object[] {
                        Iv_Purchaseorder});
            // Results arrive in the declared order of the output parameters, ES_RETURN first and
            // ET_LINES second; reordering or adding ref parameters means changing these indexes
            // and casts to match.
            Es_Return = ((BAPIRET2)(results[0]));
            Et_Lines = ((TLINE_T)(results[1]));
        }
    }

    /// <summary>
    /// The offsets add up to the structure length: TYPE is 1 character at 0, ID 20 at 1, NUMBER 3
    /// at 21 and MESSAGE 220 at 24, ending at 244. Length2 and Offset2 are the same figures doubled
    /// (488 in all), at two bytes per character.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRET2", Length=244, Length2=488)]
    public class BAPIRET2 : SAPStructure
    {
        /// <summary>
        /// One-character message type, such as S or E.
        /// </summary>
        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Type { get; set; }

        [RfcFieldAttribute(AbapName="ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=1, Offset2=2)]
        public string Id { get; set; }

        /// <summary>
        /// NUM field of three digits, so message numbers carry leading zeros, as in 001.
        /// </summary>
        [RfcFieldAttribute(AbapName="NUMBER", RfcType=RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6, Offset=21, Offset2=42)]
        public string Number { get; set; }

        [RfcFieldAttribute(AbapName="MESSAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=220, Length2=440, Offset=24, Offset2=48)]
        public string Message { get; set; }
    }

    /// <summary>
    /// TDFORMAT (2 characters at offset 0) and TDLINE (132 at offset 2) give the length of 134,
    /// doubled to 268 for Length2.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="TLINE", Length=134, Length2=268)]
    public class TLINE : SAPStructure
    {
        [RfcFieldAttribute(AbapName="TDFORMAT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=0, Offset2=0)]
        public string Tdformat { get; set; }

        [RfcFieldAttribute(AbapName="TDLINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=132, Length2=264, Offset=2, Offset2=4)]
        public string Tdline { get; set; }
    }

    /// <summary>
    /// Typed table of TLINE rows kept in CollectionBase's List; the typed members below only
    /// forward to it.
    /// </summary>
    [Serializable]
    public class TLINE_T : SAPTable
    {
        /// <summary>
        /// GetElementType and CreateNewRow tell the connector which row type to read and create
        /// when it fills this table from a result.
        /// </summary>
        public override Type GetElementType() { return typeof(TLINE); }
        public override object CreateNewRow() { return new TLINE(); }
        public TLINE this[int index] { get { return (TLINE)List[index]; } set { List[index] = value; } }
        public int Add(TLINE value) { return List.Add(value); }
        public void Insert(int index, TLINE value) { List.Insert(index, value); }
        public int IndexOf(TLINE value) { return List.IndexOf(value); }
        public bool Contains(TLINE value) { return List.Contains(value); }
        public void Remove(TLINE value) { List.Remove(value); }
        public void CopyTo(TLINE[] array, int index) { List.CopyTo(array, index); }
    }
}
