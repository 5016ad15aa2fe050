/*
 * Declares the SWR_OBJ_2 row and its typed table for the SAP.Connector runtime. The row keeps
 * DESCRIPT, SHORTTEXT, DEF_ATTRIB and OBJECT_TYP with the same widths as in SWR_OBJECT but puts
 * INSTID, TYPEID and CATID in front of them, so every shared field sits at a different offset.
 * Properties map to ABAP fields through RfcFieldAttribute and to unqualified XML elements of the
 * same names. The table class casts SAPTable's List entries to SWR_OBJ_2, and CS1591 is turned off
 * across the file.
 */
#pragma warning disable 1591

namespace GetObjects {
    
    
    /// <summary>
    /// Seven character fields fill exactly 256 bytes: 70 + 32 + 2 + 20 + 80 + 50 + 2. All are
    /// character data, so the wide layout is 512 and each Offset2 is twice its Offset.
    /// </summary>
    [System.SerializableAttribute()]
    [SAP.Connector.RfcStructureAttribute(AbapName="SWR_OBJ_2", Length=256, Length2=512)]
    public class SWR_OBJ_2 : SAP.Connector.SAPStructure {
        
        /// <summary>
        /// The backing fields start as null and take any string, whatever its length.
        /// </summary>
        private string _Instid;
        
        private string _Typeid;
        
        private string _Catid;
        
        private string _Descript;
        
        private string _Shorttext;
        
        private string _Def_Attrib;
        
        private string _Object_Typ;
        
        /// <summary>
        /// INSTID, TYPEID and CATID take 70 + 32 + 2 = 104 bytes before the descriptive fields, so
        /// DESCRIPT starts at 104 here but at 90 in SWR_OBJECT.
        /// </summary>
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
        
        /// <summary>
        /// From here on the widths match SWR_OBJECT, shifted by 14 bytes: 104 against 90, 124
        /// against 110, 204 against 190 and 254 against 240.
        /// </summary>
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
        /// Last field: 254 + 2 = 256, the structure length, or 508 + 4 = 512 wide.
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
    /// Typed list of SWR_OBJ_2 rows. Because the indexer casts on read, an SWR_OBJECT added through
    /// the untyped base List fails only when it is read back here, even though the two row classes
    /// share several field names.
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
