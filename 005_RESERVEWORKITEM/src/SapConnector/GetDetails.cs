// RFC client proxy in the style of the NCo 2.0 generator, shaped to its callers in 003/004.
namespace SapConnector
{
    using System;
    using System.ComponentModel;
    using SAP.Connector;

    /// <summary>Client proxy for the RFC function BAPI_PO_GETDETAIL. The exporting structures are declared ref, as the callers pass them.</summary>
    [Serializable]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class GetDetails : SAPClient
    {
        /// <summary>
        /// The three constructors forward to SAPClient: with nothing, with a connection string
        /// passed on unchecked, or with a container for System.ComponentModel use.
        /// </summary>
        public GetDetails() { }

        public GetDetails(string connectionString) : base(connectionString) { }

        public GetDetails(IContainer container) : base(container) { }

        /// <summary>
        /// The inputs are ten one-character optional flags plus the required ten-character
        /// PURCHASEORDER. PO_ADDRESS and PO_HEADER are structures, and the other fifteen parameters
        /// are Optional tables. Below, "wide" means the Length2/Offset2 layout, where each
        /// character takes two bytes.
        /// </summary>
        [RfcMethodAttribute(AbapName="BAPI_PO_GETDETAIL")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BAPI_PO_GETDETAIL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="BAPI_PO_GETDETAIL", ResponseElementName="BAPI_PO_GETDETAIL.Response")]
        public virtual void Bapi_Po_Getdetail(
            [RfcParameterAttribute(AbapName="ACCOUNT_ASSIGNMENT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Account_Assignment,
            [RfcParameterAttribute(AbapName="CONFIRMATIONS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Confirmations,
            [RfcParameterAttribute(AbapName="EXTENSIONS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Extensions,
            [RfcParameterAttribute(AbapName="HEADER_TEXTS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Header_Texts,
            [RfcParameterAttribute(AbapName="HISTORY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string History,
            [RfcParameterAttribute(AbapName="ITEMS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Items,
            [RfcParameterAttribute(AbapName="ITEM_TEXTS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Item_Texts,
            [RfcParameterAttribute(AbapName="PURCHASEORDER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Optional=false, Direction=RFCINOUT.IN)] string Purchaseorder,
            [RfcParameterAttribute(AbapName="SCHEDULES", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Schedules,
            [RfcParameterAttribute(AbapName="SERVICES", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Services,
            [RfcParameterAttribute(AbapName="SERVICE_TEXTS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] string Service_Texts,
            [RfcParameterAttribute(AbapName="PO_ADDRESS", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] ref BAPIADDRESS Po_Address,
            [RfcParameterAttribute(AbapName="PO_HEADER", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] ref BAPIEKKOL Po_Header,
            [RfcParameterAttribute(AbapName="EXTENSIONOUT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIPAREXTable Extensionout,
            [RfcParameterAttribute(AbapName="PO_HEADER_TEXTS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKKOTXTable Po_Header_Texts,
            [RfcParameterAttribute(AbapName="PO_ITEM_ACCOUNT_ASSIGNMENT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKKNTable Po_Item_Account_Assignment,
            [RfcParameterAttribute(AbapName="PO_ITEM_CONFIRMATIONS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKESTable Po_Item_Confirmations,
            [RfcParameterAttribute(AbapName="PO_ITEM_CONTRACT_LIMITS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESUCTable Po_Item_Contract_Limits,
            [RfcParameterAttribute(AbapName="PO_ITEM_HISTORY", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKBETable Po_Item_History,
            [RfcParameterAttribute(AbapName="PO_ITEM_HISTORY_TOTALS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKBESTable Po_Item_History_Totals,
            [RfcParameterAttribute(AbapName="PO_ITEM_LIMITS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESUHTable Po_Item_Limits,
            [RfcParameterAttribute(AbapName="PO_ITEM_SCHEDULES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKETTable Po_Item_Schedules,
            [RfcParameterAttribute(AbapName="PO_ITEM_SERVICES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESLLTable Po_Item_Services,
            [RfcParameterAttribute(AbapName="PO_ITEM_SRV_ACCASS_VALUES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESKLTable Po_Item_Srv_Accass_Values,
            [RfcParameterAttribute(AbapName="PO_ITEM_TEXTS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKPOTXTable Po_Item_Texts,
            [RfcParameterAttribute(AbapName="PO_ITEMS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIEKPOTable Po_Items,
            [RfcParameterAttribute(AbapName="PO_SERVICES_TEXTS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIESLLTXTable Po_Services_Texts,
            [RfcParameterAttribute(AbapName="RETURN", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] ref BAPIRETURNTable Return)
        {
            // SAPInvoke receives 26 values in declaration order: the eleven IN arguments, then the
            // fifteen INOUT tables ending with RETURN. PO_ADDRESS and PO_HEADER are OUT and are
            // not in the array, so the structures the caller passes by ref are never sent.
            object[] results = this.SAPInvoke("Bapi_Po_Getdetail", new object[] {
                        Account_Assignment,
                        Confirmations,
                        Extensions,
                        Header_Texts,
                        History,
                        Items,
                        Item_Texts,
                        Purchaseorder,
                        Schedules,
                        Services,
                        Service_Texts,
                        Extensionout,
                        Po_Header_Texts,
                        Po_Item_Account_Assignment,
                        Po_Item_Confirmations,
                        Po_Item_Contract_Limits,
                        Po_Item_History,
                        Po_Item_History_Totals,
                        Po_Item_Limits,
                        Po_Item_Schedules,
                        Po_Item_Services,
                        Po_Item_Srv_Accass_Values,
                        Po_Item_Texts,
                        Po_Items,
                        Po_Services_Texts,
                        Return});
            // The 17 result slots hold the two OUT structures first (0 and 1), then the fifteen
            // tables in the order they were sent (2 to 16). Inserting or removing a parameter
            // shifts every later index, and a mismatched cast throws InvalidCastException.
            Po_Address = ((BAPIADDRESS)(results[0]));
            // The caller's Po_Header variable is overwritten here, so a structure it passed in is
            // dropped, not filled in.
            Po_Header = ((BAPIEKKOL)(results[1]));
            // From here on, each table reference the caller passed is replaced by the returned
            // one, in the same order as in the request.
            Extensionout = ((BAPIPAREXTable)(results[2]));
            Po_Header_Texts = ((BAPIEKKOTXTable)(results[3]));
            Po_Item_Account_Assignment = ((BAPIEKKNTable)(results[4]));
            Po_Item_Confirmations = ((BAPIEKESTable)(results[5]));
            Po_Item_Contract_Limits = ((BAPIESUCTable)(results[6]));
            Po_Item_History = ((BAPIEKBETable)(results[7]));
            Po_Item_History_Totals = ((BAPIEKBESTable)(results[8]));
            Po_Item_Limits = ((BAPIESUHTable)(results[9]));
            // Slot 10 is PO_ITEM_SCHEDULES: ten parameters precede it in the result, namely the
            // two structures and the eight tables from EXTENSIONOUT to PO_ITEM_LIMITS.
            Po_Item_Schedules = ((BAPIEKETTable)(results[10]));
            Po_Item_Services = ((BAPIESLLTable)(results[11]));
            Po_Item_Srv_Accass_Values = ((BAPIESKLTable)(results[12]));
            Po_Item_Texts = ((BAPIEKPOTXTable)(results[13]));
            // Slot 14 is two structures plus the twelve tables before PO_ITEMS, from EXTENSIONOUT
            // to PO_ITEM_TEXTS.
            Po_Items = ((BAPIEKPOTable)(results[14]));
            Po_Services_Texts = ((BAPIESLLTXTable)(results[15]));
            // RETURN is last, at slot 16, both in the request and in the result.
            Return = ((BAPIRETURNTable)(results[16]));
        }
    }

    /// <summary>
    /// PO_HEADER row: 104 characters of text back to back, then an 8-byte packed TARGET_VAL, 112 in
    /// all. Wide, the text doubles to 208 while the packed field keeps its 8 bytes, so Length2 is
    /// 216, not 224.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKKOL", Length=112, Length2=216)]
    public class BAPIEKKOL : SAPStructure
    {
        /// <summary>
        /// Ten characters at offset 0, the same width as the PURCHASEORDER input.
        /// </summary>
        [RfcFieldAttribute(AbapName="PO_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Po_Number { get; set; }

        /// <summary>
        /// Four characters right after the 10-character number, so offset 10 and wide offset 20.
        /// </summary>
        [RfcFieldAttribute(AbapName="DOC_TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=10, Offset2=20)]
        public string Doc_Type { get; set; }

        /// <summary>
        /// A DATE field held as an eight-character string, not a DateTime, so callers parse it
        /// themselves. Since 14 + 8 = 22, CREATED_BY starts at 22.
        /// </summary>
        [RfcFieldAttribute(AbapName="CREATED_ON", RfcType=RFCTYPE.RFCTYPE_DATE, Length=8, Length2=16, Offset=14, Offset2=28)]
        public string Created_On { get; set; }

        /// <summary>
        /// Twelve characters at 22, so VENDOR starts at 34.
        /// </summary>
        [RfcFieldAttribute(AbapName="CREATED_BY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=22, Offset2=44)]
        public string Created_By { get; set; }

        /// <summary>
        /// Ten characters at 34 (wide 68), followed by the 35-character vendor name.
        /// </summary>
        [RfcFieldAttribute(AbapName="VENDOR", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=34, Offset2=68)]
        public string Vendor { get; set; }

        /// <summary>
        /// 35 characters at 44, so PURCH_ORG starts at 79. Its wide offset 158 is simply twice
        /// that, because only text precedes it.
        /// </summary>
        [RfcFieldAttribute(AbapName="VEND_NAME", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=35, Length2=70, Offset=44, Offset2=88)]
        public string Vend_Name { get; set; }

        [RfcFieldAttribute(AbapName="PURCH_ORG", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=79, Offset2=158)]
        public string Purch_Org { get; set; }

        /// <summary>
        /// Three characters at 83, after PURCH_ORG's four.
        /// </summary>
        [RfcFieldAttribute(AbapName="PUR_GROUP", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=3, Length2=6, Offset=83, Offset2=166)]
        public string Pur_Group { get; set; }

        /// <summary>
        /// Five characters at 86 (wide 172), following PUR_GROUP's three at 83.
        /// </summary>
        [RfcFieldAttribute(AbapName="CURRENCY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=5, Length2=10, Offset=86, Offset2=172)]
        public string Currency { get; set; }

        /// <summary>
        /// Twelve characters at 91 (wide 182), leaving REL_IND at 103.
        /// </summary>
        [RfcFieldAttribute(AbapName="OUR_REF", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=91, Offset2=182)]
        public string Our_Ref { get; set; }

        /// <summary>
        /// A single character at 103, the last text field; its wide offset 206 is still twice the
        /// narrow one.
        /// </summary>
        [RfcFieldAttribute(AbapName="REL_IND", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=103, Offset2=206)]
        public string Rel_Ind { get; set; }

        /// <summary>
        /// Packed BCD of 8 bytes holds 15 digits, and Decimals=2 leaves 13 before the point. Its
        /// Length2 stays 8, and its wide offset 208 is REL_IND's 206 plus 2.
        /// </summary>
        [RfcFieldAttribute(AbapName="TARGET_VAL", RfcType=RFCTYPE.RFCTYPE_BCD, Length=8, Length2=8, Offset=104, Offset2=208, Decimals=2)]
        public decimal Target_Val { get; set; }
    }

    /// <summary>
    /// PO_ADDRESS row of nine character fields totalling 205. With no packed field, every Offset2
    /// and Length2 is exactly double, 410 overall.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIADDRESS", Length=205, Length2=410)]
    public class BAPIADDRESS : SAPStructure
    {
        /// <summary>
        /// Forty characters at 0, so STREET starts at 40.
        /// </summary>
        [RfcFieldAttribute(AbapName="NAME", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=0, Offset2=0)]
        public string Name { get; set; }

        /// <summary>
        /// Sixty characters at 40, bringing COUNTRY to 100.
        /// </summary>
        [RfcFieldAttribute(AbapName="STREET", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=60, Length2=120, Offset=40, Offset2=80)]
        public string Street { get; set; }

        /// <summary>
        /// Three characters at 100 = 40 + 60 (wide 200).
        /// </summary>
        [RfcFieldAttribute(AbapName="COUNTRY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=3, Length2=6, Offset=100, Offset2=200)]
        public string Country { get; set; }

        /// <summary>
        /// Ten characters at 103, right after COUNTRY's three.
        /// </summary>
        [RfcFieldAttribute(AbapName="POST_CODE1", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=103, Offset2=206)]
        public string Post_Code1 { get; set; }

        /// <summary>
        /// Twelve characters at 113, after the ten-character postcode.
        /// </summary>
        [RfcFieldAttribute(AbapName="CITY_CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=113, Offset2=226)]
        public string City_Code { get; set; }

        /// <summary>
        /// Thirty characters at 125 = 113 + 12; the extension that follows is a separate
        /// 10-character field.
        /// </summary>
        [RfcFieldAttribute(AbapName="TEL_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=30, Length2=60, Offset=125, Offset2=250)]
        public string Tel_Number { get; set; }

        [RfcFieldAttribute(AbapName="TEL_EXTENS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=155, Offset2=310)]
        public string Tel_Extens { get; set; }

        /// <summary>
        /// Thirty characters at 165, which is the telephone extension's 155 plus 10.
        /// </summary>
        [RfcFieldAttribute(AbapName="FAX_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=30, Length2=60, Offset=165, Offset2=330)]
        public string Fax_Number { get; set; }

        /// <summary>
        /// The last field: 195 + 10 = 205, the structure Length.
        /// </summary>
        [RfcFieldAttribute(AbapName="FAX_EXTENS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=195, Offset2=390)]
        public string Fax_Extens { get; set; }
    }

    /// <summary>
    /// EXTENSIONOUT row: a 30-character STRUCTURE and a 240-character VALUEPART1, 270 in all (540
    /// wide).
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIPAREX", Length=270, Length2=540)]
    public class BAPIPAREX : SAPStructure
    {
        [RfcFieldAttribute(AbapName="STRUCTURE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=30, Length2=60, Offset=0, Offset2=0)]
        public string Structure { get; set; }

        /// <summary>
        /// Only one value part is declared, so each row carries at most 240 characters of value.
        /// </summary>
        [RfcFieldAttribute(AbapName="VALUEPART1", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=240, Length2=480, Offset=30, Offset2=60)]
        public string Valuepart1 { get; set; }
    }

    /// <summary>
    /// PO_HEADER_TEXTS row: PO_NUMBER 10, TEXT_ID 4, TEXT_FORM 2 and TEXT_LINE 132, back to back,
    /// 148 (296 wide).
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKKOTX", Length=148, Length2=296)]
    public class BAPIEKKOTX : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Po_Number { get; set; }

        /// <summary>
        /// Four characters at 10, directly after the PO number.
        /// </summary>
        [RfcFieldAttribute(AbapName="TEXT_ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=10, Offset2=20)]
        public string Text_Id { get; set; }

        /// <summary>
        /// Two characters at 14, so TEXT_LINE starts at 16.
        /// </summary>
        [RfcFieldAttribute(AbapName="TEXT_FORM", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=14, Offset2=28)]
        public string Text_Form { get; set; }

        /// <summary>
        /// One line starting at 16 = 10 + 4 + 2; a row holds at most 132 characters of text.
        /// </summary>
        [RfcFieldAttribute(AbapName="TEXT_LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=132, Length2=264, Offset=16, Offset2=32)]
        public string Text_Line { get; set; }
    }

    /// <summary>
    /// PO_ITEM_ACCOUNT_ASSIGNMENT row with only three key fields, 10 + 5 + 2 = 17 characters (34
    /// wide).
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKKN", Length=17, Length2=34)]
    public class BAPIEKKN : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Po_Number { get; set; }

        /// <summary>
        /// A five-digit NUM exposed as string. The same item-number width appears in the item,
        /// schedule, confirmation, history and text rows.
        /// </summary>
        [RfcFieldAttribute(AbapName="PO_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Po_Item { get; set; }

        /// <summary>
        /// Two digits here, whereas SERIAL_NO in BAPIEKES and BAPIEKET has four, so these values do
        /// not share a width.
        /// </summary>
        [RfcFieldAttribute(AbapName="SERIAL_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=2, Length2=4, Offset=15, Offset2=30)]
        public string Serial_No { get; set; }
    }

    /// <summary>
    /// PO_ITEM_CONFIRMATIONS row: 17 characters of text (5 + 4 + 8), then a 7-byte packed QUANTITY,
    /// 24 in all. Wide, the text becomes 34 and the total 41.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKES", Length=24, Length2=41)]
    public class BAPIEKES : SAPStructure
    {
        /// <summary>
        /// Five NUM digits as text at 0, the row's first field.
        /// </summary>
        [RfcFieldAttribute(AbapName="PO_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=0, Offset2=0)]
        public string Po_Item { get; set; }

        /// <summary>
        /// Four NUM digits at offset 5, directly after the five-digit item number.
        /// </summary>
        [RfcFieldAttribute(AbapName="SERIAL_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=4, Length2=8, Offset=5, Offset2=10)]
        public string Serial_No { get; set; }

        /// <summary>
        /// An eight-character DATE string at 9 (wide 18).
        /// </summary>
        [RfcFieldAttribute(AbapName="DELIV_DATE", RfcType=RFCTYPE.RFCTYPE_DATE, Length=8, Length2=16, Offset=9, Offset2=18)]
        public string Deliv_Date { get; set; }

        /// <summary>
        /// Seven packed bytes hold 13 digits; with Decimals=3 that is 10 before the point and 3
        /// after. Offset2 34 is twice 17 because only text comes first.
        /// </summary>
        [RfcFieldAttribute(AbapName="QUANTITY", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=17, Offset2=34, Decimals=3)]
        public decimal Quantity { get; set; }
    }

    /// <summary>
    /// PO_ITEM_CONTRACT_LIMITS row: a 10-digit PCKG_NO, then a 9-byte packed LIMIT. It is 19 narrow
    /// and 20 + 9 = 29 wide.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESUC", Length=19, Length2=29)]
    public class BAPIESUC : SAPStructure
    {
        /// <summary>
        /// Ten NUM digits at offset 0, held as text, not a number.
        /// </summary>
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        /// <summary>
        /// Nine packed bytes hold 17 digits, and Decimals=2 leaves 15 before the point.
        /// </summary>
        [RfcFieldAttribute(AbapName="LIMIT", RfcType=RFCTYPE.RFCTYPE_BCD, Length=9, Length2=9, Offset=10, Offset2=20, Decimals=2)]
        public decimal Limit { get; set; }
    }

    /// <summary>
    /// PO_ITEM_HISTORY row: PO_ITEM 5 and MAT_DOC 10, then a 7-byte packed QUANTITY at 15. It is 22
    /// narrow and 30 + 7 = 37 wide.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKBE", Length=22, Length2=37)]
    public class BAPIEKBE : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=0, Offset2=0)]
        public string Po_Item { get; set; }

        /// <summary>
        /// Ten characters at 5 (wide 10), ending the text part at 15.
        /// </summary>
        [RfcFieldAttribute(AbapName="MAT_DOC", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=5, Offset2=10)]
        public string Mat_Doc { get; set; }

        /// <summary>
        /// Seven packed bytes at 15 with 3 decimals; the wide offset 30 is 2 × 15 because only text
        /// precedes it.
        /// </summary>
        [RfcFieldAttribute(AbapName="QUANTITY", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=15, Offset2=30, Decimals=3)]
        public decimal Quantity { get; set; }
    }

    /// <summary>
    /// PO_ITEM_HISTORY_TOTALS row: a five-digit item, then a 7-byte packed DELIV_QTY, 12 narrow and
    /// 17 wide.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKBES", Length=12, Length2=17)]
    public class BAPIEKBES : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=0, Offset2=0)]
        public string Po_Item { get; set; }

        /// <summary>
        /// Three decimals, as in the other quantities, so 10 digits before the point.
        /// </summary>
        [RfcFieldAttribute(AbapName="DELIV_QTY", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=5, Offset2=10, Decimals=3)]
        public decimal Deliv_Qty { get; set; }
    }

    /// <summary>
    /// PO_ITEM_LIMITS row, laid out exactly like BAPIESUC but with SUMLIMIT in place of LIMIT. The
    /// two are separate classes, so rows of one cannot go into the other's table.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESUH", Length=19, Length2=29)]
    public class BAPIESUH : SAPStructure
    {
        /// <summary>
        /// A ten-digit NUM package number as text at 0, as in BAPIESUC.
        /// </summary>
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        /// <summary>
        /// Nine packed bytes, 17 digits, 2 of them decimals.
        /// </summary>
        [RfcFieldAttribute(AbapName="SUMLIMIT", RfcType=RFCTYPE.RFCTYPE_BCD, Length=9, Length2=9, Offset=10, Offset2=20, Decimals=2)]
        public decimal Sumlimit { get; set; }
    }

    /// <summary>
    /// PO_ITEM_SCHEDULES row with the same four fields, offsets and lengths as BAPIEKES, yet a
    /// distinct type; BAPIEKETTable accepts only this class.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKET", Length=24, Length2=41)]
    public class BAPIEKET : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=0, Offset2=0)]
        public string Po_Item { get; set; }

        [RfcFieldAttribute(AbapName="SERIAL_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=4, Length2=8, Offset=5, Offset2=10)]
        public string Serial_No { get; set; }

        /// <summary>
        /// A DATE string at 9 (wide 18), after the five-digit item and the four-digit serial.
        /// </summary>
        [RfcFieldAttribute(AbapName="DELIV_DATE", RfcType=RFCTYPE.RFCTYPE_DATE, Length=8, Length2=16, Offset=9, Offset2=18)]
        public string Deliv_Date { get; set; }

        /// <summary>
        /// Packed quantity at 17 (Offset2 34): 13 digits, 3 after the point.
        /// </summary>
        [RfcFieldAttribute(AbapName="QUANTITY", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=17, Offset2=34, Decimals=3)]
        public decimal Quantity { get; set; }
    }

    /// <summary>
    /// PO_ITEM_SERVICES row: two 10-digit NUM keys and a 40-character SHORT_TEXT, 60 in all, with
    /// every size doubled for the wide 120.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESLL", Length=60, Length2=120)]
    public class BAPIESLL : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        /// <summary>
        /// A ten-digit NUM line number held as text at 10.
        /// </summary>
        [RfcFieldAttribute(AbapName="LINE_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=10, Offset2=20)]
        public string Line_No { get; set; }

        /// <summary>
        /// Forty characters at 20 (wide 40), ending the row at 60.
        /// </summary>
        [RfcFieldAttribute(AbapName="SHORT_TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=20, Offset2=40)]
        public string Short_Text { get; set; }
    }

    /// <summary>
    /// PO_ITEM_SRV_ACCASS_VALUES row: PCKG_NO and LINE_NO as in BAPIESLL, then a two-digit
    /// SERIAL_NO at 20, 22 in all (44 wide).
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESKL", Length=22, Length2=44)]
    public class BAPIESKL : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PCKG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Pckg_No { get; set; }

        [RfcFieldAttribute(AbapName="LINE_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=10, Offset2=20)]
        public string Line_No { get; set; }

        /// <summary>
        /// Two NUM digits at 20; the row ends at 22.
        /// </summary>
        [RfcFieldAttribute(AbapName="SERIAL_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=2, Length2=4, Offset=20, Offset2=40)]
        public string Serial_No { get; set; }
    }

    /// <summary>
    /// PO_ITEM_TEXTS row: number 10, item 5, TEXT_ID 4, TEXT_FORM 2 and a 132-character TEXT_LINE
    /// at 21, totalling 153 (306 wide).
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKPOTX", Length=153, Length2=306)]
    public class BAPIEKPOTX : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Po_Number { get; set; }

        /// <summary>
        /// A five-digit NUM item at 10, after the ten-character PO number.
        /// </summary>
        [RfcFieldAttribute(AbapName="PO_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Po_Item { get; set; }

        [RfcFieldAttribute(AbapName="TEXT_ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=15, Offset2=30)]
        public string Text_Id { get; set; }

        [RfcFieldAttribute(AbapName="TEXT_FORM", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=19, Offset2=38)]
        public string Text_Form { get; set; }

        /// <summary>
        /// Starts at 21 = 10 + 5 + 4 + 2, five characters later than in BAPIEKKOTX because of the
        /// item number.
        /// </summary>
        [RfcFieldAttribute(AbapName="TEXT_LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=132, Length2=264, Offset=21, Offset2=42)]
        public string Text_Line { get; set; }
    }

    /// <summary>
    /// PO_ITEMS row: 56 characters of text followed by four 7-byte packed amounts, 56 + 28 = 84.
    /// Wide, the text doubles to 112 and the amounts stay 28, giving 140.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIEKPO", Length=84, Length2=140)]
    public class BAPIEKPO : SAPStructure
    {
        [RfcFieldAttribute(AbapName="PO_NUMBER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Po_Number { get; set; }

        [RfcFieldAttribute(AbapName="PO_ITEM", RfcType=RFCTYPE.RFCTYPE_NUM, Length=5, Length2=10, Offset=10, Offset2=20)]
        public string Po_Item { get; set; }

        /// <summary>
        /// One character at 15, between the item number and the 40-character SHORT_TEXT.
        /// </summary>
        [RfcFieldAttribute(AbapName="DELETE_IND", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=15, Offset2=30)]
        public string Delete_Ind { get; set; }

        /// <summary>
        /// Forty characters at 16, ending the text part at 56.
        /// </summary>
        [RfcFieldAttribute(AbapName="SHORT_TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=16, Offset2=32)]
        public string Short_Text { get; set; }

        /// <summary>
        /// The first packed field, at 56 (wide 112): 13 digits with 3 decimals.
        /// </summary>
        [RfcFieldAttribute(AbapName="QUANTITY", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=56, Offset2=112, Decimals=3)]
        public decimal Quantity { get; set; }

        /// <summary>
        /// Offset2 here is 119 = 112 + 7, not 126 = 2 × 63, because the packed QUANTITY before it
        /// does not double in the wide layout.
        /// </summary>
        [RfcFieldAttribute(AbapName="GROS_VALUE", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=63, Offset2=119, Decimals=2)]
        public decimal Gros_Value { get; set; }

        /// <summary>
        /// Seven packed bytes with 2 decimals, so 11 digits before the point; the next field begins
        /// 7 bytes on in both layouts.
        /// </summary>
        [RfcFieldAttribute(AbapName="EFF_VALUE", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=70, Offset2=126, Decimals=2)]
        public decimal Eff_Value { get; set; }

        /// <summary>
        /// The last field: 77 + 7 = 84 and 133 + 7 = 140, the two structure lengths.
        /// </summary>
        [RfcFieldAttribute(AbapName="NOND_ITAX", RfcType=RFCTYPE.RFCTYPE_BCD, Length=7, Length2=7, Offset=77, Offset2=133, Decimals=2)]
        public decimal Nond_Itax { get; set; }
    }

    /// <summary>
    /// PO_SERVICES_TEXTS row: a 10-digit LINE_NO, a 4-character TEXT_ID and a 132-character
    /// TEXT_LINE, 146 (292 wide). Unlike BAPIEKPOTX it has no TEXT_FORM.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIESLLTX", Length=146, Length2=292)]
    public class BAPIESLLTX : SAPStructure
    {
        [RfcFieldAttribute(AbapName="LINE_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=10, Length2=20, Offset=0, Offset2=0)]
        public string Line_No { get; set; }

        [RfcFieldAttribute(AbapName="TEXT_ID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=10, Offset2=20)]
        public string Text_Id { get; set; }

        /// <summary>
        /// 132 characters at 14 = 10 + 4; wide, it runs from 28 to 292.
        /// </summary>
        [RfcFieldAttribute(AbapName="TEXT_LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=132, Length2=264, Offset=14, Offset2=28)]
        public string Text_Line { get; set; }
    }

    /// <summary>
    /// RETURN row for this proxy. It has the same layout as the BAPIRETURN classes of the release
    /// proxies but is declared in SapConnector, so the compiler treats it as a different type.
    /// </summary>
    [Serializable]
    [RfcStructureAttribute(AbapName="BAPIRETURN", Length=252, Length2=504)]
    public class BAPIRETURN : SAPStructure
    {
        [RfcFieldAttribute(AbapName="TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        public string Type { get; set; }

        /// <summary>
        /// Five characters at 1, wide from 2 to 12.
        /// </summary>
        [RfcFieldAttribute(AbapName="CODE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=5, Length2=10, Offset=1, Offset2=2)]
        public string Code { get; set; }

        /// <summary>
        /// MESSAGE is 220 characters starting at 6, after TYPE (1) and CODE (5); wide, it runs from
        /// 12 to 452.
        /// </summary>
        [RfcFieldAttribute(AbapName="MESSAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=220, Length2=440, Offset=6, Offset2=12)]
        public string Message { get; set; }

        [RfcFieldAttribute(AbapName="LOG_NO", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=226, Offset2=452)]
        public string Log_No { get; set; }

        /// <summary>
        /// NUM as string: six digits of text ending the row at 252 (504 wide).
        /// </summary>
        [RfcFieldAttribute(AbapName="LOG_MSG_NO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=6, Length2=12, Offset=246, Offset2=492)]
        public string Log_Msg_No { get; set; }
    }

    /// <summary>
    /// Typed list for EXTENSIONOUT rows. In every table class below, the indexer casts to the row
    /// type, so an object of another type in List throws InvalidCastException when read, and Add
    /// returns the index List.Add assigned.
    /// </summary>
    [Serializable]
    public class BAPIPAREXTable : SAPTable
    {
        /// <summary>
        /// GetElementType and CreateNewRow tell the SAPTable base which row class this table
        /// carries and how to make a blank one; each table must name its own row class.
        /// </summary>
        public override Type GetElementType() { return typeof(BAPIPAREX); }
        public override object CreateNewRow() { return new BAPIPAREX(); }
        public BAPIPAREX this[int index] { get { return (BAPIPAREX)List[index]; } set { List[index] = value; } }
        public int Add(BAPIPAREX value) { return List.Add(value); }
        public void Insert(int index, BAPIPAREX value) { List.Insert(index, value); }
        public int IndexOf(BAPIPAREX value) { return List.IndexOf(value); }
        public bool Contains(BAPIPAREX value) { return List.Contains(value); }
        public void Remove(BAPIPAREX value) { List.Remove(value); }
        public void CopyTo(BAPIPAREX[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_HEADER_TEXTS rows of BAPIEKKOTX.
    /// </summary>
    [Serializable]
    public class BAPIEKKOTXTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKKOTX); }
        public override object CreateNewRow() { return new BAPIEKKOTX(); }
        public BAPIEKKOTX this[int index] { get { return (BAPIEKKOTX)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKKOTX value) { return List.Add(value); }
        public void Insert(int index, BAPIEKKOTX value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKKOTX value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKKOTX value) { return List.Contains(value); }
        public void Remove(BAPIEKKOTX value) { List.Remove(value); }
        public void CopyTo(BAPIEKKOTX[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_ITEM_ACCOUNT_ASSIGNMENT rows.
    /// </summary>
    [Serializable]
    public class BAPIEKKNTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKKN); }
        public override object CreateNewRow() { return new BAPIEKKN(); }
        public BAPIEKKN this[int index] { get { return (BAPIEKKN)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKKN value) { return List.Add(value); }
        public void Insert(int index, BAPIEKKN value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKKN value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKKN value) { return List.Contains(value); }
        public void Remove(BAPIEKKN value) { List.Remove(value); }
        public void CopyTo(BAPIEKKN[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_ITEM_CONFIRMATIONS rows; it holds BAPIEKES only, not the identically laid
    /// out BAPIEKET.
    /// </summary>
    [Serializable]
    public class BAPIEKESTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKES); }
        public override object CreateNewRow() { return new BAPIEKES(); }
        public BAPIEKES this[int index] { get { return (BAPIEKES)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKES value) { return List.Add(value); }
        public void Insert(int index, BAPIEKES value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKES value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKES value) { return List.Contains(value); }
        public void Remove(BAPIEKES value) { List.Remove(value); }
        public void CopyTo(BAPIEKES[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_ITEM_CONTRACT_LIMITS rows of BAPIESUC.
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
    /// Typed list for PO_ITEM_HISTORY rows.
    /// </summary>
    [Serializable]
    public class BAPIEKBETable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKBE); }
        public override object CreateNewRow() { return new BAPIEKBE(); }
        public BAPIEKBE this[int index] { get { return (BAPIEKBE)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKBE value) { return List.Add(value); }
        public void Insert(int index, BAPIEKBE value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKBE value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKBE value) { return List.Contains(value); }
        public void Remove(BAPIEKBE value) { List.Remove(value); }
        public void CopyTo(BAPIEKBE[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_ITEM_HISTORY_TOTALS rows.
    /// </summary>
    [Serializable]
    public class BAPIEKBESTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKBES); }
        public override object CreateNewRow() { return new BAPIEKBES(); }
        public BAPIEKBES this[int index] { get { return (BAPIEKBES)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKBES value) { return List.Add(value); }
        public void Insert(int index, BAPIEKBES value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKBES value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKBES value) { return List.Contains(value); }
        public void Remove(BAPIEKBES value) { List.Remove(value); }
        public void CopyTo(BAPIEKBES[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_ITEM_LIMITS rows; BAPIESUC rows fail its cast even though they have the
    /// same shape.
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
    /// Typed list for PO_ITEM_SCHEDULES rows of BAPIEKET.
    /// </summary>
    [Serializable]
    public class BAPIEKETTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKET); }
        public override object CreateNewRow() { return new BAPIEKET(); }
        public BAPIEKET this[int index] { get { return (BAPIEKET)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKET value) { return List.Add(value); }
        public void Insert(int index, BAPIEKET value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKET value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKET value) { return List.Contains(value); }
        public void Remove(BAPIEKET value) { List.Remove(value); }
        public void CopyTo(BAPIEKET[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_ITEM_SERVICES rows.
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
    /// Typed list for PO_ITEM_SRV_ACCASS_VALUES rows.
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
    /// Typed list for PO_ITEM_TEXTS rows.
    /// </summary>
    [Serializable]
    public class BAPIEKPOTXTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKPOTX); }
        public override object CreateNewRow() { return new BAPIEKPOTX(); }
        public BAPIEKPOTX this[int index] { get { return (BAPIEKPOTX)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKPOTX value) { return List.Add(value); }
        public void Insert(int index, BAPIEKPOTX value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKPOTX value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKPOTX value) { return List.Contains(value); }
        public void Remove(BAPIEKPOTX value) { List.Remove(value); }
        public void CopyTo(BAPIEKPOTX[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_ITEMS rows.
    /// </summary>
    [Serializable]
    public class BAPIEKPOTable : SAPTable
    {
        public override Type GetElementType() { return typeof(BAPIEKPO); }
        public override object CreateNewRow() { return new BAPIEKPO(); }
        public BAPIEKPO this[int index] { get { return (BAPIEKPO)List[index]; } set { List[index] = value; } }
        public int Add(BAPIEKPO value) { return List.Add(value); }
        public void Insert(int index, BAPIEKPO value) { List.Insert(index, value); }
        public int IndexOf(BAPIEKPO value) { return List.IndexOf(value); }
        public bool Contains(BAPIEKPO value) { return List.Contains(value); }
        public void Remove(BAPIEKPO value) { List.Remove(value); }
        public void CopyTo(BAPIEKPO[] array, int index) { List.CopyTo(array, index); }
    }

    /// <summary>
    /// Typed list for PO_SERVICES_TEXTS rows.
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
    /// Typed list for RETURN rows, distinct from the BAPIRETURNTable classes in ReleaseLine,
    /// ReleasePO and ReleasePR.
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
        /// <summary>
        /// Fills array from position index onward in row order; the array needs room for every row.
        /// </summary>
        public void CopyTo(BAPIRETURN[] array, int index) { List.CopyTo(array, index); }
    }
}
