using System;
using SAP.Connector;
using System.Xml.Serialization;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;

namespace WAPI_GET_WORKITEM_DETAIL
{
/// <summary>
/// This has the same name and layout as SWR_MESSAG in the WORKITEM_RECIPIENTS namespace, but it is
/// a separate type. Instances of one cannot be passed where the other is expected.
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
	/// <summary>
	/// LINE follows the one-character MSG_TYPE. Its 273 characters bring the record to 274
	/// characters, or 548 bytes in the two-byte layout.
	/// </summary>
	[RfcField(AbapName="LINE", Offset=1/*0x1*/, Offset2=2/*0x2*/, RfcType=RFCTYPE.RFCTYPE_CHAR, Length=273, Length2=546)]
	[XmlElement("LINE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
	public string Line
	{
		set { this._Line = value; }
		get { return this._Line; }
	}
}


[Serializable()]
public class SWR_MESSAGTable : SAPTable
{
	public override System.Type GetElementType()
	{
		return typeof(SWR_MESSAG);
	}

	/// <summary>
	/// The connector uses this to create each row when it fills the table. It must agree with
	/// GetElementType.
	/// </summary>
	public override object CreateNewRow()
	{
		return new SWR_MESSAG();
	}

	/// <summary>
	/// Rows added through the untyped base list that are not SWR_MESSAG make this cast throw.
	/// </summary>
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
}
