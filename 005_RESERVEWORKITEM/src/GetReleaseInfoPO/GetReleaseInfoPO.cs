// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace GetReleaseInfoPO
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function BAPI_PO_GETRELINFO. The exporting structures are declared ref, as the callers pass them.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class GetReleaseInfoPO : SAPClient
    {
        /// <summary>
        /// Leaves all connection setup to the SAPClient base class.
        /// </summary>
        public GetReleaseInfoPO() { }

        /// <summary>
        /// Passes the connection string unchanged to the SAPClient base.
        /// </summary>
        public GetReleaseInfoPO(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Container-hosted form; the container goes straight to the base.
        /// </summary>
        public GetReleaseInfoPO(IContainer container) : base(container) { }

        /// <summary>
        /// PURCHASEORDER is the only required input. Unlike the requisition proxy, the first three
        /// outputs here are single structures with direction OUT, and only RELEASE_FINAL and RETURN
        /// are INOUT tables. Only the four IN or INOUT values go into the argument array, so
        /// whatever a caller puts in the three structure variables is not sent. After the call, all
        /// five ref variables are overwritten from the results array.
        /// </summary>
        [RfcMethodAttribute(AbapName="BAPI_PO_GETRELINFO")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BAPI_PO_GETRELINFO", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="BAPI_PO_GETRELINFO", ResponseElementName="BAPI_PO_GETRELINFO.Response")]
        public virtual void Bapi_Po_Getrelinfo(
            [RfcParameterAttribute(AbapName="PO_REL_CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Optional=true, Direction=RFCINOUT.IN)] string Po_Rel_Code,
            [RfcParameterAttribute(AbapName="PURCHASEORDER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Optional=false, Direction=RFCINOUT.IN)] string Purchaseorder,
            [RfcParameterAttribute(AbapName="GENERAL_RELEASE_INFO", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] ref BAPIRLGNPO General_Release_Info,
            [RfcParameterAttribute(AbapName="RELEASE_ALREADY_POSTED", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] ref BAPIRLCOPO Release_Already_Posted,
            [RfcParameterAttribute(AbapName="RELEASE_PREREQUISITES", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] ref BAPIRLCOPO Release_Prerequisites,
            [RfcParameterAttribute(AbapName="RELEASE_FINAL", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRLCOPOTable Release_Final,
            [RfcParameterAttribute(AbapName="RETURN", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRETURNTable Return)
        {
            // The argument array follows the parameter list with the OUT structures skipped: the
            // two scalars, then Release_Final, then Return.
            object[] results = this.SAPInvoke("Bapi_Po_Getrelinfo", new object[] {
                        Po_Rel_Code,
                        Purchaseorder,
                        Release_Final,
                        Return});
            // The three structures come first at indices 0 to 2, then Release_Final at 3 and
            // Return at 4, in parameter order. A slot of another type makes the cast throw
            // InvalidCastException, and a null slot leaves the variable null.
            General_Release_Info = ((BAPIRLGNPO)(results[0]));
            Release_Already_Posted = ((BAPIRLCOPO)(results[1]));
            Release_Prerequisites = ((BAPIRLCOPO)(results[2]));
            Release_Final = ((BAPIRLCOPOTable)(results[3]));
            // Return replaces whatever table the caller passed in.
            Return = ((BAPIRETURNTable)(results[4]));
        }
    }

    /// <summary>
    /// Structure for GENERAL_RELEASE_INFO: 10 + 2 + 2 + 1 = 15 characters, with Length2 and every
    /// Offset2 exactly double.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRLGNPO", Length=15, Length2=30)]
    public class BAPIRLGNPO : SAPStructure
    {
        /// <summary>
        /// Characters 0 to 9; no item field follows here, so REL_GROUP begins at 10.
        /// </summary>
        [RfcFieldAttribute(AbapName="PO_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Po_Number { get; set; }

        [RfcFieldAttribute(AbapName="REL_GROUP", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=10, Offset2=20)]
        public string Rel_Group { get; set; }

        [RfcFieldAttribute(AbapName="REL_STRAT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=12, Offset2=24)]
        public string Rel_Strat { get; set; }

        /// <summary>
        /// One character that ends the structure at 14 + 1 = 15.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_IND", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=14, Offset2=28)]
        public string Rel_Ind { get; set; }
    }

    /// <summary>
    /// Used as the single structure for two outputs and also as the row of RELEASE_FINAL. It holds
    /// a 10-character key and eight 2-character slots: 10 + 8 × 2 = 26.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRLCOPO", Length=26, Length2=52)]
    public class BAPIRLCOPO : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Po_Number { get; set; }

        /// <summary>
        /// The slots start at 10 and step by 2, so REL_CODEn sits at 10 + 2 × (n − 1); REL_CODE8 is
        /// at 24 and ends at 26.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_CODE1", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=10, Offset2=20)]
        public string Rel_Code1 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE2", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=12, Offset2=24)]
        public string Rel_Code2 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE3", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=14, Offset2=28)]
        public string Rel_Code3 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE4", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=16, Offset2=32)]
        public string Rel_Code4 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE5", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=18, Offset2=36)]
        public string Rel_Code5 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE6", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=20, Offset2=40)]
        public string Rel_Code6 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE7", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=22, Offset2=44)]
        public string Rel_Code7 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE8", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=24, Offset2=48)]
        public string Rel_Code8 { get; set; }
    }

    /// <summary>
    /// Declared in this namespace separately from the requisition proxy's BAPIRETURN, with the same
    /// 252-character layout.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRETURN", Length=252, Length2=504)]
    public class BAPIRETURN : SAPStructure
    {
        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Type { get; set; }

        [RfcFieldAttribute(AbapName="CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=5, Length2=10, Offset=1, Offset2=2)]
        public string Code { get; set; }

        [RfcFieldAttribute(AbapName="MESSAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=220, Length2=440, Offset=6, Offset2=12)]
        public string Message { get; set; }

        [RfcFieldAttribute(AbapName="LOG_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=226, Offset2=452)]
        public string Log_No { get; set; }

        /// <summary>
        /// Ends the row at 246 + 6 = 252; in the doubled layout, 492 + 12 = 504.
        /// </summary>
        [RfcFieldAttribute(AbapName="LOG_MSG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=6, Length2=12, Offset=246, Offset2=492)]
        public string Log_Msg_No { get; set; }
    }

    /// <summary>
    /// Typed table for RELEASE_FINAL; its members forward to the base List with casts to
    /// BAPIRLCOPO.
    /// </summary>
    [Serializable]
    public class BAPIRLCOPOTable : SAPTable
    {
        /// <summary>
        /// Tells the SAPTable base the row class and how to create a blank row of it.
        /// </summary>
        public override Type GetElementType() { return typeof(BAPIRLCOPO); }
        public override object CreateNewRow() { return new BAPIRLCOPO(); }
        /// <summary>
        /// Reading back a row of another type stored through the untyped List throws
        /// InvalidCastException.
        /// </summary>
        public BAPIRLCOPO this[int index] { get { return (BAPIRLCOPO)List[index]; } set { List[index] = value; } }
        public int Add(BAPIRLCOPO value) { return List.Add(value); }
        public void Insert(int index, BAPIRLCOPO value) { List.Insert(index, value); }
        public int IndexOf(BAPIRLCOPO value) { return List.IndexOf(value); }
        public bool Contains(BAPIRLCOPO value) { return List.Contains(value); }
        public void Remove(BAPIRLCOPO value) { List.Remove(value); }
        public void CopyTo(BAPIRLCOPO[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed table for RETURN, built in the same shape as BAPIRLCOPOTable.
    /// </summary>
    [Serializable]
    public class BAPIRETURNTable : SAPTable
    {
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
