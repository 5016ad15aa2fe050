/*
 * Defines the RESUBMIT_WORKITEM namespace's own SWR_MSTRUC, a 224-character message record of
 * MSGID (20), MSGTY (1), MSGNO (3 digits) and MSGV1 to MSGV4 (50 each). Its layout matches the
 * RESERVE_WORKITEM type of the same name field for field. The two are still separate C# types, so
 * a row from one namespace cannot be assigned to a table of the other.
 */
namespace RESUBMIT_WORKITEM
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using SAP.Connector;
    
    
    /// <summary>
    /// Length 224 = 20+1+3+200; Length2 448 doubles it, as every Offset2 and Length2 below doubles
    /// its single-width partner.
    /// </summary>
    [System.SerializableAttribute()]
    [RfcStructureAttribute(AbapName="SWR_MSTRUC", Length=224, Length2=448)]
    public class SWR_MSTRUC : SAP.Connector.SAPStructure
    {
        
        private string _Msgid;
        
        private string _Msgty;
        
        private string _Msgno;
        
        private string _Msgv1;
        
        private string _Msgv2;
        
        private string _Msgv3;
        
        private string _Msgv4;
        
        /// <summary>
        /// MSGID opens the record at offset 0, and its 20 characters put MSGTY at 20.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElementAttribute("MSGID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgid
        {
            get
            {
                return this._Msgid;
            }
            set
            {
                this._Msgid = value;
            }
        }
        
        [RfcFieldAttribute(AbapName="MSGTY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=20, Offset2=40)]
        [System.Xml.Serialization.XmlElementAttribute("MSGTY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgty
        {
            get
            {
                return this._Msgty;
            }
            set
            {
                this._Msgty = value;
            }
        }
        
        /// <summary>
        /// Numeric in RFC terms but typed string here, so no numeric parsing happens in this class;
        /// its three digits move the next field to 24.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGNO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6, Offset=21, Offset2=42)]
        [System.Xml.Serialization.XmlElementAttribute("MSGNO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgno
        {
            get
            {
                return this._Msgno;
            }
            set
            {
                this._Msgno = value;
            }
        }
        
        [RfcFieldAttribute(AbapName="MSGV1", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=24, Offset2=48)]
        [System.Xml.Serialization.XmlElementAttribute("MSGV1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv1
        {
            get
            {
                return this._Msgv1;
            }
            set
            {
                this._Msgv1 = value;
            }
        }
        
        /// <summary>
        /// Each value field starts 50 after the one before it: 24, 74, 124, 174.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGV2", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=74, Offset2=148)]
        [System.Xml.Serialization.XmlElementAttribute("MSGV2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv2
        {
            get
            {
                return this._Msgv2;
            }
            set
            {
                this._Msgv2 = value;
            }
        }
        
        [RfcFieldAttribute(AbapName="MSGV3", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=124, Offset2=248)]
        [System.Xml.Serialization.XmlElementAttribute("MSGV3", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv3
        {
            get
            {
                return this._Msgv3;
            }
            set
            {
                this._Msgv3 = value;
            }
        }
        
        /// <summary>
        /// 174+50 = 224 and 348+100 = 448 close the layout at the class totals. Widening any field
        /// means moving every offset after it and both totals.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGV4", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100, Offset=174, Offset2=348)]
        [System.Xml.Serialization.XmlElementAttribute("MSGV4", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msgv4
        {
            get
            {
                return this._Msgv4;
            }
            set
            {
                this._Msgv4 = value;
            }
        }
    }
}
