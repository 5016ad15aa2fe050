/*
 * Maps the SWR_WIHDR structure onto a class for the SAP .NET connector and wraps it in a typed
 * table class. Each property pairs an RfcField attribute with an XmlElement name used for SOAP
 * serialization. The RfcField gives the field's type, length and offset in both a
 * one-byte-per-character layout and a two-byte layout (Length2, Offset2). Getters and setters only
 * read and store the backing field. Fields mostly sit back to back, so each offset is the previous
 * offset plus its length, reaching 628 bytes, or 1240 in the wide layout. SWR_WIHDRTable lets the
 * connector create rows of this type and gives callers typed list access.
 */
using System;
using System.Xml.Serialization;
using SAP.Connector;

namespace SAP_WAPI_CREATE_WORKLIST {
	[Serializable()]
	[RfcStructure(AbapName="SWR_WIHDR", Length=628, Length2=1240)]
	public class SWR_WIHDR : SAPStructure {

		/// <summary>
		/// NUM, DATE and TIME fields are kept as plain strings, and the setters check neither
		/// digits nor length.
		/// </summary>
		private string _Wi_Id;

		private string _Wi_Type;

		private string _Wi_Creator;

		private string _Wi_Lang;

		private string _Wi_Text;

		private string _Wi_Rhtext;

		private string _Wi_Cd;

		private string _Wi_Ct;

		private string _Wi_Aagent;

		private string _Wi_Chckwi;

		private string _Wi_Rh_Task;

		private string _Wi_Prio;

		private string _Wi_Confirm;

		private string _Wi_Reject;

		private string _Wi_Forw_By;

		private string _Wi_Disable;

		private string _Statustext;

		private string _Wi_Stat;

		private string _Wi_Led;

		private string _Wi_Let;

		private string _Typetext;

		private string _Tclass;

		private string _Note_Exist;

		private string _Wi_Dh_Stat;

		private string _Dhstatext;

		private string _No_Execute;

		private string _Wi_Release;

		private string _Wi_Cd_Ftd;

		private string _Wi_Ct_Ftd;

		private string _Wi_Led_Ftd;

		private string _Wi_Let_Ftd;

		private string _Wi_Aa_Name;

		private string _Def_Guid;

		/// <summary>
		/// _Wi_Crtts is the only decimal field and _Note_Count the only int; every other field is a
		/// string.
		/// </summary>
		private decimal _Wi_Crtts;

		private int _Note_Count;

		private string _Wi_Comp_Ev;

		private string _Proccat;

