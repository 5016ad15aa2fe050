#pragma warning disable 1591

namespace GetObjects {
    
    
    /// <summary>
    /// Seven character fields packed end to end in 224 bytes: MSGID 20, MSGTY 1, MSGNO 3 and four
    /// 50-character MSGV fields (24 + 4 × 50 = 224). Every field is character data, so each wide
    /// length and offset is exactly double, giving 448.
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_MSTRUC", Length=224, Length2=448)]
    public class SWR_MSTRUC : SAP.Connector.SAPStructure {
        
        /// <summary>
        /// The backing fields start as null, and the properties store whatever they are given, with
        /// no trimming or check against the widths in the attributes.
        /// </summary>
        private string _Msgid;
        
        private string _Msgty;
        
        private string _Msgno;
        
        private string _Msgv1;
        
        private string _Msgv2;
        
        private string _Msgv3;
        
        private string _Msgv4;
        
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
        /// MSGNO is three-digit NUMC text, so message number 1 appears as "001".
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
        /// The last field ends at 174 + 50 = 224, the structure length, or 348 + 100 = 448 in the
        /// wide layout.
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
    /// Typed wrapper over SAPTable: the indexer casts each stored object to SWR_MSTRUC on read, and
    /// Add returns the index that IList.Add reports.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_MSTRUCTable : SAP.Connector.SAPTable {
        
        public override System.Type GetElementType() {
            return typeof(SWR_MSTRUC);
        }
        
        public override object CreateNewRow() {
            return new SWR_MSTRUC();
        }
        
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
        
        public void CopyTo(SWR_MSTRUC[] array, int index) {
            base.List.CopyTo(array, index);
        }
    }
}

#pragma warning restore 1591
