// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace WAPI_FORWARD_WORKITEM
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function SAP_WAPI_FORWARD_WORKITEM. The tables passed may be null.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class WAPI_FORWARD_WORKITEM : SAPClient
    {
        /// <summary>
        /// Creates the proxy through the SAPClient base constructor with no connection string, so
        /// any connection has to be supplied through the base class before calling.
        /// </summary>
        public WAPI_FORWARD_WORKITEM() { }

        /// <summary>
        /// Passes the connection string unchanged to SAPClient, which holds the connection used by
        /// every SAPInvoke call.
        /// </summary>
        public WAPI_FORWARD_WORKITEM(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Registers the proxy with a component container through the SAPClient base constructor,
        /// so the container can manage its lifetime.
        /// </summary>
        public WAPI_FORWARD_WORKITEM(IContainer container) : base(container) { }

        /// <summary>
        /// Workitem_Id is the only parameter marked Optional=false, and every other input may be
        /// null. For every parameter and field in this file, Length2 is twice Length (for example
        /// 12 and 24).
        /// </summary>
        [RfcMethodAttribute(AbapName="SAP_WAPI_FORWARD_WORKITEM")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SAP_WAPI_FORWARD_WORKITEM", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="SAP_WAPI_FORWARD_WORKITEM", ResponseElementName="SAP_WAPI_FORWARD_WORKITEM.Response")]
        public virtual void Sap_Wapi_Forward_Workitem(
            [RfcParameterAttribute(AbapName="CURRENT_USER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Optional=true, Direction=RFCINOUT.IN)] string Current_User,
            [RfcParameterAttribute(AbapName="DO_COMMIT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Do_Commit,
            [RfcParameterAttribute(AbapName="LANGUAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Language,
            [RfcParameterAttribute(AbapName="USER_ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Optional=true, Direction=RFCINOUT.IN)] string User_Id,
            [RfcParameterAttribute(AbapName="WORKITEM_ID", RfcType=RFCTYPE.RFCTYPE_NUM, Length=12, Length2=24, Optional=false, Direction=RFCINOUT.IN)] string Workitem_Id,
            [RfcParameterAttribute(AbapName="NEW_STATUS", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] out SWR_WISTAT New_Status,
            [RfcParameterAttribute(AbapName="RETURN_CODE", RfcType=RFCTYPE.RFCTYPE_INT, Length=4, Length2=4, Optional=true, Direction=RFCINOUT.OUT)] out int Return_Code,
            [RfcParameterAttribute(AbapName="MESSAGE_LINES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref SWR_MESSAGTable Message_Lines,
            [RfcParameterAttribute(AbapName="MESSAGE_STRUCT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref SWR_MSTRUCTable Message_Struct,
            [RfcParameterAttribute(AbapName="USER_IDS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref SWRAGENTTable User_Ids)
        {
            // The input array lists the IN parameters and then the INOUT tables, both in
            // declaration order. New_Status and Return_Code are OUT only, so they are left out
            // here. Reordering the attributed parameters without matching this array would bind
            // values to the wrong ABAP names.
            object[] results = this.SAPInvoke("Sap_Wapi_Forward_Workitem", new object[] {
                        Current_User,
                        Do_Commit,
                        Language,
                        User_Id,
                        Workitem_Id,
                        Message_Lines,
                        Message_Struct,
                        User_Ids});
            // The results come back with the OUT values first and then the INOUT tables, so index
            // 0 is NEW_STATUS, 1 is RETURN_CODE, and 2 to 4 are MESSAGE_LINES, MESSAGE_STRUCT and
            // USER_IDS. The caller's table references are replaced by the returned ones rather
            // than filled in place.
            New_Status = ((SWR_WISTAT)(results[0]));
            Return_Code = ((int)(results[1]));
            Message_Lines = ((SWR_MESSAGTable)(results[2]));
            Message_Struct = ((SWR_MSTRUCTable)(results[3]));
            User_Ids = ((SWRAGENTTable)(results[4]));
        }
    }

    /// <summary>
    /// Status takes 12 characters at offset 0 and Statustext takes 20 characters at offset 12,
    /// which gives the total Length of 32 (64 for Length2).
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="SWR_WISTAT", Length=32, Length2=64)]
    public class SWR_WISTAT : SAPStructure
    {
        [RfcFieldAttribute(AbapName="STATUS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=0, Offset2=0)]
        public string Status { get; set; }

        [RfcFieldAttribute(AbapName="STATUSTEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=12, Offset2=24)]
        public string Statustext { get; set; }
    }

    /// <summary>
    /// A one-character message type at offset 0 is followed by a 273-character text line at offset
    /// 1, so 1 + 273 = 274.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="SWR_MESSAG", Length=274, Length2=548)]
    public class SWR_MESSAG : SAPStructure
    {
        [RfcFieldAttribute(AbapName="MSG_TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Msg_Type { get; set; }

        /// <summary>
        /// The Offset2 of 2 follows the doubled width of Msg_Type, which is 2 in Length2 terms.
        /// </summary>
        [RfcFieldAttribute(AbapName="LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=273, Length2=546, Offset=1, Offset2=2)]
        public string Line { get; set; }
    }

    /// <summary>
    /// Each offset is the sum of the field lengths before it: 0, then 20 after Msgid, 21 after
    /// Msgty, 24 after the 3-digit Msgno, and then steps of 50 (74, 124, 174). The last field ends
    /// at 224.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="SWR_MSTRUC", Length=224, Length2=448)]
    public class SWR_MSTRUC : SAPStructure
    {
        [RfcFieldAttribute(AbapName="MSGID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=0, Offset2=0)]
        public string Msgid { get; set; }

        [RfcFieldAttribute(AbapName="MSGTY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=20, Offset2=40)]
        public string Msgty { get; set; }

        /// <summary>
        /// NUM is a digit field, but this binding exposes it as a string, so leading zeros come
        /// through as characters.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGNO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6, Offset=21, Offset2=42)]
        public string Msgno { get; set; }

        /// <summary>
        /// Msgv1 to Msgv4 are four 50-character slots placed back to back, each Offset2 being 100
        /// past the previous one.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGV1", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=24, Offset2=48)]
        public string Msgv1 { get; set; }

        [RfcFieldAttribute(AbapName="MSGV2", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=74, Offset2=148)]
        public string Msgv2 { get; set; }

        [RfcFieldAttribute(AbapName="MSGV3", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=124, Offset2=248)]
        public string Msgv3 { get; set; }

        [RfcFieldAttribute(AbapName="MSGV4", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=174, Offset2=348)]
        public string Msgv4 { get; set; }
    }

    /// <summary>
    /// A 2-character Otype at offset 0 plus a 12-character Objid at offset 2 gives the total of 14.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="SWRAGENT", Length=14, Length2=28)]
    public class SWRAGENT : SAPStructure
    {
        [RfcFieldAttribute(AbapName="OTYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=0, Offset2=0)]
        public string Otype { get; set; }

        [RfcFieldAttribute(AbapName="OBJID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=2, Offset2=4)]
        public string Objid { get; set; }
    }

    /// <summary>
    /// SAPTable keeps the rows in its untyped List, and this subclass adds typed access to it.
    /// GetElementType and CreateNewRow tell the base class which row class to build when it fills a
    /// table from returned data.
    /// </summary>
    [Serializable]
    public class SWR_MESSAGTable : SAPTable
    {
        public override Type GetElementType() { return typeof(SWR_MESSAG); }
        public override object CreateNewRow() { return new SWR_MESSAG(); }
        /// <summary>
        /// The getter casts on the way out, so a row of another type added to List throws
        /// InvalidCastException only when it is read through this indexer.
        /// </summary>
        public SWR_MESSAG this[int index] { get { return (SWR_MESSAG)List[index]; } set { List[index] = value; } }
        /// <summary>
        /// Returns the position that List gives the new row.
        /// </summary>
        public int Add(SWR_MESSAG value) { return List.Add(value); }
        public void Insert(int index, SWR_MESSAG value) { List.Insert(index, value); }
        /// <summary>
        /// IndexOf and Contains use List's own equality test, so they match on whatever Equals the
        /// row class uses.
        /// </summary>
        public int IndexOf(SWR_MESSAG value) { return List.IndexOf(value); }
        public bool Contains(SWR_MESSAG value) { return List.Contains(value); }
        public void Remove(SWR_MESSAG value) { List.Remove(value); }
        public void CopyTo(SWR_MESSAG[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// This is the same typed wrapper pattern as SWR_MESSAGTable, applied to SWR_MSTRUC rows for
    /// the MESSAGE_STRUCT parameter.
    /// </summary>
    [Serializable]
    public class SWR_MSTRUCTable : SAPTable
    {
        public override Type GetElementType() { return typeof(SWR_MSTRUC); }
        public override object CreateNewRow() { return new SWR_MSTRUC(); }
        public SWR_MSTRUC this[int index] { get { return (SWR_MSTRUC)List[index]; } set { List[index] = value; } }
        public int Add(SWR_MSTRUC value) { return List.Add(value); }
        public void Insert(int index, SWR_MSTRUC value) { List.Insert(index, value); }
        public int IndexOf(SWR_MSTRUC value) { return List.IndexOf(value); }
        public bool Contains(SWR_MSTRUC value) { return List.Contains(value); }
        public void Remove(SWR_MSTRUC value) { List.Remove(value); }
        public void CopyTo(SWR_MSTRUC[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// This is the same typed wrapper pattern, applied to SWRAGENT rows for the USER_IDS parameter,
    /// which is passed in both directions.
    /// </summary>
    [Serializable]
    public class SWRAGENTTable : SAPTable
    {
        public override Type GetElementType() { return typeof(SWRAGENT); }
        public override object CreateNewRow() { return new SWRAGENT(); }
        public SWRAGENT this[int index] { get { return (SWRAGENT)List[index]; } set { List[index] = value; } }
        public int Add(SWRAGENT value) { return List.Add(value); }
        public void Insert(int index, SWRAGENT value) { List.Insert(index, value); }
        public int IndexOf(SWRAGENT value) { return List.IndexOf(value); }
        public bool Contains(SWRAGENT value) { return List.Contains(value); }
        public void Remove(SWRAGENT value) { List.Remove(value); }
        /// <summary>
        /// Copies the rows into array starting at index, using List's CopyTo, so the array needs
        /// enough room from that position onward.
        /// </summary>
        public void CopyTo(SWRAGENT[] array, int index) { List.CopyTo(array, index); }
    }
}
