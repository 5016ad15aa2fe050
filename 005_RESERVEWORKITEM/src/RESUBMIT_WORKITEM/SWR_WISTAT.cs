/*
 * Declares this namespace's status structure: a 12-character STATUS at offset 0 and a 20-character
 * STATUSTEXT at offset 12, 32 characters in all, as a type separate from RESERVE_WORKITEM's
 * SWR_WISTAT.
 */
namespace RESUBMIT_WORKITEM
{
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using SAP.Connector;
    
    
    [System.SerializableAttribute()]
    [RfcStructureAttribute(AbapName="SWR_WISTAT", Length=32, Length2=64)]
    public class SWR_WISTAT : SAP.Connector.SAPStructure
    {
        
        private string _Status;
        
        private string _Statustext;
        
        [RfcFieldAttribute(AbapName="STATUS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=0, Offset2=0)]
        [System.Xml.Serialization.XmlElementAttribute("STATUS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Status
        {
            get
            {
                return this._Status;
            }
            set
            {
                this._Status = value;
            }
        }
        
        /// <summary>
        /// STATUSTEXT starts where STATUS's 12 characters end. 12+20 = 32 is the class Length, and
        /// the doubled 24+40 = 64 is Length2.
        /// </summary>
        [RfcFieldAttribute(AbapName="STATUSTEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=12, Offset2=24)]
        [System.Xml.Serialization.XmlElementAttribute("STATUSTEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Statustext
        {
            get
            {
                return this._Statustext;
            }
            set
            {
                this._Statustext = value;
            }
        }
    }
}
