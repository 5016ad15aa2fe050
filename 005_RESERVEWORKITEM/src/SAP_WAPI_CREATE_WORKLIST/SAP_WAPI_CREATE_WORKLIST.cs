/*
 * Wraps one remote function call that builds a work-item list, together with the row and table
 * types its parameters use. The client method packs its inputs and in/out tables into one argument
 * array and hands it to the inherited SAPInvoke. It then unpacks the returned array into the out
 * and ref parameters by position. Each structure class maps named properties onto fixed-width
 * fields through RfcField offsets and lengths. Each table class is a typed list of one such
 * structure, so these layouts and the result positions must stay in step with the remote
 * function's interface.
 */
namespace SAP_WAPI_CREATE_WORKLIST
{
    using SAP.Connector;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// The binding namespace matches the RequestNamespace and ResponseNamespace on the method
    /// below, so every parameter element is written in that one namespace.
    /// </summary>
    [System.Serializable()]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class SAP_WAPI_CREATE_WORKLIST : SAPClient
    {
        /// <summary>
        /// This constructor sets no connection itself; any connection settings come from the base
        /// class.
        /// </summary>
        public SAP_WAPI_CREATE_WORKLIST()
        {
        }
        
        /// <summary>
        /// Passes the connection string to the base client; this class never reads or stores it.
        /// </summary>
        public SAP_WAPI_CREATE_WORKLIST(string connectionString) : 
                base(connectionString)
        {
        }
        
        /// <summary>
        /// Passes the component container to the base constructor so the client can take part in
        /// the System.ComponentModel container model.
        /// </summary>
        public SAP_WAPI_CREATE_WORKLIST(IContainer container) : 
                base(container)
        {
        }
        
        /// <summary>
        /// SAPInvoke receives the .NET method name, while the AbapName on this method carries the
        /// remote name. WORKLIST is the only parameter with Optional=false; every other parameter
        /// may be left out. LANGUAGE and the three flag parameters are one-character fields (Length
        /// 1, Length2 2), and USER is 12 wide (Length2 24).
        /// </summary>
        [RfcMethodAttribute(AbapName="SAP_WAPI_CREATE_WORKLIST")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SAP_WAPI_CREATE_WORKLIST", RequestNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="SAP_WAPI_CREATE_WORKLIST", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="SAP_WAPI_CREATE_WORKLIST.Response")]
        public virtual void Sap_Wapi_Create_Worklist([RfcParameterAttribute(AbapName="IM_STATUS_FILTER", RfcType=RFCTYPE.RFCTYPE_XMLDATA, Optional=true, Direction=RFCINOUT.IN)] [XmlArray(ElementName="IM_STATUS_FILTER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SWRTSTATUS Im_Status_Filter, [RfcParameterAttribute(AbapName="IM_TASK_FILTER", RfcType=RFCTYPE.RFCTYPE_XMLDATA, Optional=true, Direction=RFCINOUT.IN)] [XmlArray(ElementName="IM_TASK_FILTER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] SWRTTASK Im_Task_Filter, [RfcParameterAttribute(AbapName="LANGUAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=RFCINOUT.IN, Length=1, Length2=2)] [XmlElement(ElementName="LANGUAGE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Language, [RfcParameterAttribute(AbapName="PASSIVE_SUBSTITUTION", RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=RFCINOUT.IN, Length=1, Length2=2)] [XmlElement(ElementName="PASSIVE_SUBSTITUTION", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Passive_Substitution, [RfcParameterAttribute(AbapName="READ_TASK_TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=RFCINOUT.IN, Length=1, Length2=2)] [XmlElement(ElementName="READ_TASK_TEXT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Read_Task_Text, [RfcParameterAttribute(AbapName="TRANSLATE_WI_TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=RFCINOUT.IN, Length=1, Length2=2)] [XmlElement(ElementName="TRANSLATE_WI_TEXT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Translate_Wi_Text, [RfcParameterAttribute(AbapName="USER", RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=RFCINOUT.IN, Length=12, Length2=24)] [XmlElement(ElementName="USER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string User, [RfcParameterAttribute(AbapName="RETURN_CODE", RfcType=RFCTYPE.RFCTYPE_INT, Optional=true, Direction=RFCINOUT.OUT, Length=4, Length2=4)] [XmlElement(ElementName="RETURN_CODE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int Return_Code, [RfcParameterAttribute(AbapName="MESSAGE_LINES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] [XmlArray(ElementName="MESSAGE_LINES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MESSAGTable Message_Lines, [RfcParameterAttribute(AbapName="MESSAGE_STRUCT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] [XmlArray(ElementName="MESSAGE_STRUCT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MSTRUCTable Message_Struct, [RfcParameterAttribute(AbapName="STATUS_FILTER", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] [XmlArray(ElementName="STATUS_FILTER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWRTSTATUS Status_Filter, [RfcParameterAttribute(AbapName="TASK_FILTER", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] [XmlArray(ElementName="TASK_FILTER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWRTTASK Task_Filter, [RfcParameterAttribute(AbapName="WORKLIST", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=false, Direction=RFCINOUT.INOUT)] [XmlArray(ElementName="WORKLIST", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_WIHDRTable Worklist, [RfcParameterAttribute(AbapName="WORKLIST_ATTRIBUTES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT)] [XmlArray(ElementName="WORKLIST_ATTRIBUTES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_WIADDATTRTable Worklist_Attributes) {
            // The array follows the signature order and skips Return_Code, since an out parameter
            // has no value to send: seven inputs first, then the six in/out tables. Keep the
            // signature and this array in the same order when editing.
            object[] results = this.SAPInvoke("Sap_Wapi_Create_Worklist", new object[] {
                        Im_Status_Filter,
                        Im_Task_Filter,
                        Language,
                        Passive_Substitution,
                        Read_Task_Text,
                        Translate_Wi_Text,
                        User,
                        Message_Lines,
                        Message_Struct,
                        Status_Filter,
                        Task_Filter,
                        Worklist,
                        Worklist_Attributes});
            // Only output values come back. Index 0 is Return_Code and indexes 1 to 6 are the six
            // ref tables in signature order; the seven input-only parameters are not returned. The
            // (int) unboxing throws if results[0] is null.
            Return_Code = ((int)(results[0]));
            // Each ref parameter is overwritten with the returned object. After the call, the
            // caller's variable refers to whatever instance the results array held, which is not
            // necessarily the table that was passed in.
            Message_Lines = ((SWR_MESSAGTable)(results[1]));
            Message_Struct = ((SWR_MSTRUCTable)(results[2]));
            Status_Filter = ((SWRTSTATUS)(results[3]));
            Task_Filter = ((SWRTTASK)(results[4]));
            // Worklist is required on the way in, but like the other tables its value after the
            // call is taken from the results array, here position 5.
            Worklist = ((SWR_WIHDRTable)(results[5]));
            Worklist_Attributes = ((SWR_WIADDATTRTable)(results[6]));
        }
    }

    /// <summary>
    /// Typed table of SWR_STATUS rows, used for both the input-only Im_Status_Filter and the in/out
    /// Status_Filter parameters.
    /// </summary>
    [System.Serializable()]
    public class SWRTSTATUS : SAPTable
    {
        /// <summary>
        /// The type returned here, the object from CreateNewRow and the cast in the indexer must
        /// all be SWR_STATUS. Any mismatch would make the indexer getter throw InvalidCastException
        /// on those rows.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof(SWR_STATUS);
        }
        
        /// <summary>
        /// Builds a new empty row on every call with all fields null, so no row instance is shared
        /// between calls.
        /// </summary>
        public override object CreateNewRow()
        {
            return new SWR_STATUS();
        }
        
        /// <summary>
        /// Reads and writes go through the base List. The getter casts, so an element of another
        /// type placed into List directly would throw InvalidCastException here, and an index
        /// outside 0 to Count-1 fails inside List.
        /// </summary>
        public SWR_STATUS this[int index]
        {
            get
            {
                return ((SWR_STATUS)(base.@List[index]));
            }
            set
            {
                base.@List[index] = value;
            }
        }
        
        /// <summary>
        /// Returns the position that List.Add reports for the new row, for example 0 for the first
        /// row added to an empty table.
        /// </summary>
        public int Add(SWR_STATUS value)
        {
            return base.@List.Add(value);
        }
        
        public void Insert(int index, SWR_STATUS value)
        {
            base.@List.Insert(index, value);
        }
        
        /// <summary>
        /// IndexOf and Contains compare through the element's Equals. SWR_STATUS does not override
        /// it, so whether two rows match depends on SAPStructure's equality.
        /// </summary>
        public int IndexOf(SWR_STATUS value)
        {
            return base.@List.IndexOf(value);
        }
        
        public bool Contains(SWR_STATUS value)
        {
            return base.@List.Contains(value);
        }
        
        public void Remove(SWR_STATUS value)
        {
            base.@List.Remove(value);
        }
        
        /// <summary>
        /// Copies the rows into array starting at index, so array needs room for Count elements
        /// from that position on.
        /// </summary>
        public void CopyTo(SWR_STATUS[] array, int index)
        {
            base.@List.CopyTo(array, index);
        }
    }

    /// <summary>
    /// Same typed-list pattern as SWRTSTATUS, here for SWR_TASK rows; it serves Im_Task_Filter and
    /// Task_Filter.
    /// </summary>
    [System.Serializable()]
    public class SWRTTASK : SAPTable
    {
        public override System.Type GetElementType()
        {
            return typeof(SWR_TASK);
        }
        
        public override object CreateNewRow()
        {
            return new SWR_TASK();
        }
        
        public SWR_TASK this[int index]
        {
            get
            {
                return ((SWR_TASK)(base.@List[index]));
            }
            set
            {
                base.@List[index] = value;
            }
        }
        
        /// <summary>
        /// Add, Insert and Remove pass straight to List and add no checks of their own.
        /// </summary>
        public int Add(SWR_TASK value)
        {
            return base.@List.Add(value);
        }
        
        public void Insert(int index, SWR_TASK value)
        {
            base.@List.Insert(index, value);
        }
        
        public int IndexOf(SWR_TASK value)
        {
            return base.@List.IndexOf(value);
        }
        
        public bool Contains(SWR_TASK value)
        {
            return base.@List.Contains(value);
        }
        
        public void Remove(SWR_TASK value)
        {
            base.@List.Remove(value);
        }
        
        public void CopyTo(SWR_TASK[] array, int index)
        {
            base.@List.CopyTo(array, index);
        }
    }

    /// <summary>
    /// Row of MESSAGE_LINES: a one-character type field followed by a 273-character text. 1 + 273 =
    /// 274 matches the structure Length, and the Length2 figures are each doubled: 2 + 546 = 548.
    /// </summary>
    [System.Serializable()]
    [RfcStructureAttribute(AbapName="SWR_MESSAG", Length=274, Length2=548)]
    public class SWR_MESSAG : SAPStructure
    {
        /// <summary>
        /// Each private field backs the property of the same name and starts null. The properties
        /// neither pad nor trim values to the declared widths.
        /// </summary>
        private string _Msg_Type;
        
        private string _Line;
        
        /// <summary>
        /// Offset 0, width 1. LINE starts immediately after at offset 1, so widening this field
        /// would also mean moving LINE's offset and raising the structure Length.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSG_TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=0, Offset2=0, Length=1, Length2=2)]
        [XmlElement(ElementName="MSG_TYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        /// Offset2 2 and Length2 546 are Offset 1 and Length 273 doubled, in step with the doubled
        /// figures on the structure.
        /// </summary>
        [RfcFieldAttribute(AbapName="LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=1, Offset2=2, Length=273, Length2=546)]
        [XmlElement(ElementName="LINE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
    /// Typed list of SWR_MESSAG rows, passed as the in/out Message_Lines table.
    /// </summary>
    [System.Serializable()]
    public class SWR_MESSAGTable : SAPTable
    {
        public override System.Type GetElementType()
        {
            return typeof(SWR_MESSAG);
        }
        
        public override object CreateNewRow()
        {
            return new SWR_MESSAG();
        }
        
        public SWR_MESSAG this[int index]
        {
            get
            {
                return ((SWR_MESSAG)(base.@List[index]));
            }
            set
            {
                base.@List[index] = value;
            }
        }
        
        public int Add(SWR_MESSAG value)
        {
            return base.@List.Add(value);
        }
        
        public void Insert(int index, SWR_MESSAG value)
        {
            base.@List.Insert(index, value);
        }
        
        public int IndexOf(SWR_MESSAG value)
        {
            return base.@List.IndexOf(value);
        }
        
        public bool Contains(SWR_MESSAG value)
        {
            return base.@List.Contains(value);
        }
        
        public void Remove(SWR_MESSAG value)
        {
            base.@List.Remove(value);
        }
        
        public void CopyTo(SWR_MESSAG[] array, int index)
        {
            base.@List.CopyTo(array, index);
        }
    }

    /// <summary>
    /// Row of MESSAGE_STRUCT: seven character fields laid end to end. The offsets run MSGID 0 + 20,
    /// MSGTY 20 + 1, MSGNO 21 + 3, then four fields of width 50 at 24, 74, 124 and 174. That ends
    /// at 174 + 50 = 224, the structure Length; every Offset2 and Length2 is the doubled figure,
    /// ending at 448.
    /// </summary>
    [System.Serializable()]
    [RfcStructureAttribute(AbapName="SWR_MSTRUC", Length=224, Length2=448)]
    public class SWR_MSTRUC : SAPStructure
    {
        private string _Msgid;
        
        private string _Msgty;
        
        private string _Msgno;
        
        private string _Msgv1;
        
        private string _Msgv2;
        
        private string _Msgv3;
        
        private string _Msgv4;
        
        [RfcFieldAttribute(AbapName="MSGID", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=0, Offset2=0, Length=20, Length2=40)]
        [XmlElement(ElementName="MSGID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        
        [RfcFieldAttribute(AbapName="MSGTY", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=20, Offset2=40, Length=1, Length2=2)]
        [XmlElement(ElementName="MSGTY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        /// MSGNO is a NUM field of width 3 held as a string, so its value is digit text such as
        /// "001" rather than a number.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGNO", RfcType=RFCTYPE.RFCTYPE_NUM, Offset=21, Offset2=42, Length=3, Length2=6)]
        [XmlElement(ElementName="MSGNO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        
        /// <summary>
        /// MSGV1 to MSGV4 share width 50 and follow each other in steps of 50, at 24, 74, 124 and
        /// 174. Changing one width shifts every later offset.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGV1", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=24, Offset2=48, Length=50, Length2=100)]
        [XmlElement(ElementName="MSGV1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        
        [RfcFieldAttribute(AbapName="MSGV2", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=74, Offset2=148, Length=50, Length2=100)]
        [XmlElement(ElementName="MSGV2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        
        [RfcFieldAttribute(AbapName="MSGV3", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=124, Offset2=248, Length=50, Length2=100)]
        [XmlElement(ElementName="MSGV3", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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
        /// The last field: 174 + 50 reaches 224, the end of the structure, and 348 + 100 reaches
        /// the doubled end at 448.
        /// </summary>
        [RfcFieldAttribute(AbapName="MSGV4", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=174, Offset2=348, Length=50, Length2=100)]
        [XmlElement(ElementName="MSGV4", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

    /// <summary>
    /// Typed list of SWR_MSTRUC rows, passed as the in/out Message_Struct table.
    /// </summary>
    [System.Serializable()]
    public class SWR_MSTRUCTable : SAPTable
    {
        public override System.Type GetElementType()
        {
            return typeof(SWR_MSTRUC);
        }
        
        public override object CreateNewRow()
        {
            return new SWR_MSTRUC();
        }
        
        public SWR_MSTRUC this[int index]
        {
            get
            {
                return ((SWR_MSTRUC)(base.@List[index]));
            }
            set
            {
                base.@List[index] = value;
            }
        }
        
        public int Add(SWR_MSTRUC value)
        {
            return base.@List.Add(value);
        }
        
        public void Insert(int index, SWR_MSTRUC value)
        {
            base.@List.Insert(index, value);
        }
        
        public int IndexOf(SWR_MSTRUC value)
        {
            return base.@List.IndexOf(value);
        }
        
        public bool Contains(SWR_MSTRUC value)
        {
            return base.@List.Contains(value);
        }
        
        public void Remove(SWR_MSTRUC value)
        {
            base.@List.Remove(value);
        }
        
        public void CopyTo(SWR_MSTRUC[] array, int index)
        {
            base.@List.CopyTo(array, index);
        }
    }

    /// <summary>
    /// Single-field row: WI_STAT fills the whole 12-character structure, so the structure Length
    /// and the field Length are both 12 (24 in the doubled figures).
    /// </summary>
    [System.Serializable()]
    [RfcStructureAttribute(AbapName="SWR_STATUS", Length=12, Length2=24)]
    public class SWR_STATUS : SAPStructure
    {
        private string _Wi_Stat;
        
        /// <summary>
        /// The property uses the underscore-split spelling, while XmlElement and RfcField keep the
        /// remote name, so serialized XML shows WI_STAT as an unqualified element.
        /// </summary>
        [RfcFieldAttribute(AbapName="WI_STAT", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=0, Offset2=0, Length=12, Length2=24)]
        [XmlElement(ElementName="WI_STAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Stat
        {
            get
            {
                return this._Wi_Stat;
            }
            set
            {
                this._Wi_Stat = value;
            }
        }
    }

    /// <summary>
    /// Single-field row 14 wide: WI_RH_TASK spans the whole structure from offset 0, 28 in the
    /// doubled figures.
    /// </summary>
    [System.Serializable()]
    [RfcStructureAttribute(AbapName="SWR_TASK", Length=14, Length2=28)]
    public class SWR_TASK : SAPStructure
    {
        private string _Wi_Rh_Task;
        
        [RfcFieldAttribute(AbapName="WI_RH_TASK", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=0, Offset2=0, Length=14, Length2=28)]
        [XmlElement(ElementName="WI_RH_TASK", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Rh_Task
        {
            get
            {
                return this._Wi_Rh_Task;
            }
            set
            {
                this._Wi_Rh_Task = value;
            }
        }
    }

    /// <summary>
    /// Row of WORKLIST_ATTRIBUTES. Its four fields sum to 12 + 2 + 12 + 40 = 66, the structure
    /// Length, at offsets 0, 12, 14 and 26; the Offset2 and Length2 figures are each doubled, for a
    /// total of 132.
    /// </summary>
    [System.Serializable()]
    [RfcStructureAttribute(AbapName="SWR_WIADDATTR", Length=66, Length2=132)]
    public class SWR_WIADDATTR : SAPStructure
    {
        private string _Wi_Id;
        
        private string _Otype;
        
        private string _Objid;
        
        private string _Object_Name;
        
        /// <summary>
        /// WI_ID is a NUM field of 12 digits held as a string; nothing here converts it to a
        /// number.
        /// </summary>
        [RfcFieldAttribute(AbapName="WI_ID", RfcType=RFCTYPE.RFCTYPE_NUM, Offset=0, Offset2=0, Length=12, Length2=24)]
        [XmlElement(ElementName="WI_ID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Id
        {
            get
            {
                return this._Wi_Id;
            }
            set
            {
                this._Wi_Id = value;
            }
        }
        
        [RfcFieldAttribute(AbapName="OTYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=12, Offset2=24, Length=2, Length2=4)]
        [XmlElement(ElementName="OTYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Otype
        {
            get
            {
                return this._Otype;
            }
            set
            {
                this._Otype = value;
            }
        }
        
        [RfcFieldAttribute(AbapName="OBJID", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=14, Offset2=28, Length=12, Length2=24)]
        [XmlElement(ElementName="OBJID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Objid
        {
            get
            {
                return this._Objid;
            }
            set
            {
                this._Objid = value;
            }
        }
        
        /// <summary>
        /// The last field: offset 26 plus width 40 reaches 66, the end of the structure.
        /// </summary>
        [RfcFieldAttribute(AbapName="OBJECT_NAME", RfcType=RFCTYPE.RFCTYPE_CHAR, Offset=26, Offset2=52, Length=40, Length2=80)]
        [XmlElement(ElementName="OBJECT_NAME", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Object_Name
        {
            get
            {
                return this._Object_Name;
            }
            set
            {
                this._Object_Name = value;
            }
        }
    }

    /// <summary>
    /// Typed list of SWR_WIADDATTR rows, passed as the in/out Worklist_Attributes table.
    /// </summary>
    [System.Serializable()]
    public class SWR_WIADDATTRTable : SAPTable
    {
        public override System.Type GetElementType()
        {
            return typeof(SWR_WIADDATTR);
        }
        
        public override object CreateNewRow()
        {
            return new SWR_WIADDATTR();
        }
        
        /// <summary>
        /// The getter cast here, like the one in every other table class, relies on List holding
        /// only SWR_WIADDATTR rows.
        /// </summary>
        public SWR_WIADDATTR this[int index]
        {
            get
            {
                return ((SWR_WIADDATTR)(base.@List[index]));
            }
            set
            {
                base.@List[index] = value;
            }
        }
        
        public int Add(SWR_WIADDATTR value)
        {
            return base.@List.Add(value);
        }
        
        public void Insert(int index, SWR_WIADDATTR value)
        {
            base.@List.Insert(index, value);
        }
        
        public int IndexOf(SWR_WIADDATTR value)
        {
            return base.@List.IndexOf(value);
        }
        
        public bool Contains(SWR_WIADDATTR value)
        {
            return base.@List.Contains(value);
        }
        
        public void Remove(SWR_WIADDATTR value)
        {
            base.@List.Remove(value);
        }
        
        public void CopyTo(SWR_WIADDATTR[] array, int index)
        {
            base.@List.CopyTo(array, index);
        }
    }
}
