/*
 * Calls the remote function SAP_WAPI_DECISION_READ through the SAP .NET Connector and maps its
 * parameters and tables onto .NET types. Sap_Wapi_Decision_Read packs the caller's scalars and
 * three row tables into one positional array, hands it to SAPInvoke, and then copies the
 * positional results back into its out and ref parameters. The structure classes give the
 * connector the byte offset and length of every ABAP field, and the table classes are typed lists
 * whose CreateNewRow and GetElementType tell the connector which row type to build. Warning 1591,
 * about missing XML doc comments on public members, is switched off for the file and restored at
 * its end.
 */
#pragma warning disable 1591

namespace DECISION_READ {
    
    
    /// <summary>
    /// Client proxy whose attributes bind the class to the SOAP namespace for RFC functions, so the
    /// same method signature can be used for RFC and SOAP serialization.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class DECISION_READ : SAP.Connector.SAPClient {
        
        public DECISION_READ() {
        }
        
        /// <summary>
        /// Passes the connection string to SAPClient unchanged; this class does no parsing or
        /// validation of it.
        /// </summary>
        public DECISION_READ(string connectionString) : 
                base(connectionString) {
        }
        
        /// <summary>
        /// Lets the client be placed in a component container, with setup left to SAPClient.
        /// </summary>
        public DECISION_READ(System.ComponentModel.IContainer container) : 
                base(container) {
        }
        
