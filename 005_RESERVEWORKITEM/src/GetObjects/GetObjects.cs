#pragma warning disable 1591

namespace GetObjects {
    
    
    /// <summary>
    /// Row layout for SWR_MSTRUC as the connector marshals it: seven fields packed back to back
    /// with no gaps. Length is the width in characters and Length2 the width in bytes at two bytes
    /// per character. 20+1+3+50+50+50+50 gives 224, and doubled that is 448.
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
        /// Each Offset must equal the previous field's Offset plus its Length, and likewise for
        /// Offset2 and Length2. If a width changes, every later offset and both structure lengths
        /// have to change with it, or fields are read from the wrong bytes.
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
        /// MSGNO is typed as NUM, a digits-only character field, so it stays a string of three
        /// characters and is not converted to a number. It starts at 21 because MSGID takes 20
        /// characters and MSGTY takes 1.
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
        
        /// <summary>
        /// Each MSGVn slot is 50 characters, so the four slots start 50 apart: 24, 74, 124, 174. In
        /// bytes they start 100 apart: 48, 148, 248, 348.
        /// </summary>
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
    /// Typed wrapper over the connector's row list. The connector uses GetElementType and
    /// CreateNewRow to build rows of the right type when it fills the table from a call result.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_MSTRUCTable : SAP.Connector.SAPTable {
        
        public override System.Type GetElementType() {
            return typeof(SWR_MSTRUC);
        }
        
        public override object CreateNewRow() {
            return new SWR_MSTRUC();
        }
        
        /// <summary>
        /// The getter casts on read, so a row of some other type placed through the untyped base
        /// list throws InvalidCastException here and not when it was stored.
        /// </summary>
        public SWR_MSTRUC this[int index] {
            get {
                return ((SWR_MSTRUC)(base.List[index]));
            }
            set {
                base.List[index] = value;
            }
        }
        
        /// <summary>
        /// Add returns the index of the new row. Contains, IndexOf and Remove compare by reference,
        /// since SWR_MSTRUC does not override Equals.
        /// </summary>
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
        
