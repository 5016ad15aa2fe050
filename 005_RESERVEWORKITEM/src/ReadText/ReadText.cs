// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace ReadText
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function RFC_READ_TEXT. TEXT_LINES holds the text keys going in and the text lines coming back.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ReadText : SAPClient
    {
        /// <summary>
        /// Leaves all connection setup to the SAPClient base class.
        /// </summary>
        public ReadText() { }

        /// <summary>
        /// Passes the connection string unchanged to the SAPClient base.
        /// </summary>
        public ReadText(string connectionString) : base(connectionString) { }

        /// <summary>
        /// Container-hosted form; the container goes straight to the base.
        /// </summary>
        public ReadText(IContainer container) : base(container) { }

        /// <summary>
        /// All three parameters are INOUT tables. TEXT_LINES is the only required one. MESSAGES and
        /// OBJECT_KEYS are optional but are still placed in the argument array, so a null variable
        /// is passed as null. After the call, each ref variable is replaced by the object at the
        /// matching index of the results array.
        /// </summary>
        [RfcMethodAttribute(AbapName="RFC_READ_TEXT")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RFC_READ_TEXT", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="RFC_READ_TEXT", ResponseElementName="RFC_READ_TEXT.Response")]
        public virtual void Rfc_Read_Text(
            [RfcParameterAttribute(AbapName="MESSAGES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRET2Table Messages,
            [RfcParameterAttribute(AbapName="OBJECT_KEYS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPI_DOC_DRAD_KEYSTable Object_Keys,
            [RfcParameterAttribute(AbapName="TEXT_LINES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=false, Direction=RFCINOUT.INOUT)] ref IBIPTEXTLNTable Text_Lines)
        {
            // The argument array follows the parameter order: MESSAGES, OBJECT_KEYS, TEXT_LINES.
            object[] results = this.SAPInvoke("Rfc_Read_Text", new object[] {
                        Messages,
                        Object_Keys,
                        Text_Lines});
            // Because every parameter is INOUT, indices 0 to 2 line up with the arguments one for
            // one; a slot of another type makes its cast throw InvalidCastException.
            Messages = ((BAPIRET2Table)(results[0]));
            Object_Keys = ((BAPI_DOC_DRAD_KEYSTable)(results[1]));
            // Text_Lines now refers to the returned table, which need not be the object the caller
            // passed, so any earlier reference to the input table may not hold the results.
            Text_Lines = ((IBIPTEXTLNTable)(results[2]));
        }
    }

    /// <summary>
    /// Same 244-character layout as the BAPIRET2 in PR_REJECT: 1 + 20 + 3 + 220.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRET2", Length=244, Length2=488)]
    public class BAPIRET2 : SAPStructure
    {
        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Type { get; set; }

        [RfcFieldAttribute(AbapName="ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=1, Offset2=2)]
        public string Id { get; set; }

        [RfcFieldAttribute(AbapName="NUMBER", RfcType=RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6, Offset=21, Offset2=42)]
        public string Number { get; set; }

        [RfcFieldAttribute(AbapName="MESSAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=220, Length2=440, Offset=24, Offset2=48)]
        public string Message { get; set; }
    }

    /// <summary>
    /// Two-field key row: 3 + 25 = 28 characters, with DOKNR starting at offset 3.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPI_DOC_DRAD_KEYS", Length=28, Length2=56)]
    public class BAPI_DOC_DRAD_KEYS : SAPStructure
    {
        [RfcFieldAttribute(AbapName="DOKAR", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=3, Length2=6, Offset=0, Offset2=0)]
        public string Dokar { get; set; }

        [RfcFieldAttribute(AbapName="DOKNR", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=25, Length2=50, Offset=3, Offset2=6)]
        public string Doknr { get; set; }
    }

    /// <summary>
    /// Text line row: 3 + 10 + 70 + 4 + 1 + 3 + 2 + 132 = 225 characters, so Length2 is 450 and
    /// every Offset2 is double its Offset.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="IBIPTEXTLN", Length=225, Length2=450)]
    public class IBIPTEXTLN : SAPStructure
    {
        [RfcFieldAttribute(AbapName="MANDT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=3, Length2=6, Offset=0, Offset2=0)]
        public string Mandt { get; set; }

        [RfcFieldAttribute(AbapName="TDOBJECT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=3, Offset2=6)]
        public string Tdobject { get; set; }

        /// <summary>
        /// Spans 70 characters from 13 = 3 + 10; TDID follows at 83 = 13 + 70.
        /// </summary>
        [RfcFieldAttribute(AbapName="TDNAME", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=70, Length2=140, Offset=13, Offset2=26)]
        public string Tdname { get; set; }

        [RfcFieldAttribute(AbapName="TDID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=83, Offset2=166)]
        public string Tdid { get; set; }

        /// <summary>
        /// A single character at 87 = 83 + 4.
        /// </summary>
        [RfcFieldAttribute(AbapName="TDSPRAS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=87, Offset2=174)]
        public string Tdspras { get; set; }

        /// <summary>
        /// Three-digit numeric text at 88 = 87 + 1, held as a string.
        /// </summary>
        [RfcFieldAttribute(AbapName="COUNTER", RfcType=RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6, Offset=88, Offset2=176)]
        public string Counter { get; set; }

        [RfcFieldAttribute(AbapName="TDFORMAT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=91, Offset2=182)]
        public string Tdformat { get; set; }

        /// <summary>
        /// The last field, 132 characters from 93, so the row ends at 225. In the doubled layout it
        /// starts at 186 and ends at 186 + 264 = 450.
        /// </summary>
        [RfcFieldAttribute(AbapName="TDLINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=132, Length2=264, Offset=93, Offset2=186)]
        public string Tdline { get; set; }
    }

    /// <summary>
    /// Typed table of BAPIRET2 rows for MESSAGES; its members forward to the base List with casts.
    /// </summary>
    [Serializable]
    public class BAPIRET2Table : SAPTable
    {
        /// <summary>
        /// Tells the SAPTable base the row class and how to create a blank row of it.
        /// </summary>
        public override Type GetElementType() { return typeof(BAPIRET2); }
        public override object CreateNewRow() { return new BAPIRET2(); }
        public BAPIRET2 this[int index] { get { return (BAPIRET2)List[index]; } set { List[index] = value; } }
        public int Add(BAPIRET2 value) { return List.Add(value); }
        public void Insert(int index, BAPIRET2 value) { List.Insert(index, value); }
        public int IndexOf(BAPIRET2 value) { return List.IndexOf(value); }
        public bool Contains(BAPIRET2 value) { return List.Contains(value); }
        public void Remove(BAPIRET2 value) { List.Remove(value); }
        public void CopyTo(BAPIRET2[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed table of document key rows for OBJECT_KEYS.
    /// </summary>
    [Serializable]
    public class BAPI_DOC_DRAD_KEYSTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPI_DOC_DRAD_KEYS); }
        public override object CreateNewRow() { return new BAPI_DOC_DRAD_KEYS(); }
        public BAPI_DOC_DRAD_KEYS this[int index] { get { return (BAPI_DOC_DRAD_KEYS)List[index]; } set { List[index] = value; } }
        public int Add(BAPI_DOC_DRAD_KEYS value) { return List.Add(value); }
        public void Insert(int index, BAPI_DOC_DRAD_KEYS value) { List.Insert(index, value); }
        public int IndexOf(BAPI_DOC_DRAD_KEYS value) { return List.IndexOf(value); }
        public bool Contains(BAPI_DOC_DRAD_KEYS value) { return List.Contains(value); }
        public void Remove(BAPI_DOC_DRAD_KEYS value) { List.Remove(value); }
        public void CopyTo(BAPI_DOC_DRAD_KEYS[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed table of IBIPTEXTLN rows for TEXT_LINES. The indexer casts on read, so a row of
    /// another type stored through List throws InvalidCastException.
    /// </summary>
    [Serializable]
    public class IBIPTEXTLNTable : SAPTable
    {
        public override Type GetElementType() { return typeof(IBIPTEXTLN); }
        public override object CreateNewRow() { return new IBIPTEXTLN(); }
        public IBIPTEXTLN this[int index] { get { return (IBIPTEXTLN)List[index]; } set { List[index] = value; } }
        /// <summary>
        /// Returns the index of the added row.
        /// </summary>
        public int Add(IBIPTEXTLN value) { return List.Add(value); }
        public void Insert(int index, IBIPTEXTLN value) { List.Insert(index, value); }
        public int IndexOf(IBIPTEXTLN value) { return List.IndexOf(value); }
        public bool Contains(IBIPTEXTLN value) { return List.Contains(value); }
        public void Remove(IBIPTEXTLN value) { List.Remove(value); }
        public void CopyTo(IBIPTEXTLN[] array, int index) { List.CopyTo(array, index); }
    }
}
