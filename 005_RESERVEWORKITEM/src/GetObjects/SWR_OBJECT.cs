/*
 * Declares the SWR_OBJECT row and its typed table for the SAP.Connector runtime. It uses private
 * backing fields and properties whose RfcFieldAttribute fixes the ABAP name, type and byte
 * position. XmlElement names match the ABAP names, and the table class casts SAPTable's List
 * entries to SWR_OBJECT. Warning CS1591 for missing XML comments is turned off for the file and
 * restored at its end.
 */
#pragma warning disable 1591

namespace GetObjects {
    
    
    /// <summary>
    /// Five character fields fill 242 bytes, 90 + 20 + 80 + 50 + 2, each starting where the
    /// previous one ends. All are character data, so the wide layout doubles to 484.
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_OBJECT", Length=242, Length2=484)]
    public class SWR_OBJECT : SAP.Connector.SAPStructure {
        
        /// <summary>
        /// The backing fields stay null until set, and the setters store values without checking
        /// them against the declared widths.
        /// </summary>
        private string _Object_Id;
        
        private string _Descript;
        
        private string _Shorttext;
        
        private string _Def_Attrib;
        
        private string _Object_Typ;
        
        /// <summary>
        /// At 90 characters, OBJECT_ID is wider than any other field in this row.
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
        
        /// <summary>
        /// OBJECT_TYP takes the last two characters: 240 + 2 = 242, or 480 + 4 = 484 wide.
        /// </summary>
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
    /// Typed list of SWR_OBJECT rows. CreateNewRow returns an empty SWR_OBJECT whose properties are
    /// all null, and the indexer casts each entry on read.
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
}

#pragma warning restore 1591