		/// <summary>
		/// WI_ID opens the row at offset 0. As a 12-digit NUM it fills offsets 0 to 11, so WI_TYPE
		/// starts at 12, or at 24 in the wide layout.
		/// </summary>
		[RfcField(AbapName="WI_ID", RfcType=RFCTYPE.RFCTYPE_NUM, Length=12, Length2=24, Offset=0, Offset2=0)]
		[XmlElement("WI_ID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Id {
			get {
				return this._Wi_Id;
			}
			set {
				this._Wi_Id = value;
			}
		}

		[RfcField(AbapName="WI_TYPE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=12, Offset2=24)]
		[XmlElement("WI_TYPE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Type {
			get {
				return this._Wi_Type;
			}
			set {
				this._Wi_Type = value;
			}
		}

		/// <summary>
		/// WI_CREATOR holds 90 characters starting at 13, so it ends at 103, where WI_LANG begins.
		/// Doubled, 26 + 180 = 206.
		/// </summary>
		[RfcField(AbapName="WI_CREATOR", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=90, Length2=180, Offset=13, Offset2=26)]
		[XmlElement("WI_CREATOR", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Creator {
			get {
				return this._Wi_Creator;
			}
			set {
				this._Wi_Creator = value;
			}
		}

		[RfcField(AbapName="WI_LANG", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=103, Offset2=206)]
		[XmlElement("WI_LANG", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Lang {
			get {
				return this._Wi_Lang;
			}
			set {
				this._Wi_Lang = value;
			}
		}

		/// <summary>
		/// WI_TEXT is the longest field, 120 characters from 104 to 223, so WI_RHTEXT starts at
		/// 224. In the wide layout 208 + 240 = 448.
		/// </summary>
		[RfcField(AbapName="WI_TEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=120, Length2=240, Offset=104, Offset2=208)]
		[XmlElement("WI_TEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Text {
			get {
				return this._Wi_Text;
			}
			set {
				this._Wi_Text = value;
			}
		}

		[RfcField(AbapName="WI_RHTEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=224, Offset2=448)]
		[XmlElement("WI_RHTEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Rhtext {
			get {
				return this._Wi_Rhtext;
			}
			set {
				this._Wi_Rhtext = value;
			}
		}

		/// <summary>
		/// A DATE field of 8 characters is followed by a TIME field of 6 at 272, since 264 + 8 =
		/// 272. WI_LED and WI_LET further on repeat the same pair at 364 and 372.
		/// </summary>
		[RfcField(AbapName="WI_CD", RfcType=RFCTYPE.RFCTYPE_DATE, Length=8, Length2=16, Offset=264, Offset2=528)]
		[XmlElement("WI_CD", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Cd {
			get {
				return this._Wi_Cd;
			}
			set {
				this._Wi_Cd = value;
			}
		}

		[RfcField(AbapName="WI_CT", RfcType=RFCTYPE.RFCTYPE_TIME, Length=6, Length2=12, Offset=272, Offset2=544)]
		[XmlElement("WI_CT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Ct {
			get {
				return this._Wi_Ct;
			}
			set {
				this._Wi_Ct = value;
			}
		}

		/// <summary>
		/// WI_AAGENT and WI_FORW_BY share the 12-character size, at 278 to 289 and 319 to 330.
		/// </summary>
		[RfcField(AbapName="WI_AAGENT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=278, Offset2=556)]
		[XmlElement("WI_AAGENT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Aagent {
			get {
				return this._Wi_Aagent;
			}
			set {
				this._Wi_Aagent = value;
			}
		}

		/// <summary>
		/// WI_CHCKWI is another 12-digit NUM, the same size as WI_ID, so it ends at 302 (604 wide).
		/// </summary>
		[RfcField(AbapName="WI_CHCKWI", RfcType=RFCTYPE.RFCTYPE_NUM, Length=12, Length2=24, Offset=290, Offset2=580)]
		[XmlElement("WI_CHCKWI", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Chckwi {
			get {
				return this._Wi_Chckwi;
			}
			set {
				this._Wi_Chckwi = value;
			}
		}

		/// <summary>
		/// WI_RH_TASK is 14 characters, 302 to 315, and is the only field of that size.
		/// </summary>
		[RfcField(AbapName="WI_RH_TASK", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=14, Length2=28, Offset=302, Offset2=604)]
		[XmlElement("WI_RH_TASK", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Rh_Task {
			get {
				return this._Wi_Rh_Task;
			}
			set {
				this._Wi_Rh_Task = value;
			}
		}

		/// <summary>
		/// WI_PRIO is a one-digit NUM, so its RFC field holds a single character at 316.
		/// </summary>
		[RfcField(AbapName="WI_PRIO", RfcType=RFCTYPE.RFCTYPE_NUM, Length=1, Length2=2, Offset=316, Offset2=632)]
		[XmlElement("WI_PRIO", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Prio {
			get {
				return this._Wi_Prio;
			}
			set {
				this._Wi_Prio = value;
			}
		}

		/// <summary>
		/// WI_CONFIRM, WI_REJECT, WI_DISABLE, NOTE_EXIST, NO_EXECUTE and WI_COMP_EV are
		/// one-character fields. Each moves the next offset by 1, or by 2 in the wide layout, as in
		/// 317, 318, 319 and 634, 636, 638.
		/// </summary>
		[RfcField(AbapName="WI_CONFIRM", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=317, Offset2=634)]
		[XmlElement("WI_CONFIRM", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Confirm {
			get {
				return this._Wi_Confirm;
			}
			set {
				this._Wi_Confirm = value;
			}
		}

		[RfcField(AbapName="WI_REJECT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=318, Offset2=636)]
		[XmlElement("WI_REJECT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Reject {
			get {
				return this._Wi_Reject;
			}
			set {
				this._Wi_Reject = value;
			}
		}

		[RfcField(AbapName="WI_FORW_BY", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=319, Offset2=638)]
		[XmlElement("WI_FORW_BY", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Forw_By {
			get {
				return this._Wi_Forw_By;
			}
			set {
				this._Wi_Forw_By = value;
			}
		}

		[RfcField(AbapName="WI_DISABLE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=331, Offset2=662)]
		[XmlElement("WI_DISABLE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Disable {
			get {
				return this._Wi_Disable;
			}
			set {
				this._Wi_Disable = value;
			}
		}

		[RfcField(AbapName="STATUSTEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=332, Offset2=664)]
		[XmlElement("STATUSTEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Statustext {
			get {
				return this._Statustext;
			}
			set {
				this._Statustext = value;
			}
		}

		/// <summary>
		/// WI_STAT is 12 characters (352 to 363). The 20-character STATUSTEXT before it ends there,
		/// since 332 + 20 = 352.
		/// </summary>
		[RfcField(AbapName="WI_STAT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=352, Offset2=704)]
		[XmlElement("WI_STAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Stat {
			get {
				return this._Wi_Stat;
			}
			set {
				this._Wi_Stat = value;
			}
		}

		[RfcField(AbapName="WI_LED", RfcType=RFCTYPE.RFCTYPE_DATE, Length=8, Length2=16, Offset=364, Offset2=728)]
		[XmlElement("WI_LED", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Led {
			get {
				return this._Wi_Led;
			}
			set {
				this._Wi_Led = value;
			}
		}

		[RfcField(AbapName="WI_LET", RfcType=RFCTYPE.RFCTYPE_TIME, Length=6, Length2=12, Offset=372, Offset2=744)]
		[XmlElement("WI_LET", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Let {
			get {
				return this._Wi_Let;
			}
			set {
				this._Wi_Let = value;
			}
		}

		/// <summary>
		/// TYPETEXT runs 20 characters from 378 to 398, where the 12-character TCLASS begins. Then
		/// 398 + 12 = 410 gives NOTE_EXIST.
		/// </summary>
		[RfcField(AbapName="TYPETEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=378, Offset2=756)]
		[XmlElement("TYPETEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Typetext {
			get {
				return this._Typetext;
			}
			set {
				this._Typetext = value;
			}
		}

		[RfcField(AbapName="TCLASS", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=12, Length2=24, Offset=398, Offset2=796)]
		[XmlElement("TCLASS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Tclass {
			get {
				return this._Tclass;
			}
			set {
				this._Tclass = value;
			}
		}

		[RfcField(AbapName="NOTE_EXIST", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=410, Offset2=820)]
		[XmlElement("NOTE_EXIST", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Note_Exist {
			get {
				return this._Note_Exist;
			}
			set {
				this._Note_Exist = value;
			}
		}

		/// <summary>
		/// WI_DH_STAT is a four-digit NUM at 411, so DHSTATEXT starts at 415 (830 wide).
		/// </summary>
		[RfcField(AbapName="WI_DH_STAT", RfcType=RFCTYPE.RFCTYPE_NUM, Length=4, Length2=8, Offset=411, Offset2=822)]
		[XmlElement("WI_DH_STAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Dh_Stat {
			get {
				return this._Wi_Dh_Stat;
			}
			set {
				this._Wi_Dh_Stat = value;
			}
		}

		[RfcField(AbapName="DHSTATEXT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=415, Offset2=830)]
		[XmlElement("DHSTATEXT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Dhstatext {
			get {
				return this._Dhstatext;
			}
			set {
				this._Dhstatext = value;
			}
		}

		[RfcField(AbapName="NO_EXECUTE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=435, Offset2=870)]
		[XmlElement("NO_EXECUTE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string No_Execute {
			get {
				return this._No_Execute;
			}
			set {
				this._No_Execute = value;
			}
		}

		/// <summary>
		/// WI_RELEASE is four characters, 436 to 439, so the first _FTD field starts at 440.
		/// </summary>
		[RfcField(AbapName="WI_RELEASE", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=4, Length2=8, Offset=436, Offset2=872)]
		[XmlElement("WI_RELEASE", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Release {
			get {
				return this._Wi_Release;
			}
			set {
				this._Wi_Release = value;
			}
		}

		/// <summary>
		/// The four _FTD fields are 20 characters each, laid end to end at 440, 460, 480 and 500.
		/// That puts WI_AA_NAME at 520 (1040 wide).
		/// </summary>
		[RfcField(AbapName="WI_CD_FTD", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=440, Offset2=880)]
		[XmlElement("WI_CD_FTD", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Cd_Ftd {
			get {
				return this._Wi_Cd_Ftd;
			}
			set {
				this._Wi_Cd_Ftd = value;
			}
		}

		[RfcField(AbapName="WI_CT_FTD", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=460, Offset2=920)]
		[XmlElement("WI_CT_FTD", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Ct_Ftd {
			get {
				return this._Wi_Ct_Ftd;
			}
			set {
				this._Wi_Ct_Ftd = value;
			}
		}

		[RfcField(AbapName="WI_LED_FTD", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=480, Offset2=960)]
		[XmlElement("WI_LED_FTD", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Led_Ftd {
			get {
				return this._Wi_Led_Ftd;
			}
			set {
				this._Wi_Led_Ftd = value;
			}
		}

		[RfcField(AbapName="WI_LET_FTD", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=20, Length2=40, Offset=500, Offset2=1000)]
		[XmlElement("WI_LET_FTD", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Let_Ftd {
			get {
				return this._Wi_Let_Ftd;
			}
			set {
				this._Wi_Let_Ftd = value;
			}
		}

		/// <summary>
		/// WI_AA_NAME is 40 characters, 520 to 559, the same size as WI_RHTEXT.
		/// </summary>
		[RfcField(AbapName="WI_AA_NAME", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=520, Offset2=1040)]
		[XmlElement("WI_AA_NAME", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Aa_Name {
			get {
				return this._Wi_Aa_Name;
			}
			set {
				this._Wi_Aa_Name = value;
			}
		}

		/// <summary>
		/// DEF_GUID is held as 40 characters, not as a Guid. It ends at 600 (1200 wide), where
		/// WI_CRTTS begins.
		/// </summary>
		[RfcField(AbapName="DEF_GUID", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=40, Length2=80, Offset=560, Offset2=1120)]
		[XmlElement("DEF_GUID", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Def_Guid {
			get {
				return this._Def_Guid;
			}
			set {
				this._Def_Guid = value;
			}
		}

		/// <summary>
		/// A packed number (BCD). Its Unicode length is not double the byte length as elsewhere: both are 11 with 7
		/// decimals. It starts at 600, and the next field starts at 612, leaving a gap of one byte;
		/// in Unicode the next field starts at 1212, leaving a gap of one as well.
		/// </summary>
		[RfcField(AbapName="WI_CRTTS", RfcType=RFCTYPE.RFCTYPE_BCD, Length=11, Length2=11, Decimals=7, Offset=600, Offset2=1200)]
		[XmlElement("WI_CRTTS", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public decimal Wi_Crtts {
			get {
				return this._Wi_Crtts;
			}
			set {
				this._Wi_Crtts = value;
			}
		}

		/// <summary>
		/// NOTE_COUNT is a 4-byte binary int in both layouts, so Length2 is not doubled. Its
		/// offsets 612 and 1212 are both multiples of four.
		/// </summary>
		[RfcField(AbapName="NOTE_COUNT", RfcType=RFCTYPE.RFCTYPE_INT, Length=4, Length2=4, Offset=612, Offset2=1212)]
		[XmlElement("NOTE_COUNT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public int Note_Count {
			get {
				return this._Note_Count;
			}
			set {
				this._Note_Count = value;
			}
		}

		[RfcField(AbapName="WI_COMP_EV", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=1, Length2=2, Offset=616, Offset2=1216)]
		[XmlElement("WI_COMP_EV", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Wi_Comp_Ev {
			get {
				return this._Wi_Comp_Ev;
			}
			set {
				this._Wi_Comp_Ev = value;
			}
		}

		/// <summary>
		/// PROCCAT ends at 617 + 10 = 627 against a structure length of 628, and at 1218 + 20 =
		/// 1238 against 1240. So the row ends with one byte, or two in the wide layout, that no
		/// field covers.
		/// </summary>
		[RfcField(AbapName="PROCCAT", RfcType=RFCTYPE.RFCTYPE_CHAR, Length=10, Length2=20, Offset=617, Offset2=1218)]
		[XmlElement("PROCCAT", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
		public string Proccat {
			get {
				return this._Proccat;
			}
			set {
				this._Proccat = value;
			}
		}

	}

	/// <summary>
	/// The table class answers the connector's GetElementType and CreateNewRow with SWR_WIHDR. Its
	/// typed members pass straight through to the inherited List.
	/// </summary>
	[Serializable()]
	public class SWR_WIHDRTable : SAPTable {

		public override System.Type GetElementType() {
			return typeof(SWR_WIHDR);
		}

		public override object CreateNewRow() {
			return new SWR_WIHDR();
		}

		public SWR_WIHDR this[int index] {
			get {
				return (SWR_WIHDR) (this.List[index]);
			}
			set {
				this.List[index] = value;
			}
		}

		public int Add(SWR_WIHDR value) {
			return List.Add(value);
		}

		public void Insert(int index, SWR_WIHDR value) {
			List.Insert(index, value);
		}

		public int IndexOf(SWR_WIHDR value) {
			return List.IndexOf(value);
		}

		public bool Contains(SWR_WIHDR value) {
			return List.Contains(value);
		}

		public void Remove(SWR_WIHDR value) {
			List.Remove(value);
		}

		public void CopyTo(SWR_WIHDR[] array, int index) {
			List.CopyTo(array, index);
		}

	}

}
