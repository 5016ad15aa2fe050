/*
 * Declares the message row type: a 274-character record made of a 1-character MSG_TYPE at offset 0
 * and a 273-character LINE at offset 1, laid out by the RfcStructure and RfcField attributes.
 */
namespace RESERVE_WORKITEM
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using SAP.Connector;
    
    
    [System.SerializableAttribute()]
    [RfcStructureAttribute(AbapName="SWR_MESSAG", Length=274, Length2=548)]
    public class SWR_MESSAG : SAP.Connector.SAPStructure
    {
        
        private string _Msg_Type;
        
        private string _Line;
        
        [RfcFieldAttribute(AbapName="MSG_TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElementAttribute("MSG_TYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Msg_Type
        {
            get
            {
                return this._Msg_Type;
            }
            set
            {
                this._Msg_Type = value;
            }
        }
        
        /// <summary>
        /// Offset2 of 2 and Length2 of 546 are Offset and Length doubled, and they end at 548, the
        /// structure's Length2.
        /// </summary>
        [RfcFieldAttribute(AbapName="LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=273, Length2=546, Offset=1, Offset2=2)]
        [System.Xml.Serialization.XmlElementAttribute("LINE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Line
        {
            get
            {
                return this._Line;
            }
            set
            {
                this._Line = value;
            }
        }
    }
}
