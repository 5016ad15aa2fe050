// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace SAPConnectorCommon
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function RFC_READ_TABLE. DATA rows hold the FIELDS values joined by DELIMITER.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class ReadTable : SAPClient
    {
        /// <summary>
        /// The constructors forward to SAPClient: with nothing, with a connection string passed on
        /// unchecked, or with a container for System.ComponentModel use.
        /// </summary>
        public ReadTable() { }

        public ReadTable(string connectionString) : base(connectionString) { }

        public ReadTable(IContainer container) : base(container) { }

        /// <summary>
        /// QUERY_TABLE allows 30 characters (60 in the two-byte layout) and DELIMITER allows one.
        /// ROWCOUNT and ROWSKIPS are INT, four bytes in either layout, and all three tables are
        /// INOUT.
        /// </summary>
        [RfcMethodAttribute(AbapName="RFC_READ_TABLE")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RFC_READ_TABLE", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="RFC_READ_TABLE", ResponseElementName="RFC_READ_TABLE.Response")]
        public virtual void Rfc_Read_Table(
            [RfcParameterAttribute(AbapName="DELIMITER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Delimiter,
            [RfcParameterAttribute(AbapName="NO_DATA", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string No_Data,
            [RfcParameterAttribute(AbapName="QUERY_TABLE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=30, Length2=60, Optional=false, Direction=RFCINOUT.IN)] string Query_Table,
            [RfcParameterAttribute(AbapName="ROWCOUNT", RfcType=RFCTYPE.RFCTYPE_INT, Length=4, Length2=4, Optional=true, Direction=RFCINOUT.IN)] int Rowcount,
            [RfcParameterAttribute(AbapName="ROWSKIPS", RfcType=RFCTYPE.RFCTYPE_INT, Length=4, Length2=4, Optional=true, Direction=RFCINOUT.IN)] int Rowskips,
            [RfcParameterAttribute(AbapName="DATA", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=false, Direction=RFCINOUT.INOUT)] ref TAB512Table Data,
            [RfcParameterAttribute(AbapName="FIELDS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=false, Direction=RFCINOUT.INOUT)] ref RFC_DB_FLDTable Fields,
            [RfcParameterAttribute(AbapName="OPTIONS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=false, Direction=RFCINOUT.INOUT)] ref RFC_DB_OPTTable Options)
        {
            // Every argument is sent, in declaration order. Rowcount and Rowskips are value types,
            // so although they are marked Optional a number is always passed, and 0 is sent when
            // the caller gives 0.
            object[] results = this.SAPInvoke("Rfc_Read_Table", new object[] {
                        Delimiter,
                        No_Data,
                        Query_Table,
                        Rowcount,
                        Rowskips,
                        Data,
                        Fields,
                        Options});
            // With no OUT parameters the results are just the three tables: DATA in 0, FIELDS in 1
            // and OPTIONS in 2. All three caller references are replaced, not only Data.
            Data = ((TAB512Table)(results[0]));
            Fields = ((RFC_DB_FLDTable)(results[1]));
            Options = ((RFC_DB_OPTTable)(results[2]));
        }
    }

    /// <summary>
    /// One OPTIONS row with a single 72-character TEXT (144 two-byte). Text longer than that has to
    /// be spread over several rows.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="RFC_DB_OPT", Length=72, Length2=144)]
    public class RFC_DB_OPT : SAPStructure
    {
        [RfcFieldAttribute(AbapName="TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=72, Length2=144, Offset=0, Offset2=0)]
        public string Text { get; set; }
    }

    /// <summary>
    /// One FIELDS row: FIELDNAME 30 at 0, OFFSET 6 at 30, LENGTH 6 at 36 and TYPE 1 at 42,
    /// totalling 43. The two-byte layout doubles each, to 86.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="RFC_DB_FLD", Length=43, Length2=86)]
    public class RFC_DB_FLD : SAPStructure
    {
        [RfcFieldAttribute(AbapName="FIELDNAME", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=30, Length2=60, Offset=0, Offset2=0)]
        public string Fieldname { get; set; }

        /// <summary>
        /// OFFSET and LENGTH are NUM fields exposed as string. They are six-digit text with a
        /// ceiling of 999999 and need parsing, for example with int.Parse, before use as numbers.
        /// </summary>
        [RfcFieldAttribute(AbapName="OFFSET", RfcType=RFCTYPE.RFCTYPE_NUM, Length=6, Length2=12, Offset=30, Offset2=60)]
        public string Offset { get; set; }

        [RfcFieldAttribute(AbapName="LENGTH", RfcType=RFCTYPE.RFCTYPE_NUM, Length=6, Length2=12, Offset=36, Offset2=72)]
        public string Length { get; set; }

        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=42, Offset2=84)]
        public string Type { get; set; }
    }

    /// <summary>
    /// One DATA row with a single 512-character WA (1024 two-byte). The joined values and
    /// delimiters of a row must fit: three 200-character fields with two one-character delimiters
    /// come to 602 characters and would not.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="TAB512", Length=512, Length2=1024)]
    public class TAB512 : SAPStructure
    {
        [RfcFieldAttribute(AbapName="WA", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=512, Length2=1024, Offset=0, Offset2=0)]
        public string Wa { get; set; }
    }

    /// <summary>
    /// Typed list of OPTIONS rows; each member casts to RFC_DB_OPT or forwards to SAPTable's List.
    /// </summary>
    [Serializable]
    public class RFC_DB_OPTTable : SAPTable
    {
        /// <summary>
        /// These tell the base the row type and how to create an empty RFC_DB_OPT, and must agree
        /// with the indexer's cast.
        /// </summary>
        public override Type GetElementType() { return typeof(RFC_DB_OPT); }
        public override object CreateNewRow() { return new RFC_DB_OPT(); }
        public RFC_DB_OPT this[int index] { get { return (RFC_DB_OPT)List[index]; } set { List[index] = value; } }
        public int Add(RFC_DB_OPT value) { return List.Add(value); }
        public void Insert(int index, RFC_DB_OPT value) { List.Insert(index, value); }
        public int IndexOf(RFC_DB_OPT value) { return List.IndexOf(value); }
        public bool Contains(RFC_DB_OPT value) { return List.Contains(value); }
        public void Remove(RFC_DB_OPT value) { List.Remove(value); }
        public void CopyTo(RFC_DB_OPT[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list of FIELDS rows over SAPTable's List.
    /// </summary>
    [Serializable]
    public class RFC_DB_FLDTable : SAPTable
    {
        public override Type GetElementType() { return typeof(RFC_DB_FLD); }
        public override object CreateNewRow() { return new RFC_DB_FLD(); }
        public RFC_DB_FLD this[int index] { get { return (RFC_DB_FLD)List[index]; } set { List[index] = value; } }
        public int Add(RFC_DB_FLD value) { return List.Add(value); }
        public void Insert(int index, RFC_DB_FLD value) { List.Insert(index, value); }
        public int IndexOf(RFC_DB_FLD value) { return List.IndexOf(value); }
        public bool Contains(RFC_DB_FLD value) { return List.Contains(value); }
        public void Remove(RFC_DB_FLD value) { List.Remove(value); }
        public void CopyTo(RFC_DB_FLD[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list of DATA rows over SAPTable's List.
    /// </summary>
    [Serializable]
    public class TAB512Table : SAPTable
    {
        public override Type GetElementType() { return typeof(TAB512); }
        public override object CreateNewRow() { return new TAB512(); }
        /// <summary>
        /// The getter casts to TAB512, so a row of another type in List throws InvalidCastException
        /// when read.
        /// </summary>
        public TAB512 this[int index] { get { return (TAB512)List[index]; } set { List[index] = value; } }
        /// <summary>
        /// Returns the index List.Add gave the new row.
        /// </summary>
        public int Add(TAB512 value) { return List.Add(value); }
        public void Insert(int index, TAB512 value) { List.Insert(index, value); }
        public int IndexOf(TAB512 value) { return List.IndexOf(value); }
        public bool Contains(TAB512 value) { return List.Contains(value); }
        public void Remove(TAB512 value) { List.Remove(value); }
        public void CopyTo(TAB512[] array, int index) { List.CopyTo(array, index); }
    }
}