        /// <summary>
        /// WORKITEM_ID and ALTERNATIVES are marked Optional=false, so callers must supply both,
        /// while LANGUAGE (one character) and USER (twelve characters) may be omitted; Length2 is
        /// twice Length for every parameter, as it is for every field below.
        /// </summary>
        [SAP.Connector.RfcMethodAttribute(AbapName="SAP_WAPI_DECISION_READ")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SAP_WAPI_DECISION_READ", RequestNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="SAP_WAPI_DECISION_READ", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="SAP_WAPI_DECISION_READ.Response")]
        public virtual void Sap_Wapi_Decision_Read(
                    [SAP.Connector.RfcParameterAttribute(AbapName="LANGUAGE", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=SAP.Connector.RFCINOUT.IN, Length=1, Length2=2)] 
                    [System.Xml.Serialization.XmlElement("LANGUAGE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Language, 
                    [SAP.Connector.RfcParameterAttribute(AbapName="USER", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=SAP.Connector.RFCINOUT.IN, Length=12, Length2=24)] 
                    [System.Xml.Serialization.XmlElement("USER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string User, 
                    [SAP.Connector.RfcParameterAttribute(AbapName="WORKITEM_ID", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_NUM, Optional=false, Direction=SAP.Connector.RFCINOUT.IN, Length=12, Length2=24)] 
                    [System.Xml.Serialization.XmlElement("WORKITEM_ID", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Workitem_Id, 
                    [SAP.Connector.RfcParameterAttribute(AbapName="DECISION_TITLE", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=SAP.Connector.RFCINOUT.OUT, Length=120, Length2=240)] 
                    [System.Xml.Serialization.XmlElement("DECISION_TITLE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out string Decision_Title, 
                    [SAP.Connector.RfcParameterAttribute(AbapName="RETURN_CODE", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_INT, Optional=true, Direction=SAP.Connector.RFCINOUT.OUT, Length=4, Length2=4)] 
                    [System.Xml.Serialization.XmlElement("RETURN_CODE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int Return_Code, 
                    [SAP.Connector.RfcParameterAttribute(AbapName="ALTERNATIVES", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_ITAB, Optional=false, Direction=SAP.Connector.RFCINOUT.INOUT)] 
                    [System.Xml.Serialization.XmlArrayAttribute("ALTERNATIVES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] 
                    [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_DECIALTSTable Alternatives, 
                    [SAP.Connector.RfcParameterAttribute(AbapName="MESSAGE_LINES", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=SAP.Connector.RFCINOUT.INOUT)] 
                    [System.Xml.Serialization.XmlArrayAttribute("MESSAGE_LINES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] 
                    [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MESSAGTable Message_Lines, 
                    [SAP.Connector.RfcParameterAttribute(AbapName="MESSAGE_STRUCT", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=SAP.Connector.RFCINOUT.INOUT)] 
                    [System.Xml.Serialization.XmlArrayAttribute("MESSAGE_STRUCT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] 
                    [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MSTRUCTable Message_Struct) {
            // The array order must match the order of the RFC parameters in the signature, because
            // the connector pairs values by position and not by name; only IN and INOUT values are
            // sent, so the two OUT values have no slot here.
            object[] results = this.SAPInvoke("Sap_Wapi_Decision_Read", new object[] {
                        Language,
                        User,
                        Workitem_Id,
                        Alternatives,
                        Message_Lines,
                        Message_Struct});
            // The result array lists the OUT values first, in signature order, followed by the
            // three INOUT tables in the same order they were sent, giving five slots, numbered 0
            // to 4.
            Decision_Title = ((string)(results[0]));
            // Unboxing straight to int requires slot 1 to hold a boxed int; a value of any other
            // type makes this cast throw before the tables are copied back.
            Return_Code = ((int)(results[1]));
            // Because the tables are ref parameters, the caller's variables are replaced with the
            // table objects taken from the result, so a reference to the table passed in may no
            // longer point at the returned rows.
            Alternatives = ((SWR_DECIALTSTable)(results[2]));
            Message_Lines = ((SWR_MESSAGTable)(results[3]));
            Message_Struct = ((SWR_MSTRUCTable)(results[4]));
        }
    }
    
    /// <summary>
    /// One row of the ALTERNATIVES table; its 259-character total is ALTKEY (4) plus ALTTEXT (255),
    /// laid out back to back.
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_DECIALTS", Length=259, Length2=518)]
    public class SWR_DECIALTS : SAP.Connector.SAPStructure {
        
        private string _Altkey;
        
        private string _Alttext;
        
        /// <summary>
        /// Declared as RFCTYPE_NUM but held as a string, so digits are passed through as text with
        /// no numeric conversion in this class.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="ALTKEY", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_NUM, Length=4, Length2=8, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElement("ALTKEY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Altkey {
            get {
                return this._Altkey;
            }
            set {
                this._Altkey = value;
            }
        }
        
        /// <summary>
        /// Offset 4 follows directly after the four characters of ALTKEY, and Offset2 8 is that
        /// offset doubled, the same as Length2 is Length doubled.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="ALTTEXT", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=255, Length2=510, Offset=4, Offset2=8)]
        [System.Xml.Serialization.XmlElement("ALTTEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Alttext {
            get {
                return this._Alttext;
            }
            set {
                this._Alttext = value;
            }
        }
    }
    
    /// <summary>
    /// Typed list of SWR_DECIALTS rows used for the ALTERNATIVES parameter; every member delegates
    /// to base.List and only adds the cast or typed signature.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_DECIALTSTable : SAP.Connector.SAPTable {
        
        /// <summary>
        /// Tells the connector which structure type each row has, so it can read the field
        /// attributes when converting rows.
        /// </summary>
        public override System.Type GetElementType() {
            return typeof(SWR_DECIALTS);
        }
        
        /// <summary>
        /// Gives the connector an empty row to fill when it reads rows back from a call.
        /// </summary>
        public override object CreateNewRow() {
            return new SWR_DECIALTS();
        }
        
        /// <summary>
        /// The getter casts whatever base.List holds at that position, so a row of another type
        /// stored through the untyped list makes this cast throw.
        /// </summary>
        public SWR_DECIALTS this[int index] {
            get {
                return ((SWR_DECIALTS)(base.List[index]));
            }
            set {
                base.List[index] = value;
            }
        }
        
        /// <summary>
        /// Returns the position at which the row was stored, as reported by base.List.Add.
        /// </summary>
        public int Add(SWR_DECIALTS value) {
            return base.List.Add(value);
        }
        
        public void Insert(int index, SWR_DECIALTS value) {
            base.List.Insert(index, value);
        }
        
        public int IndexOf(SWR_DECIALTS value) {
            return base.List.IndexOf(value);
        }
        
        public bool Contains(SWR_DECIALTS value) {
            return base.List.Contains(value);
        }
        
        public void Remove(SWR_DECIALTS value) {
            base.List.Remove(value);
        }
        
        public void CopyTo(SWR_DECIALTS[] array, int index) {
            base.List.CopyTo(array, index);
        }
    }
    
    /// <summary>
    /// One row of MESSAGE_LINES; total length 274 is MSG_TYPE (1) plus LINE (273).
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_MESSAG", Length=274, Length2=548)]
    public class SWR_MESSAG : SAP.Connector.SAPStructure {
        
        private string _Msg_Type;
        
        private string _Line;
        
        /// <summary>
        /// A single-character field at the start of the row.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="MSG_TYPE", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElement("MSG_TYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msg_Type {
            get {
                return this._Msg_Type;
            }
            set {
                this._Msg_Type = value;
            }
        }
        
        /// <summary>
        /// Starts at offset 1 because MSG_TYPE takes one character, and ends at 274, the full row
        /// length.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="LINE", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=273, Length2=546, Offset=1, Offset2=2)]
        [System.Xml.Serialization.XmlElement("LINE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Line {
            get {
                return this._Line;
            }
            set {
                this._Line = value;
            }
        }
    }
    
    /// <summary>
    /// Typed list of SWR_MESSAG rows for MESSAGE_LINES, built the same way as SWR_DECIALTSTable.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_MESSAGTable : SAP.Connector.SAPTable {
        
        public override System.Type GetElementType() {
            return typeof(SWR_MESSAG);
        }
        
        public override object CreateNewRow() {
            return new SWR_MESSAG();
        }
        
        /// <summary>
        /// Casts on read, so only SWR_MESSAG rows should be stored through the untyped list.
        /// </summary>
        public SWR_MESSAG this[int index] {
            get {
                return ((SWR_MESSAG)(base.List[index]));
            }
            set {
                base.List[index] = value;
            }
        }
        
        public int Add(SWR_MESSAG value) {
            return base.List.Add(value);
        }
        
        public void Insert(int index, SWR_MESSAG value) {
            base.List.Insert(index, value);
        }
        
        public int IndexOf(SWR_MESSAG value) {
            return base.List.IndexOf(value);
        }
        
        public bool Contains(SWR_MESSAG value) {
            return base.List.Contains(value);
        }
        
        public void Remove(SWR_MESSAG value) {
            base.List.Remove(value);
        }
        
        public void CopyTo(SWR_MESSAG[] array, int index) {
            base.List.CopyTo(array, index);
        }
    }
    
    /// <summary>
    /// One row of MESSAGE_STRUCT; 20 + 1 + 3 + 4 × 50 = 224, which matches the declared length, and
    /// each field's offset is the sum of the lengths before it.
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_MSTRUC", Length=224, Length2=448)]
    public class SWR_MSTRUC : SAP.Connector.SAPStructure {
        
        private string _Msgid;
        
        private string _Msgty;
        
        private string _Msgno;
        
        private string _Msgv1;
        
        private string _Msgv2;
        
        private string _Msgv3;
        
        private string _Msgv4;
        
        /// <summary>
        /// Occupies characters 0 to 19, which is why MSGTY starts at offset 20.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="MSGID", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElement("MSGID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgid {
            get {
                return this._Msgid;
            }
            set {
                this._Msgid = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="MSGTY", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=20, Offset2=40)]
        [System.Xml.Serialization.XmlElement("MSGTY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgty {
            get {
                return this._Msgty;
            }
            set {
                this._Msgty = value;
            }
        }
        
        /// <summary>
        /// A three-digit NUM field held as a string, at offset 21 after MSGID and MSGTY.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="MSGNO", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6, Offset=21, Offset2=42)]
        [System.Xml.Serialization.XmlElement("MSGNO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgno {
            get {
                return this._Msgno;
            }
            set {
                this._Msgno = value;
            }
        }
        
        /// <summary>
        /// The first of four 50-character fields; their offsets step by 50, giving 24, 74, 124 and
        /// 174.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="MSGV1", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=24, Offset2=48)]
        [System.Xml.Serialization.XmlElement("MSGV1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv1 {
            get {
                return this._Msgv1;
            }
            set {
                this._Msgv1 = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="MSGV2", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=74, Offset2=148)]
        [System.Xml.Serialization.XmlElement("MSGV2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv2 {
            get {
                return this._Msgv2;
            }
            set {
                this._Msgv2 = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="MSGV3", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=124, Offset2=248)]
        [System.Xml.Serialization.XmlElement("MSGV3", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv3 {
            get {
                return this._Msgv3;
            }
            set {
                this._Msgv3 = value;
            }
        }
        
        /// <summary>
        /// Starts at 174 and runs to 224, the row's full length, so any field added to the ABAP
        /// structure would also need this length and the offsets updated.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="MSGV4", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=174, Offset2=348)]
        [System.Xml.Serialization.XmlElement("MSGV4", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv4 {
            get {
                return this._Msgv4;
            }
            set {
                this._Msgv4 = value;
            }
        }
    }
    
    /// <summary>
    /// Typed list of SWR_MSTRUC rows for MESSAGE_STRUCT, following the same pattern as the other
    /// two table classes.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_MSTRUCTable : SAP.Connector.SAPTable {
        
        public override System.Type GetElementType() {
            return typeof(SWR_MSTRUC);
        }
        
        /// <summary>
        /// The connector calls this to get a blank row before it fills in the fields.
        /// </summary>
        public override object CreateNewRow() {
            return new SWR_MSTRUC();
        }
        
        /// <summary>
        /// Reads cast to SWR_MSTRUC, and writes go to base.List unchanged.
        /// </summary>
        public SWR_MSTRUC this[int index] {
            get {
                return ((SWR_MSTRUC)(base.List[index]));
            }
            set {
                base.List[index] = value;
            }
        }
        
        public int Add(SWR_MSTRUC value) {
            return base.List.Add(value);
        }
        
        public void Insert(int index, SWR_MSTRUC value) {
            base.List.Insert(index, value);
        }
        
        public int IndexOf(SWR_MSTRUC value) {
            return base.List.IndexOf(value);
        }
        
        public bool Contains(SWR_MSTRUC value) {
            return base.List.Contains(value);
        }
        
        public void Remove(SWR_MSTRUC value) {
            base.List.Remove(value);
        }
        
        /// <summary>
        /// Copies rows into the caller's typed array starting at index, using base.List.CopyTo for
        /// bounds and size checks.
        /// </summary>
        public void CopyTo(SWR_MSTRUC[] array, int index) {
            base.List.CopyTo(array, index);
        }
    }
}

#pragma warning restore 1591
