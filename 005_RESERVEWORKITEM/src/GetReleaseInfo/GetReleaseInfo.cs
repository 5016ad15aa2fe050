// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace GetReleaseInfo
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function BAPI_REQUISITION_GETRELINFO.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class GetReleaseInfo : SAPClient
    {
        /// <summary>
        /// Leaves all connection setup to the SAPClient base class.
        /// </summary>
        public GetReleaseInfo() { }

        /// <summary>
        /// Hands the connection string unchanged to the SAPClient base; this proxy neither parses
        /// nor stores it.
        /// </summary>
        public GetReleaseInfo(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Lets the proxy sit in a System.ComponentModel container; the container goes straight to
        /// the base.
        /// </summary>
        public GetReleaseInfo(IContainer container) : base(container) { }

        /// <summary>
        /// Calls the function by passing the eight argument values to SAPInvoke under this method's
        /// name. The attributes tie that name and each parameter to its ABAP name, type, length and
        /// direction. Number is the only required input, up to 10 characters; Item and Rel_Code may
        /// be omitted. The five tables are declared INOUT, so they are both sent and received. A
        /// caller may pass null or a table it already holds. After the call, each ref variable
        /// points to whatever object came back in the results array.
        /// </summary>
        [RfcMethodAttribute(AbapName="BAPI_REQUISITION_GETRELINFO")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BAPI_REQUISITION_GETRELINFO", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="BAPI_REQUISITION_GETRELINFO", ResponseElementName="BAPI_REQUISITION_GETRELINFO.Response")]
        public virtual void Bapi_Requisition_Getrelinfo(
            [RfcParameterAttribute(AbapName="ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Optional=true, Direction=RFCINOUT.IN)] string Item,
            [RfcParameterAttribute(AbapName="NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Optional=false, Direction=RFCINOUT.IN)] string Number,
            [RfcParameterAttribute(AbapName="REL_CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Optional=true, Direction=RFCINOUT.IN)] string Rel_Code,
            [RfcParameterAttribute(AbapName="GENERAL_RELEASE_INFO", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRLGNRQTable General_Release_Info,
            [RfcParameterAttribute(AbapName="RELEASE_ALREADY_POSTED", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRLCORQTable Release_Already_Posted,
            [RfcParameterAttribute(AbapName="RELEASE_FINAL", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRLCORQTable Release_Final,
            [RfcParameterAttribute(AbapName="RELEASE_PREREQUISITES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRLCORQTable Release_Prerequisites,
            [RfcParameterAttribute(AbapName="RETURN", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRETURNTable Return)
        {
            // The array mirrors the parameter list one for one: the three scalars first, then the
            // five tables, in declaration order.
            object[] results = this.SAPInvoke("Bapi_Requisition_Getrelinfo", new object[] {
                        Item,
                        Number,
                        Rel_Code,
                        General_Release_Info,
                        Release_Already_Posted,
                        Release_Final,
                        Release_Prerequisites,
                        Return});
            // Indices 0 to 4 are read for the five tables in their parameter order, so the three
            // IN scalars take no slot here. A slot of another type makes the cast throw
            // InvalidCastException, and a null slot leaves the variable null.
            General_Release_Info = ((BAPIRLGNRQTable)(results[0]));
            Release_Already_Posted = ((BAPIRLCORQTable)(results[1]));
            Release_Final = ((BAPIRLCORQTable)(results[2]));
            Release_Prerequisites = ((BAPIRLCORQTable)(results[3]));
            // Return replaces any table the caller passed in, so RETURN messages must be read from
            // this variable after the call.
            Return = ((BAPIRETURNTable)(results[4]));
        }
    }

    /// <summary>
    /// Row type for GENERAL_RELEASE_INFO. Its fields sit back to back: 10 + 5 + 2 + 2 + 1 = 20
    /// characters, matching Length=20. Every Length2 and Offset2 is exactly double its Length and
    /// Offset, which gives 40.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRLGNRQ", Length=20, Length2=40)]
    public class BAPIRLGNRQ : SAPStructure
    {
        /// <summary>
        /// Characters 0 to 9; PREQ_ITEM starts right after, at offset 10.
        /// </summary>
        [RfcFieldAttribute(AbapName="PREQ_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Preq_No { get; set; }

        /// <summary>
        /// Declared NUM with length 5 but held as a string, so digits such as 00010 stay as
        /// characters, leading zeros included.
        /// </summary>
        [RfcFieldAttribute(AbapName="PREQ_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Preq_Item { get; set; }

        /// <summary>
        /// Starts at 15 = 10 + 5, and REL_STRAT follows at 17.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_GROUP", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=15, Offset2=30)]
        public string Rel_Group { get; set; }

        [RfcFieldAttribute(AbapName="REL_STRAT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=17, Offset2=34)]
        public string Rel_Strat { get; set; }

        /// <summary>
        /// One-character field, the last in the row, ending at 19 + 1 = 20.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_IND", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=19, Offset2=38)]
        public string Rel_Ind { get; set; }
    }

    /// <summary>
    /// Row type shared by three of the requisition tables. It holds a 15-character key (10 + 5)
    /// followed by eight 2-character code slots: 15 + 8 × 2 = 31.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRLCORQ", Length=31, Length2=62)]
    public class BAPIRLCORQ : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PREQ_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Preq_No { get; set; }

        [RfcFieldAttribute(AbapName="PREQ_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Preq_Item { get; set; }

        /// <summary>
        /// The code slots step by 2: REL_CODE1 at 15, REL_CODE2 at 17, and so on up to REL_CODE8 at
        /// 29, where 29 + 2 = 31 closes the row.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_CODE1", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=15, Offset2=30)]
        public string Rel_Code1 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE2", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=17, Offset2=34)]
        public string Rel_Code2 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE3", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=19, Offset2=38)]
        public string Rel_Code3 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE4", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=21, Offset2=42)]
        public string Rel_Code4 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE5", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=23, Offset2=46)]
        public string Rel_Code5 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE6", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=25, Offset2=50)]
        public string Rel_Code6 { get; set; }

        [RfcFieldAttribute(AbapName="REL_CODE7", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=27, Offset2=54)]
        public string Rel_Code7 { get; set; }

        /// <summary>
        /// Last slot, at offset 29 in the first layout and at 58 = 2 × 29 in the doubled one.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_CODE8", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=29, Offset2=58)]
        public string Rel_Code8 { get; set; }
    }

    /// <summary>
    /// Message row for RETURN: 1 + 5 + 220 + 20 + 6 = 252 characters, with offsets 0, 1, 6, 226 and
    /// 246.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRETURN", Length=252, Length2=504)]
    public class BAPIRETURN : SAPStructure
    {
        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Type { get; set; }

        [RfcFieldAttribute(AbapName="CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=5, Length2=10, Offset=1, Offset2=2)]
        public string Code { get; set; }

        /// <summary>
        /// Up to 220 characters starting at offset 6 = 1 + 5; LOG_NO follows at 6 + 220 = 226.
        /// </summary>
        [RfcFieldAttribute(AbapName="MESSAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=220, Length2=440, Offset=6, Offset2=12)]
        public string Message { get; set; }

        [RfcFieldAttribute(AbapName="LOG_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=226, Offset2=452)]
        public string Log_No { get; set; }

        /// <summary>
        /// Six-character numeric text held as a string, ending the row at 246 + 6 = 252.
        /// </summary>
        [RfcFieldAttribute(AbapName="LOG_MSG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=6, Length2=12, Offset=246, Offset2=492)]
        public string Log_Msg_No { get; set; }
    }

    /// <summary>
    /// Typed table for GENERAL_RELEASE_INFO rows; every member forwards to the base List and only
    /// adds casts to BAPIRLGNRQ.
    /// </summary>
    [Serializable]
    public class BAPIRLGNRQTable : SAPTable
    {
        /// <summary>
        /// Both overrides tell the SAPTable base which row class this table holds and how to make a
        /// blank row of it.
        /// </summary>
        public override Type GetElementType() { return typeof(BAPIRLGNRQ); }
        public override object CreateNewRow() { return new BAPIRLGNRQ(); }
        /// <summary>
        /// The getter casts, so a row of another type stored through the untyped List throws
        /// InvalidCastException when read back here.
        /// </summary>
        public BAPIRLGNRQ this[int index] { get { return (BAPIRLGNRQ)List[index]; } set { List[index] = value; } }
        /// <summary>
        /// Returns the index at which the row was added, as List.Add reports it.
        /// </summary>
        public int Add(BAPIRLGNRQ value) { return List.Add(value); }
        public void Insert(int index, BAPIRLGNRQ value) { List.Insert(index, value); }
        public int IndexOf(BAPIRLGNRQ value) { return List.IndexOf(value); }
        public bool Contains(BAPIRLGNRQ value) { return List.Contains(value); }
        public void Remove(BAPIRLGNRQ value) { List.Remove(value); }
        public void CopyTo(BAPIRLGNRQ[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed table used alike for RELEASE_ALREADY_POSTED, RELEASE_FINAL and RELEASE_PREREQUISITES,
    /// with the same forwarding pattern as BAPIRLGNRQTable.
    /// </summary>
    [Serializable]
    public class BAPIRLCORQTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIRLCORQ); }
        public override object CreateNewRow() { return new BAPIRLCORQ(); }
        public BAPIRLCORQ this[int index] { get { return (BAPIRLCORQ)List[index]; } set { List[index] = value; } }
        public int Add(BAPIRLCORQ value) { return List.Add(value); }
        public void Insert(int index, BAPIRLCORQ value) { List.Insert(index, value); }
        public int IndexOf(BAPIRLCORQ value) { return List.IndexOf(value); }
        public bool Contains(BAPIRLCORQ value) { return List.Contains(value); }
        public void Remove(BAPIRLCORQ value) { List.Remove(value); }
        public void CopyTo(BAPIRLCORQ[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed table for RETURN rows, casting each entry to BAPIRETURN.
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
