// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace GetDetails
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function BAPI_REQUISITION_GETDETAIL.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class GetDetails : SAPClient
    {
        /// <summary>
        /// The three constructors only forward to SAPClient: the string and IContainer forms hand
        /// their argument to the base constructor unchanged, and the parameterless form adds no
        /// setup of its own.
        /// </summary>
        public GetDetails() { }

        public GetDetails(string connectionString) : base(connectionString) { }

        public GetDetails(IContainer container) : base(container) { }

        /// <summary>
        /// Calls the remote function named in RfcMethodAttribute with five character inputs and
        /// nine table parameters. Number is the only required scalar, ten characters (20 bytes in
        /// the wide layout), while the four one-character flags are optional. Requisition_Items is
        /// the only required table. Every table is INOUT and passed by ref, so a caller can pass
        /// tables in, and after the call reads them through its own variables, because each ref is
        /// overwritten with the object the invoke hands back.
        /// </summary>
        [RfcMethodAttribute(AbapName="BAPI_REQUISITION_GETDETAIL")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BAPI_REQUISITION_GETDETAIL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="BAPI_REQUISITION_GETDETAIL", ResponseElementName="BAPI_REQUISITION_GETDETAIL.Response")]
        public virtual void Bapi_Requisition_Getdetail(
            [RfcParameterAttribute(AbapName="ACCOUNT_ASSIGNMENT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Account_Assignment,
            [RfcParameterAttribute(AbapName="ITEM_TEXTS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Item_Texts,
            [RfcParameterAttribute(AbapName="NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Optional=false, Direction=RFCINOUT.IN)] string Number,
            [RfcParameterAttribute(AbapName="SERVICES", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Services,
            [RfcParameterAttribute(AbapName="SERVICE_TEXTS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Service_Texts,
            [RfcParameterAttribute(AbapName="REQUISITION_ACCOUNT_ASSIGNMENT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEBKNTable Requisition_Account_Assignment,
            [RfcParameterAttribute(AbapName="REQUISITION_CONTRACT_LIMITS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESUCTable Requisition_Contract_Limits,
            [RfcParameterAttribute(AbapName="REQUISITION_ITEMS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=false, Direction=RFCINOUT.INOUT)] ref BAPIEBANTable Requisition_Items,
            [RfcParameterAttribute(AbapName="REQUISITION_LIMITS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESUHTable Requisition_Limits,
            [RfcParameterAttribute(AbapName="REQUISITION_SERVICES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESLLTable Requisition_Services,
            [RfcParameterAttribute(AbapName="REQUISITION_SERVICES_TEXTS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESLLTXTable Requisition_Services_Texts,
            [RfcParameterAttribute(AbapName="REQUISITION_SRV_ACCASS_VALUES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESKLTable Requisition_Srv_Accass_Values,
            [RfcParameterAttribute(AbapName="REQUISITION_TEXT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEBANTXTable Requisition_Text,
            [RfcParameterAttribute(AbapName="RETURN", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRETURNTable Return)
        {
            // The argument array lists all fourteen parameters in signature order, scalars first
            // and tables after. The first argument is this method's own C# name, not the ABAP name
            // given in the attribute.
            object[] results = this.SAPInvoke("Bapi_Requisition_Getdetail", new object[] {
                        Account_Assignment,
                        Item_Texts,
                        Number,
                        Services,
                        Service_Texts,
                        Requisition_Account_Assignment,
                        Requisition_Contract_Limits,
                        Requisition_Items,
                        Requisition_Limits,
                        Requisition_Services,
                        Requisition_Services_Texts,
                        Requisition_Srv_Accass_Values,
                        Requisition_Text,
                        Return});
            // Only the nine tables come back: results[0] to results[8] match the table parameters
            // in signature order, from account assignment first to Return last, and the five
            // string inputs have no slot. Each cast names an exact table class, so if an index and
            // a parameter were paired wrongly, a non-null result of another table class would
            // throw InvalidCastException at that cast.
            Requisition_Account_Assignment = ((BAPIEBKNTable)(results[0]));
            Requisition_Contract_Limits = ((BAPIESUCTable)(results[1]));
            Requisition_Items = ((BAPIEBANTable)(results[2]));
            Requisition_Limits = ((BAPIESUHTable)(results[3]));
            Requisition_Services = ((BAPIESLLTable)(results[4]));
            Requisition_Services_Texts = ((BAPIESLLTXTable)(results[5]));
            Requisition_Srv_Accass_Values = ((BAPIESKLTable)(results[6]));
            Requisition_Text = ((BAPIEBANTXTable)(results[7]));
            // Return is read back like the data tables; this method never inspects its rows, so
            // looking for reported errors in them is up to the caller.
            Return = ((BAPIRETURNTable)(results[8]));
        }
    }

    /// <summary>
    /// Row layout for one entry of Requisition_Items, stored in BAPIEBANTable. Fields sit back to
    /// back: each Offset is the previous Offset plus the previous Length, and REL_IND at 113 with
    /// length 1 ends at the structure Length 114. In the second layout character fields take two
    /// bytes per character while the three BCD fields keep their byte counts, which is why Length2
    /// is 206 and not 228 (228 minus 7 + 12 + 3).
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEBAN", Length=114, Length2=206)]
    public class BAPIEBAN : SAPStructure
    {
        /// <summary>
        /// PREQ_NO opens the row at offset 0 with ten characters, the same width as the Number
        /// input, and the BAPIEBANTX and BAPIEBKN rows below start with the same field.
        /// </summary>
        [RfcFieldAttribute(AbapName="PREQ_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Preq_No { get; set; }

        /// <summary>
        /// A NUMC field kept as a string: ABAP numeric text holds only digits padded with leading
        /// zeros, so item 10 arrives as "00010", and a string comparison with an unpadded "10" does
        /// not match.
        /// </summary>
        [RfcFieldAttribute(AbapName="PREQ_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Preq_Item { get; set; }

        [RfcFieldAttribute(AbapName="DOC_TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=15, Offset2=30)]
        public string Doc_Type { get; set; }

        [RfcFieldAttribute(AbapName="PUR_GROUP", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=3, Length2=6, Offset=19, Offset2=38)]
        public string Pur_Group { get; set; }

        [RfcFieldAttribute(AbapName="CREATED_BY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=22, Offset2=44)]
        public string Created_By { get; set; }

        /// <summary>
        /// Forty characters from offset 34 to 74, or 68 to 148 in the wide layout; QUANTITY's
        /// offsets 74 and 148 are the last pair where the wide value is exactly double.
        /// </summary>
        [RfcFieldAttribute(AbapName="SHORT_TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=34, Offset2=68)]
        public string Short_Text { get; set; }

        /// <summary>
        /// Packed decimal: 7 bytes hold 13 digits and Decimals=3 puts three after the point, so the
        /// largest magnitude is 9999999999.999. The width stays 7 in both layouts, so the next
        /// field starts at 155, not 162.
        /// </summary>
        [RfcFieldAttribute(AbapName="QUANTITY", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=74, Offset2=148, Decimals=3)]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Twelve packed bytes give 23 digits, four of them after the decimal point.
        /// </summary>
        [RfcFieldAttribute(AbapName="C_AMT_BAPI", RfcType=RFCTYPE.RFCTYPE_BCD, Length=12, Length2=12, Offset=81, Offset2=155, Decimals=4)]
        public decimal C_Amt_Bapi { get; set; }

        /// <summary>
        /// No Decimals is set, so this 3-byte packed value is a whole number of at most five
        /// digits, up to 99999.
        /// </summary>
        [RfcFieldAttribute(AbapName="PRICE_UNIT", RfcType=RFCTYPE.RFCTYPE_BCD, Length=3, Length2=3, Offset=93, Offset2=167)]
        public decimal Price_Unit { get; set; }

        [RfcFieldAttribute(AbapName="PURCH_ORG", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=96, Offset2=170)]
        public string Purch_Org { get; set; }

        [RfcFieldAttribute(AbapName="CURRENCY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=5, Length2=10, Offset=100, Offset2=178)]
        public string Currency { get; set; }

        /// <summary>
        /// RFCTYPE_DATE is carried as eight characters of text in ABAP's year, month, day digit
        /// order rather than as a DateTime, so any date arithmetic needs parsing first.
        /// </summary>
        [RfcFieldAttribute(AbapName="CH_ON", RfcType=RFCTYPE.RFCTYPE_DATE, Length=8, Length2=16, Offset=105, Offset2=188)]
        public string Ch_On { get; set; }

        /// <summary>
        /// Last field: offset 113 plus length 1 gives 114, and 204 plus 2 gives the wide length
        /// 206.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_IND", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=113, Offset2=204)]
        public string Rel_Ind { get; set; }
    }

    /// <summary>
    /// Row layout for Requisition_Text, stored in BAPIEBANTXTable. It begins with the same PREQ_NO
    /// and PREQ_ITEM fields at offsets 0 and 10 as BAPIEBAN, so a text row and an item row can be
    /// compared on those two values. All five fields are character data, so every wide number is
    /// exactly double: 153 becomes 306.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEBANTX", Length=153, Length2=306)]
    public class BAPIEBANTX : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PREQ_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Preq_No { get; set; }

        [RfcFieldAttribute(AbapName="PREQ_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Preq_Item { get; set; }

        [RfcFieldAttribute(AbapName="TEXT_ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=15, Offset2=30)]
        public string Text_Id { get; set; }

        [RfcFieldAttribute(AbapName="TEXT_FORM", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=19, Offset2=38)]
        public string Text_Form { get; set; }

        /// <summary>
        /// Takes 132 of the row's 153 bytes, running from offset 21 to the end of the structure.
        /// </summary>
        [RfcFieldAttribute(AbapName="TEXT_LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=132, Length2=264, Offset=21, Offset2=42)]
        public string Text_Line { get; set; }
    }

    /// <summary>
    /// The smallest row here, 17 bytes: the PREQ_NO and PREQ_ITEM prefix plus a two-digit SERIAL_NO
    /// whose values run from 00 to 99.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEBKN", Length=17, Length2=34)]
    public class BAPIEBKN : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PREQ_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Preq_No { get; set; }

        [RfcFieldAttribute(AbapName="PREQ_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Preq_Item { get; set; }

        [RfcFieldAttribute(AbapName="SERIAL_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=2, Length2=4, Offset=15, Offset2=30)]
        public string Serial_No { get; set; }
    }

    /// <summary>
    /// A ten-digit PCKG_NO followed by a 9-byte packed value with two decimals, 17 digits in all.
    /// Only the character field doubles, so the wide length is 20 + 9 = 29 rather than 38.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESUC", Length=19, Length2=29)]
    public class BAPIESUC : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        [RfcFieldAttribute(AbapName="LIMIT", RfcType=RFCTYPE.RFCTYPE_BCD, Length=9, Length2=9, Offset=10, Offset2=20, Decimals=2)]
        public decimal Limit { get; set; }
    }

    /// <summary>
    /// The same shape as BAPIESUC, differing only in the ABAP names of the structure and of its
    /// second field. The table indexers cast to their exact row class, so a BAPIESUC put into
    /// BAPIESUHTable through the base List fails when read back.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESUH", Length=19, Length2=29)]
    public class BAPIESUH : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        [RfcFieldAttribute(AbapName="SUMLIMIT", RfcType=RFCTYPE.RFCTYPE_BCD, Length=9, Length2=9, Offset=10, Offset2=20, Decimals=2)]
        public decimal Sumlimit { get; set; }
    }

    /// <summary>
    /// Keyed by PCKG_NO and LINE_NO, both ten-digit NUMC text, followed by 40 characters. The row
    /// is 60 bytes of character data, so the wide length is 120.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESLL", Length=60, Length2=120)]
    public class BAPIESLL : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        [RfcFieldAttribute(AbapName="LINE_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=10, Offset2=20)]
        public string Line_No { get; set; }

        [RfcFieldAttribute(AbapName="SHORT_TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=20, Offset2=40)]
        public string Short_Text { get; set; }
    }

    /// <summary>
    /// Starts with LINE_NO rather than PCKG_NO, so TEXT_ID moves to offset 10 and the 132-character
    /// TEXT_LINE runs from 14 to 146.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESLLTX", Length=146, Length2=292)]
    public class BAPIESLLTX : SAPStructure
    {
        [RfcFieldAttribute(AbapName="LINE_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Line_No { get; set; }

        [RfcFieldAttribute(AbapName="TEXT_ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=10, Offset2=20)]
        public string Text_Id { get; set; }

        [RfcFieldAttribute(AbapName="TEXT_LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=132, Length2=264, Offset=14, Offset2=28)]
        public string Text_Line { get; set; }
    }

    /// <summary>
    /// PCKG_NO and LINE_NO followed by a two-digit SERIAL_NO, the same width as SERIAL_NO in
    /// BAPIEBKN.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESKL", Length=22, Length2=44)]
    public class BAPIESKL : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        [RfcFieldAttribute(AbapName="LINE_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=10, Offset2=20)]
        public string Line_No { get; set; }

        [RfcFieldAttribute(AbapName="SERIAL_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=2, Length2=4, Offset=20, Offset2=40)]
        public string Serial_No { get; set; }
    }

    /// <summary>
    /// Row layout for the Return table. TYPE is one character at offset 0 and MESSAGE takes 220 of
    /// the 252 bytes. LOG_MSG_NO is six-digit NUMC text, so its leading zeros are part of the
    /// value.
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

        [RfcFieldAttribute(AbapName="LOG_MSG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=6, Length2=12, Offset=246, Offset2=492)]
        public string Log_Msg_No { get; set; }
    }

    /// <summary>
    /// Typed list of BAPIEBAN rows over SAPTable's untyped List. GetElementType and CreateNewRow
    /// report and build the row class. The indexer casts on read, so a foreign object placed
    /// through the base List throws InvalidCastException only when it is read back here. Add
    /// returns the index that IList.Add reports.
    /// </summary>
    [Serializable]
    public class BAPIEBANTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEBAN); }
        public override object CreateNewRow() { return new BAPIEBAN(); }
        public BAPIEBAN this[int index] { get { return (BAPIEBAN)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEBAN value) { return List.Add(value); }
        public void Insert(int index, BAPIEBAN value) { List.Insert(index, value); }
        public int IndexOf(BAPIEBAN value) { return List.IndexOf(value); }
        public bool Contains(BAPIEBAN value) { return List.Contains(value); }
        public void Remove(BAPIEBAN value) { List.Remove(value); }
        public void CopyTo(BAPIEBAN[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// The same wrapper for BAPIEBANTX rows, the type used by the Requisition_Text parameter and by
    /// results[7].
    /// </summary>
    [Serializable]
    public class BAPIEBANTXTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEBANTX); }
        public override object CreateNewRow() { return new BAPIEBANTX(); }
        public BAPIEBANTX this[int index] { get { return (BAPIEBANTX)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEBANTX value) { return List.Add(value); }
        public void Insert(int index, BAPIEBANTX value) { List.Insert(index, value); }
        public int IndexOf(BAPIEBANTX value) { return List.IndexOf(value); }
        public bool Contains(BAPIEBANTX value) { return List.Contains(value); }
        public void Remove(BAPIEBANTX value) { List.Remove(value); }
        public void CopyTo(BAPIEBANTX[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Wrapper for BAPIEBKN rows, used by Requisition_Account_Assignment and results[0].
    /// </summary>
    [Serializable]
    public class BAPIEBKNTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEBKN); }
        public override object CreateNewRow() { return new BAPIEBKN(); }
        public BAPIEBKN this[int index] { get { return (BAPIEBKN)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEBKN value) { return List.Add(value); }
        public void Insert(int index, BAPIEBKN value) { List.Insert(index, value); }
        public int IndexOf(BAPIEBKN value) { return List.IndexOf(value); }
        public bool Contains(BAPIEBKN value) { return List.Contains(value); }
        public void Remove(BAPIEBKN value) { List.Remove(value); }
        public void CopyTo(BAPIEBKN[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Wrapper for BAPIESUC rows, used by Requisition_Contract_Limits and results[1].
    /// </summary>
    [Serializable]
    public class BAPIESUCTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIESUC); }
        public override object CreateNewRow() { return new BAPIESUC(); }
        public BAPIESUC this[int index] { get { return (BAPIESUC)List[index]; } set { List[index] = value; } }
        public int Add(BAPIESUC value) { return List.Add(value); }
        public void Insert(int index, BAPIESUC value) { List.Insert(index, value); }
        public int IndexOf(BAPIESUC value) { return List.IndexOf(value); }
        public bool Contains(BAPIESUC value) { return List.Contains(value); }
        public void Remove(BAPIESUC value) { List.Remove(value); }
        public void CopyTo(BAPIESUC[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Wrapper for BAPIESUH rows, used by Requisition_Limits and results[3].
    /// </summary>
    [Serializable]
    public class BAPIESUHTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIESUH); }
        public override object CreateNewRow() { return new BAPIESUH(); }
        public BAPIESUH this[int index] { get { return (BAPIESUH)List[index]; } set { List[index] = value; } }
        public int Add(BAPIESUH value) { return List.Add(value); }
        public void Insert(int index, BAPIESUH value) { List.Insert(index, value); }
        public int IndexOf(BAPIESUH value) { return List.IndexOf(value); }
        public bool Contains(BAPIESUH value) { return List.Contains(value); }
        public void Remove(BAPIESUH value) { List.Remove(value); }
        public void CopyTo(BAPIESUH[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Wrapper for BAPIESLL rows, used by Requisition_Services and results[4].
    /// </summary>
    [Serializable]
    public class BAPIESLLTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIESLL); }
        public override object CreateNewRow() { return new BAPIESLL(); }
        public BAPIESLL this[int index] { get { return (BAPIESLL)List[index]; } set { List[index] = value; } }
        public int Add(BAPIESLL value) { return List.Add(value); }
        public void Insert(int index, BAPIESLL value) { List.Insert(index, value); }
        public int IndexOf(BAPIESLL value) { return List.IndexOf(value); }
        public bool Contains(BAPIESLL value) { return List.Contains(value); }
        public void Remove(BAPIESLL value) { List.Remove(value); }
        public void CopyTo(BAPIESLL[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Wrapper for BAPIESLLTX rows, used by Requisition_Services_Texts and results[5].
    /// </summary>
    [Serializable]
    public class BAPIESLLTXTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIESLLTX); }
        public override object CreateNewRow() { return new BAPIESLLTX(); }
        public BAPIESLLTX this[int index] { get { return (BAPIESLLTX)List[index]; } set { List[index] = value; } }
        public int Add(BAPIESLLTX value) { return List.Add(value); }
        public void Insert(int index, BAPIESLLTX value) { List.Insert(index, value); }
        public int IndexOf(BAPIESLLTX value) { return List.IndexOf(value); }
        public bool Contains(BAPIESLLTX value) { return List.Contains(value); }
        public void Remove(BAPIESLLTX value) { List.Remove(value); }
        public void CopyTo(BAPIESLLTX[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Wrapper for BAPIESKL rows, used by Requisition_Srv_Accass_Values and results[6].
    /// </summary>
    [Serializable]
    public class BAPIESKLTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIESKL); }
        public override object CreateNewRow() { return new BAPIESKL(); }
        public BAPIESKL this[int index] { get { return (BAPIESKL)List[index]; } set { List[index] = value; } }
        public int Add(BAPIESKL value) { return List.Add(value); }
        public void Insert(int index, BAPIESKL value) { List.Insert(index, value); }
        public int IndexOf(BAPIESKL value) { return List.IndexOf(value); }
        public bool Contains(BAPIESKL value) { return List.Contains(value); }
        public void Remove(BAPIESKL value) { List.Remove(value); }
        public void CopyTo(BAPIESKL[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Wrapper for BAPIRETURN rows, used by Return and results[8], the last slot the call reads.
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
