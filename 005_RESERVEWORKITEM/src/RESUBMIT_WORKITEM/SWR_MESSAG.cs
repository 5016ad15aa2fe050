/*
 * Maps one row of the SWR_MESSAG structure for the RFC connector and wraps a list of such rows as
 * a typed table. A row is a one-character message type followed by a 273-character line: 274 bytes
 * in total, or 548 with two bytes per character. The table class tells the connector which row
 * type to build through GetElementType and CreateNewRow.
 */
using System;
using System.Xml.Serialization;
using SAP.Connector;

namespace RESUBMIT_WORKITEM {
	[Serializable()]
	[RfcStructure(AbapName="SWR_MESSAG", Length=274, Length2=548)]
	public class SWR_MESSAG : SAPStructure {

		private string _Msg_Type;

		private string _Line;

		[RfcField(AbapName="MSG_TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=0, Offset2=0)]
		[XmlElement("MSG_TYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Msg_Type {
			get {
				return this._Msg_Type;
			}
			set {
				this._Msg_Type = value;
			}
		}

		/// <summary>
		/// LINE starts right after MSG_TYPE, at 1 or 2. Since 1 + 273 = 274 and 2 + 546 = 548 give
		/// the structure lengths, the two fields leave no gap.
		/// </summary>
		[RfcField(AbapName="LINE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=273, Length2=546, Offset=1, Offset2=2)]
		[XmlElement("LINE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Line {
			get {
				return this._Line;
			}
			set {
				this._Line = value;
			}
		}
	}

	[Serializable()]
	public class SWR_MESSAGTable : SAPTable {

		public override System.Type GetElementType() {
			return typeof(SWR_MESSAG);
		}

		public override object CreateNewRow() {
			return new SWR_MESSAG();
		}

		public SWR_MESSAG this[int index] {
			get {
				return (SWR_MESSAG) (this.List[index]);
			}
			set {
				this.List[index] = value;
			}
		}

		public int Add(SWR_MESSAG value) {
			return List.Add(value);
		}

		public void Insert(int index, SWR_MESSAG value) {
			List.Insert(index, value);
		}

		public int IndexOf(SWR_MESSAG value) {
			return List.IndexOf(value);
		}

		public bool Contains(SWR_MESSAG value) {
			return List.Contains(value);
		}

		public void Remove(SWR_MESSAG value) {
			List.Remove(value);
		}

		public void CopyTo(SWR_MESSAG[] array, int index) {
			List.CopyTo(array, index);
		}
	}
}
