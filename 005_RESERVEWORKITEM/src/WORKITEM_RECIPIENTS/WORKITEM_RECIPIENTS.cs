/*
 * Calls SAP_WAPI_WORKITEM_RECIPIENTS through the SAP connector and returns a RECIPIENTS table of
 * SWRAGENT rows for a given work-item ID. SWRAGENT is a 14-character row holding a 2-character and
 * a 12-character field. SWR_MESSAG and SWR_MSTRUC are the rows of the two message tables. Each row
 * class has a typed table that wraps the base SAPTable's List. WORKITEM_RECIPIENTS sends the
 * language, user and ID with four tables, then writes the return code and all four returned tables
 * back into the caller's parameters.
 */
using System;
using SAP.Connector;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace WORKITEM_RECIPIENTS
{
/// <summary>
/// OTYPE at 0–2 and OBJID at 2–14 fill the 14-character row exactly; the second layout doubles them
/// to 0–4 and 4–28.
/// </summary>
[RfcStructure(AbapName="SWRAGENT", Length=14, Length2=28)]
[Serializable()]
public class SWRAGENT : SAPStructure
{

	private string _Otype;
	[RfcField(AbapName="OTYPE", Offset=0/*0x0*/, Offset2=0/*0x0*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=2, Length2=4)]
	[XmlElement("OTYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Otype
	{
		set { this._Otype = value; }
		get { return this._Otype; }
	}

	private string _Objid;
	[RfcField(AbapName="OBJID", Offset=2/*0x2*/, Offset2=4/*0x4*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24)]
	[XmlElement("OBJID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Objid
	{
		set { this._Objid = value; }
		get { return this._Objid; }
	}
}


/// <summary>
/// This one table class serves both ORIGINAL_RULE_RESULT and RECIPIENTS, since both use SWRAGENT
/// rows.
/// </summary>
[Serializable()]
public class SWRAGENTTable : SAPTable
{
	/// <summary>
	/// GetElementType and CreateNewRow tell the base table which row class to expect and how to
	/// build an empty one.
	/// </summary>
	public override System.Type GetElementType()
	{
		return typeof(SWRAGENT);
	}

	public override object CreateNewRow()
	{
		return new SWRAGENT();
	}

	public SWRAGENT this[int index]
	{
		// The cast throws InvalidCastException if something other than a SWRAGENT was stored in
		// List directly.
		get { return (SWRAGENT)List[index]; }
		set { List[index] = value; }
	}

	/// <summary>
	/// Returns the index the new row received, as IList.Add does.
	/// </summary>
	public int Add(SWRAGENT value)
	{
		return List.Add(value);
	}

	public void Insert(int index, SWRAGENT value)
	{
		List.Insert(index, value);
	}

	public int IndexOf(SWRAGENT value)
	{
		return List.IndexOf(value);
	}

	public bool Contains(SWRAGENT value)
	{
		return List.Contains(value);
	}

	public void Remove(SWRAGENT value)
	{
		List.Remove(value);
	}

	public void CopyTo(SWRAGENT[] array, int index)
	{
		List.CopyTo(array, index);
	}
}


/// <summary>
/// MSG_TYPE is one character at 0 and LINE takes the remaining 273, so 1+273=274; doubled,
/// 2+546=548.
/// </summary>
[RfcStructure(AbapName="SWR_MESSAG", Length=274, Length2=548)]
[Serializable()]
public class SWR_MESSAG : SAPStructure
{

	private string _Msg_Type;
	[RfcField(AbapName="MSG_TYPE", Offset=0/*0x0*/, Offset2=0/*0x0*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2)]
	[XmlElement("MSG_TYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msg_Type
	{
		set { this._Msg_Type = value; }
		get { return this._Msg_Type; }
	}

	private string _Line;
	[RfcField(AbapName="LINE", Offset=1/*0x1*/, Offset2=2/*0x2*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=273, Length2=546)]
	[XmlElement("LINE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Line
	{
		set { this._Line = value; }
		get { return this._Line; }
	}
}


/// <summary>
/// The same typed-list pattern as SWRAGENTTable, applied to SWR_MESSAG rows.
/// </summary>
[Serializable()]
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
		get { return (SWR_MESSAG)List[index]; }
		set { List[index] = value; }
	}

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


/// <summary>
/// Seven text fields sit end to end: 20+1+3+4×50=224 characters, or 448 in the second layout, with
/// MSGV1 to MSGV4 at 24, 74, 124 and 174.
/// </summary>
[RfcStructure(AbapName="SWR_MSTRUC", Length=224, Length2=448)]
[Serializable()]
public class SWR_MSTRUC : SAPStructure
{

	private string _Msgid;
	[RfcField(AbapName="MSGID", Offset=0/*0x0*/, Offset2=0/*0x0*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40)]
	[XmlElement("MSGID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msgid
	{
		set { this._Msgid = value; }
		get { return this._Msgid; }
	}

	private string _Msgty;
	[RfcField(AbapName="MSGTY", Offset=20/*0x14*/, Offset2=40/*0x28*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2)]
	[XmlElement("MSGTY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msgty
	{
		set { this._Msgty = value; }
		get { return this._Msgty; }
	}

	private string _Msgno;
	/// <summary>
	/// The field is RFCTYPE_NUM, but it is kept as a three-character string with no parsing.
	/// </summary>
	[RfcField(AbapName="MSGNO", Offset=21/*0x15*/, Offset2=42/*0x2A*/, RfcType=RFCTYPE.RFCTYPE_NUM, Length=3, Length2=6)]
	[XmlElement("MSGNO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msgno
	{
		set { this._Msgno = value; }
		get { return this._Msgno; }
	}

	private string _Msgv1;
	[RfcField(AbapName="MSGV1", Offset=24/*0x18*/, Offset2=48/*0x30*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100)]
	[XmlElement("MSGV1", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msgv1
	{
		set { this._Msgv1 = value; }
		get { return this._Msgv1; }
	}

	private string _Msgv2;
	[RfcField(AbapName="MSGV2", Offset=74/*0x4A*/, Offset2=148/*0x94*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100)]
	[XmlElement("MSGV2", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msgv2
	{
		set { this._Msgv2 = value; }
		get { return this._Msgv2; }
	}

	private string _Msgv3;
	[RfcField(AbapName="MSGV3", Offset=124/*0x7C*/, Offset2=248/*0xF8*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100)]
	[XmlElement("MSGV3", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msgv3
	{
		set { this._Msgv3 = value; }
		get { return this._Msgv3; }
	}

	private string _Msgv4;
	[RfcField(AbapName="MSGV4", Offset=174/*0xAE*/, Offset2=348/*0x15C*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=50, Length2=100)]
	[XmlElement("MSGV4", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Msgv4
	{
		set { this._Msgv4 = value; }
		get { return this._Msgv4; }
	}
}


/// <summary>
/// A typed list of SWR_MSTRUC rows that forwards every call to the base class's List.
/// </summary>
[Serializable()]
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
		get { return (SWR_MSTRUC)List[index]; }
		set { List[index] = value; }
	}

	public int Add(SWR_MSTRUC value)
	{
		return List.Add(value);
	}

	public void Insert(int index, SWR_MSTRUC value)
	{
		List.Insert(index, value);
	}

	public int IndexOf(SWR_MSTRUC value)
	{
		return List.IndexOf(value);
	}

	public bool Contains(SWR_MSTRUC value)
	{
		return List.Contains(value);
	}

	public void Remove(SWR_MSTRUC value)
	{
		List.Remove(value);
	}

	public void CopyTo(SWR_MSTRUC[] array, int index)
	{
		List.CopyTo(array, index);
	}
}


/// <summary>
/// Proxy for a single remote function; it holds no fields of its own.
/// </summary>
[Serializable()]
[WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
public class WORKITEM_RECIPIENTS : SAPClient
{

	/// <summary>
	/// The constructors only forward nothing, a connection string or a container to SAPClient.
	/// </summary>
	public WORKITEM_RECIPIENTS()
	{
	}

	public WORKITEM_RECIPIENTS(string connectionString) : 
			base(connectionString)
	{
	}

	public WORKITEM_RECIPIENTS(IContainer container) : 
			base(container)
	{
	}

	/// <summary>
	/// All four tables are BOTH-direction, which is why they are ref. WORKITEM_ID and RECIPIENTS
	/// are the only non-optional parameters, and RETURN_CODE is the only OUT parameter.
	/// </summary>
	[RfcMethodAttribute(AbapName="SAP_WAPI_WORKITEM_RECIPIENTS")]
	[System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SAP_WAPI_WORKITEM_RECIPIENTS", RequestElementName="SAP_WAPI_WORKITEM_RECIPIENTS", RequestNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="SAP_WAPI_WORKITEM_RECIPIENTS.Response", ResponseNamespace="urn:sap-com:document:sap:rfc:functions")]
	public virtual void Sap_Wapi_Workitem_Recipients([RfcParameterAttribute(AbapName="LANGUAGE", Direction=RFCINOUT.IN, RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Length=1, Length2=2)] [XmlElement("LANGUAGE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Language, [RfcParameterAttribute(AbapName="USER", Direction=RFCINOUT.IN, RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Length=12, Length2=24)] [XmlElement("USER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string User, [RfcParameterAttribute(AbapName="WORKITEM_ID", Direction=RFCINOUT.IN, RfcType=RFCTYPE.RFCTYPE_NUM, Optional=false, Length=12, Length2=24)] [XmlElement("WORKITEM_ID", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Workitem_Id, [RfcParameterAttribute(AbapName="RETURN_CODE", Direction=RFCINOUT.OUT, RfcType=RFCTYPE.RFCTYPE_INT, Optional=true, Length=4, Length2=4)] [XmlElement("RETURN_CODE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int Return_Code, [RfcParameterAttribute(AbapName="MESSAGE_LINES", Direction=RFCINOUT.BOTH, RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true)] [XmlArray("MESSAGE_LINES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MESSAGTable Message_Lines, [RfcParameterAttribute(AbapName="MESSAGE_STRUCT", Direction=RFCINOUT.BOTH, RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true)] [XmlArray("MESSAGE_STRUCT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MSTRUCTable Message_Struct, [RfcParameterAttribute(AbapName="ORIGINAL_RULE_RESULT", Direction=RFCINOUT.BOTH, RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true)] [XmlArray("ORIGINAL_RULE_RESULT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWRAGENTTable Original_Rule_Result, [RfcParameterAttribute(AbapName="RECIPIENTS", Direction=RFCINOUT.BOTH, RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=false)] [XmlArray("RECIPIENTS", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] [XmlArrayItem("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWRAGENTTable Recipients)
	{
		// Only the IN and BOTH arguments are sent, in declared order; RETURN_CODE has no slot in
		// this array.
		object[] results = this.SAPInvoke("Sap_Wapi_Workitem_Recipients", new object[] {
					Language,
					User,
					Workitem_Id,
					Message_Lines,
					Message_Struct,
					Original_Rule_Result,
					Recipients});
		// Index 0 is the return code, and indexes 1–4 follow the order of the table parameters.
		// The (int) unbox throws if results[0] is null or not an int.
		Return_Code = ((int)(results[0]));
		Message_Lines = ((SWR_MESSAGTable)(results[1]));
		Message_Struct = ((SWR_MSTRUCTable)(results[2]));
		Original_Rule_Result = ((SWRAGENTTable)(results[3]));
		// Recipients is overwritten with the returned table object. If SAPInvoke throws, none of
		// these assignments run, and every ref table stays as the caller passed it.
		Recipients = ((SWRAGENTTable)(results[4]));
	}
}
}
