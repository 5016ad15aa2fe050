/*
 * Maps a 224-character RFC record of seven text fields onto the SWR_MSTRUC class, and offers
 * SWR_MSTRUCTable, a list that holds only that row type. The RfcField attributes fix each field's
 * place in the record. The table class passes every call to the base SAPTable's List and casts
 * rows on the way out.
 */
using System;
using SAP.Connector;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace WAPI_GET_WORKITEM_DETAIL
{
/// <summary>
/// Fields sit end to end with no gaps: MSGID at 0–20, MSGTY at 20–21 and MSGNO at 21–24, then MSGV1
/// to MSGV4 at 24, 74, 124 and 174, each 50 long, ending at 224. Every Offset2 and Length2 is
/// double, giving 448, so a resized field has to shift both sets of offsets.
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
	/// The field is RFCTYPE_NUM, but it is held as a three-character string and not parsed into a
	/// number.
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
/// Each member forwards to the base class's List, so the rows keep the order in which Add and
/// Insert placed them.
/// </summary>
[Serializable()]
public class SWR_MSTRUCTable : SAPTable
{
	/// <summary>
	/// GetElementType and CreateNewRow tell the base table which row class it holds and how to
	/// build an empty row of it.
	/// </summary>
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
		// The cast throws InvalidCastException if a row of another type was put into List
		// directly.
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
}
