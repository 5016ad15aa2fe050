/*
 * Wraps the remote function SAP_WAPI_GET_OBJECTS in a client class, and declares the message row
 * and table types that its MESSAGE_LINES parameter uses. A caller creates Get_Objects and calls
 * Sap_Wapi_Get_Objects with a work item number and an optional language and user. It gets back two
 * leading-object structures, a return code and four tables. The call packs the input and in-out
 * values into one array for SAPInvoke, then unpacks the returned array by position. The parameter
 * list, the packing order and the result indices must therefore change together. SWR_MESSAG and
 * SWR_MESSAGTable here are separate C# types from the like-named ones in RESERVE_WORKITEM, so
 * values cannot pass between the two clients without copying.
 */
namespace GetObjects {
    using System.Xml.Serialization;
    using System.Xml.Schema;
    using System.ComponentModel;
    using SAP.Connector;
    
    
    #pragma warning disable 1591

    [System.SerializableAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class Get_Objects : SAPClient {
        
        /// <summary>
        /// Builds a client with no connection string or container; the other two constructors only
        /// forward their single argument to SAPClient.
        /// </summary>
        public Get_Objects() {
        }
        
        /// <summary>
        /// connectionString goes to SAPClient unchanged; this class neither parses nor checks it.
        /// </summary>
        public Get_Objects(string connectionString) : 
                base(connectionString) {
        }
        
        public Get_Objects(IContainer container) : 
                base(container) {
        }
        
        /// <summary>
        /// WORKITEM_ID is the only parameter marked non-optional: a 12-digit numeric field carried
        /// as a string, with LANGUAGE at 1 character and USER at 12. OUT parameters are only
        /// received, and BOTH tables are sent and received. The method is virtual, so a subclass
        /// can replace the remote call.
        /// </summary>
        [RfcMethodAttribute(AbapName="SAP_WAPI_GET_OBJECTS")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SAP_WAPI_GET_OBJECTS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="SAP_WAPI_GET_OBJECTS", ResponseElementName="SAP_WAPI_GET_OBJECTS.Response")]
        public virtual void Sap_Wapi_Get_Objects([RfcParameterAttribute(AbapName="LANGUAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Optional=true, Direction=RFCINOUT.IN)] [System.Xml.Serialization.XmlElementAttribute("LANGUAGE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Language, [RfcParameterAttribute(AbapName="USER", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Optional=true, Direction=RFCINOUT.IN)] [System.Xml.Serialization.XmlElementAttribute("USER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string User, [RfcParameterAttribute(AbapName="WORKITEM_ID", RfcType=RFCTYPE.RFCTYPE_NUM, Length=12, Length2=24, Optional=false, Direction=RFCINOUT.IN)] [System.Xml.Serialization.XmlElementAttribute("WORKITEM_ID", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Workitem_Id, [RfcParameterAttribute(AbapName="LEADING_OBJECT", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] [System.Xml.Serialization.XmlElementAttribute("LEADING_OBJECT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out SWR_OBJECT Leading_Object, [RfcParameterAttribute(AbapName="LEADING_OBJECT_2", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT)] [System.Xml.Serialization.XmlElementAttribute("LEADING_OBJECT_2", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out SWR_OBJ_2 Leading_Object_2, [RfcParameterAttribute(AbapName="RETURN_CODE", RfcType=RFCTYPE.RFCTYPE_INT, Length=4, Length2=4, Optional=true, Direction=RFCINOUT.OUT)] [System.Xml.Serialization.XmlElementAttribute("RETURN_CODE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int Return_Code, [RfcParameterAttribute(AbapName="MESSAGE_LINES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.BOTH)] [System.Xml.Serialization.XmlArrayAttribute("MESSAGE_LINES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MESSAGTable Message_Lines, [RfcParameterAttribute(AbapName="MESSAGE_STRUCT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.BOTH)] [System.Xml.Serialization.XmlArrayAttribute("MESSAGE_STRUCT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MSTRUCTable Message_Struct, [RfcParameterAttribute(AbapName="OBJECTS", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.BOTH)] [System.Xml.Serialization.XmlArrayAttribute("OBJECTS", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_OBJECTTable Objects, [RfcParameterAttribute(AbapName="OBJECTS_2", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.BOTH)] [System.Xml.Serialization.XmlArrayAttribute("OBJECTS_2", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_OBJ_2Table Objects_2) {
            // The name passed is this C# method's own, not the AbapName. Only IN and BOTH
            // parameters appear, in declaration order: three scalars and then the four tables.
            // Leading_Object, Leading_Object_2 and Return_Code are absent because they only come
            // back.
            object[] results = this.SAPInvoke("Sap_Wapi_Get_Objects", new object [] {
                        Language,
                        User,
                        Workitem_Id,
                        Message_Lines,
                        Message_Struct,
                        Objects,
                        Objects_2});
            // Results are read by fixed index. The three OUT values come first in declared order
            // (0 to 2), then the four BOTH tables in the order they were sent (3 to 6), so
            // inserting a parameter shifts every later index.
            Leading_Object = ((SWR_OBJECT)(results[0]));
            Leading_Object_2 = ((SWR_OBJ_2)(results[1]));
            // Unboxing to int throws NullReferenceException if slot 2 is null, and
            // InvalidCastException if it holds another type; the reference casts around it let
            // null through.
            Return_Code = ((int)(results[2]));
            // Each ref table is overwritten with the object from its slot, so the caller's
            // variable ends up pointing at what came back rather than being filled in place by
            // this method.
            Message_Lines = ((SWR_MESSAGTable)(results[3]));
            Message_Struct = ((SWR_MSTRUCTable)(results[4]));
            Objects = ((SWR_OBJECTTable)(results[5]));
            Objects_2 = ((SWR_OBJ_2Table)(results[6]));
        }
    }

    /// <summary>
    /// Each field ends where the next one starts: MSG_TYPE at 0+1 and LINE at 1+273 = 274, the
    /// structure Length. The second layout doubles every figure, giving 2+546 = 548 = Length2.
    /// </summary>
    [System.SerializableAttribute()]
    [RfcStructureAttribute(AbapName="SWR_MESSAG", Length=274, Length2=548)]
    public class SWR_MESSAG : SAP.Connector.SAPStructure { private string _Msg_Type;
        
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
        /// Offset 1 follows directly after MSG_TYPE's single character; changing either length
        /// means moving this offset and both structure totals.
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

    /// <summary>
    /// Typed wrapper over SAPTable's List for SWR_MESSAG rows: the two overrides report and build
    /// that row type, and the other members cast or forward to List.
    /// </summary>
    [System.SerializableAttribute()]
    public class SWR_MESSAGTable : SAPTable { 
        public override System.Type GetElementType()
        {
            return typeof(SWR_MESSAG);
        }
        
        public override object CreateNewRow()
        {
            return new SWR_MESSAG();
        }
        
        /// <summary>
        /// The getter casts, so an object of another type placed in List through the base class
        /// makes it throw InvalidCastException.
        /// </summary>
        public SWR_MESSAG this[int index]
        {
            get
            {
                return ((SWR_MESSAG)(List[index]));
            }
            set
            {
                List[index] = value;
            }
        }
        
        /// <summary>
        /// Returns the position that List.Add reports for the new row.
        /// </summary>
        public int Add(SWR_MESSAG value)
        {
            return List.Add(value);
        }
        
        public void Insert(int index, SWR_MESSAG value)
        {
            List.Insert(index, value);
        }
        
        public int IndexOf(SWR_MESSAG value)
        {
            return List.IndexOf(value);
        }
        
        public bool Contains(SWR_MESSAG value)
        {
            return List.Contains(value);
        }
        
        public void Remove(SWR_MESSAG value)
        {
            List.Remove(value);
        }
        
        public void CopyTo(SWR_MESSAG[] array, int index)
        {
            List.CopyTo(array, index);
        }
    }

    #pragma warning restore 1591
}