        public void CopyTo(SWR_MSTRUC[] array, int index) {
            base.List.CopyTo(array, index);
        }
    }
    
    /// <summary>
    /// SWR_OBJECT is 90+20+80+50+2 = 242 characters, or 484 bytes. OBJECT_TYP starts at 240, so it
    /// ends exactly at the structure length.
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_OBJECT", Length=242, Length2=484)]
    public class SWR_OBJECT : SAP.Connector.SAPStructure {
        
        private string _Object_Id;
        
        private string _Descript;
        
        private string _Shorttext;
        
        private string _Def_Attrib;
        
        private string _Object_Typ;
        
        /// <summary>
        /// OBJECT_ID is the widest field at 90 characters. Every later offset is counted from its
        /// end: DESCRIPT at 90, SHORTTEXT at 110, DEF_ATTRIB at 190.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="OBJECT_ID", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=90, Length2=180, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElement("OBJECT_ID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Object_Id {
            get {
                return this._Object_Id;
            }
            set {
                this._Object_Id = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="DESCRIPT", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=90, Offset2=180)]
        [System.Xml.Serialization.XmlElement("DESCRIPT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Descript {
            get {
                return this._Descript;
            }
            set {
                this._Descript = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="SHORTTEXT", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=80, Length2=160, Offset=110, Offset2=220)]
        [System.Xml.Serialization.XmlElement("SHORTTEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Shorttext {
            get {
                return this._Shorttext;
            }
            set {
                this._Shorttext = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="DEF_ATTRIB", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=190, Offset2=380)]
        [System.Xml.Serialization.XmlElement("DEF_ATTRIB", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Def_Attrib {
            get {
                return this._Def_Attrib;
            }
            set {
                this._Def_Attrib = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="OBJECT_TYP", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=240, Offset2=480)]
        [System.Xml.Serialization.XmlElement("OBJECT_TYP", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Object_Typ {
            get {
                return this._Object_Typ;
            }
            set {
                this._Object_Typ = value;
            }
        }
    }
    
    /// <summary>
    /// The table contract is the same as SWR_MSTRUCTable: the element type must match the row
    /// class, and row lookups compare by reference.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_OBJECTTable : SAP.Connector.SAPTable {
        
        public override System.Type GetElementType() {
            return typeof(SWR_OBJECT);
        }
        
        public override object CreateNewRow() {
            return new SWR_OBJECT();
        }
        
        public SWR_OBJECT this[int index] {
            get {
                return ((SWR_OBJECT)(base.List[index]));
            }
            set {
                base.List[index] = value;
            }
        }
        
        public int Add(SWR_OBJECT value) {
            return base.List.Add(value);
        }
        
        public void Insert(int index, SWR_OBJECT value) {
            base.List.Insert(index, value);
        }
        
        public int IndexOf(SWR_OBJECT value) {
            return base.List.IndexOf(value);
        }
        
        public bool Contains(SWR_OBJECT value) {
            return base.List.Contains(value);
        }
        
        public void Remove(SWR_OBJECT value) {
            base.List.Remove(value);
        }
        
        public void CopyTo(SWR_OBJECT[] array, int index) {
            base.List.CopyTo(array, index);
        }
    }
    
    /// <summary>
    /// SWR_OBJ_2 holds the same trailing fields as SWR_OBJECT, but here they follow INSTID, TYPEID
    /// and CATID, so every shared field sits at a different offset. Summed: 70+32+2+20+80+50+2 =
    /// 256, or 512 bytes.
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_OBJ_2", Length=256, Length2=512)]
    public class SWR_OBJ_2 : SAP.Connector.SAPStructure {
        
        private string _Instid;
        
        private string _Typeid;
        
        private string _Catid;
        
        private string _Descript;
        
        private string _Shorttext;
        
        private string _Def_Attrib;
        
        private string _Object_Typ;
        
        [SAP.Connector.RfcFieldAttribute(AbapName="INSTID", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=70, Length2=140, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElement("INSTID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Instid {
            get {
                return this._Instid;
            }
            set {
                this._Instid = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="TYPEID", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=32, Length2=64, Offset=70, Offset2=140)]
        [System.Xml.Serialization.XmlElement("TYPEID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Typeid {
            get {
                return this._Typeid;
            }
            set {
                this._Typeid = value;
            }
        }
        
        /// <summary>
        /// CATID fills the two characters 102 to 103, right after TYPEID ends at 70+32 = 102.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="CATID", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=102, Offset2=204)]
        [System.Xml.Serialization.XmlElement("CATID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Catid {
            get {
                return this._Catid;
            }
            set {
                this._Catid = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="DESCRIPT", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=104, Offset2=208)]
        [System.Xml.Serialization.XmlElement("DESCRIPT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Descript {
            get {
                return this._Descript;
            }
            set {
                this._Descript = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="SHORTTEXT", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=80, Length2=160, Offset=124, Offset2=248)]
        [System.Xml.Serialization.XmlElement("SHORTTEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Shorttext {
            get {
                return this._Shorttext;
            }
            set {
                this._Shorttext = value;
            }
        }
        
        [SAP.Connector.RfcFieldAttribute(AbapName="DEF_ATTRIB", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=204, Offset2=408)]
        [System.Xml.Serialization.XmlElement("DEF_ATTRIB", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Def_Attrib {
            get {
                return this._Def_Attrib;
            }
            set {
                this._Def_Attrib = value;
            }
        }
        
        /// <summary>
        /// OBJECT_TYP at 254 with length 2 closes the structure at 256. Adding a field here would
        /// require raising Length and Length2 on the structure attribute.
        /// </summary>
        [SAP.Connector.RfcFieldAttribute(AbapName="OBJECT_TYP", RfcType=SAP.Connector.RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4, Offset=254, Offset2=508)]
        [System.Xml.Serialization.XmlElement("OBJECT_TYP", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Object_Typ {
            get {
                return this._Object_Typ;
            }
            set {
                this._Object_Typ = value;
            }
        }
    }
    
    /// <summary>
    /// CreateNewRow must return SWR_OBJ_2, not SWR_OBJECT. The two layouts have the same field
    /// names but different offsets.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_OBJ_2Table : SAP.Connector.SAPTable {
        
        public override System.Type GetElementType() {
            return typeof(SWR_OBJ_2);
        }
        
        public override object CreateNewRow() {
            return new SWR_OBJ_2();
        }
        
        public SWR_OBJ_2 this[int index] {
            get {
                return ((SWR_OBJ_2)(base.List[index]));
            }
            set {
                base.List[index] = value;
            }
        }
        
        public int Add(SWR_OBJ_2 value) {
            return base.List.Add(value);
        }
        
        public void Insert(int index, SWR_OBJ_2 value) {
            base.List.Insert(index, value);
        }
        
        public int IndexOf(SWR_OBJ_2 value) {
            return base.List.IndexOf(value);
        }
        
        public bool Contains(SWR_OBJ_2 value) {
            return base.List.Contains(value);
        }
        
        public void Remove(SWR_OBJ_2 value) {
            base.List.Remove(value);
        }
        
        public void CopyTo(SWR_OBJ_2[] array, int index) {
            base.List.CopyTo(array, index);
        }
    }
}

#pragma warning restore 1591
