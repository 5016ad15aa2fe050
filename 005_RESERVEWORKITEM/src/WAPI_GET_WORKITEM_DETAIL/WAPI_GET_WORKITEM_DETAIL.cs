/*
 * Calls the remote function SAP_WAPI_GET_WORKITEM_DETAIL through the SAP connector and hands back
 * one detail record. SWR_WIDTL maps a flat record of 872 characters, or 1736 in the second layout,
 * onto 47 properties (45 strings and two ints) by the offsets in its attributes. The client class
 * WAPI_GET_WORKITEM_DETAIL sends the language, user, work-item ID and two message tables. It then
 * writes the return code, the filled SWR_WIDTL and the returned tables into the caller's out and
 * ref parameters. Each property only stores and returns its backing field, so no value is checked,
 * trimmed or converted here.
 */
using System;
using System.Xml.Serialization;
using System.Web.Services.Protocols;
using System.ComponentModel;
using SAP.Connector;

namespace WAPI_GET_WORKITEM_DETAIL
{
    /// <summary>
    /// The attribute lengths cover the record exactly. Fields run contiguously from WI_ID at 0 to
    /// EXEC_TIME at 868+4=872. Character and digit fields double in the second layout, but the two
    /// 4-byte integers keep their width. That is why Length2 is 1736 and not 2×872=1744.
    /// </summary>
    [System.SerializableAttribute()]
    [RfcStructureAttribute(AbapName = "SWR_WIDTL", Length = 872, Length2 = 1736)]
    public class SWR_WIDTL : SAPStructure
    {
        /// <summary>
        /// The backing fields are in record order, one per property below. The strings start as
        /// null and the two ints as 0 until they are set.
        /// </summary>
        private string _Wi_Id;
        private string _Wi_Text;
        private string _Wi_Type;
        private string _Wi_Typetext;
        private string _Wi_Lang;
        private string _Wi_Langtext;
        private string _Wi_Rh_Task;
        private string _Wi_Rhtext;
        private string _Wi_Prio;
        private string _Wi_Priotext;
        private string _Wi_Stat;
        private string _Wi_Stattext;
        private string _Wi_Dh_Stat;
        private string _Wi_Dh_Stattext;
        private string _Wi_Cd;
        private string _Wi_Ct;
        private string _Wi_Cd_Ftd;
        private string _Wi_Ct_Ftd;
        private string _Wi_Cr_Timeio;
        private string _Wi_Dsd;
        private string _Wi_Dst;
        private string _Wi_Dsd_Ftd;
        private string _Wi_Dst_Ftd;
        private string _Wi_Ds_Timeio;
        private string _Wi_Lsd;
        private string _Wi_Lst;
        private string _Wi_Lsd_Ftd;
        private string _Wi_Lst_Ftd;
        private string _Wi_Ls_Timeio;
        private string _Wi_Ded;
        private string _Wi_Det;
        private string _Wi_Ded_Ftd;
        private string _Wi_Det_Ftd;
        private string _Wi_De_Timeio;
        private string _Wi_Led;
        private string _Wi_Let;
        private string _Wi_Led_Ftd;
        private string _Wi_Let_Ftd;
        private string _Wi_Le_Timeio;
        private string _Wi_Aagent;
        private string _Wi_Aa_Name;
        private string _Wi_Forw_By;
        private string _Wi_Forw_Name;
        private string _Wi_Chckwi;
        private string _Top_Wi_Id;
        /// <summary>
        /// These are the only binary fields in the record; all others are character or digit text.
        /// </summary>
        private int _Note_Count;
        private int _Exec_Time;

        /// <summary>
        /// Twelve digits at 0–12, or 0–24 in the second layout. RFCTYPE_NUM values are kept as
        /// strings here, so they are not parsed and can keep leading zeros. The XmlElement name
        /// repeats the ABAP name, unqualified, so the XML form and the RFC form use the same field
        /// names.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_ID", RfcType = RFCTYPE.RFCTYPE_NUM, Length = 12, Length2 = 24, Offset = 0, Offset2 = 0)]
        [System.Xml.Serialization.XmlElementAttribute("WI_ID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Id
        {
            // This getter and setter, like all those below, pass the value through unchanged.
            // Nothing here compares a string's length with the attribute's Length.
            get
            {
                return this._Wi_Id;
            }
            set
            {
                this._Wi_Id = value;
            }
        }

        /// <summary>
        /// 120 characters from 12 to 132; in the second layout 24 to 264, each figure doubled.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_TEXT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 120, Length2 = 240, Offset = 12, Offset2 = 24)]
        [System.Xml.Serialization.XmlElementAttribute("WI_TEXT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Text
        {
            get
            {
                return this._Wi_Text;
            }
            set
            {
                this._Wi_Text = value;
            }
        }

        /// <summary>
        /// One character at 132, with the 20-character WI_TYPETEXT directly after it at 133;
        /// nothing pads a one-character field from the field that follows.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_TYPE", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 1, Length2 = 2, Offset = 132, Offset2 = 264)]
        [System.Xml.Serialization.XmlElementAttribute("WI_TYPE", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Type
        {
            get
            {
                return this._Wi_Type;
            }
            set
            {
                this._Wi_Type = value;
            }
        }

        /// <summary>
        /// 20 characters at 133–153, or 266–306 in the second layout.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_TYPETEXT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 133, Offset2 = 266)]
        [System.Xml.Serialization.XmlElementAttribute("WI_TYPETEXT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Typetext
        {
            get
            {
                return this._Wi_Typetext;
            }
            set
            {
                this._Wi_Typetext = value;
            }
        }

        /// <summary>
        /// One character at 153; 133+20=153 confirms there is no padding after WI_TYPETEXT.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_LANG", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 1, Length2 = 2, Offset = 153, Offset2 = 306)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LANG", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Lang
        {
            get
            {
                return this._Wi_Lang;
            }
            set
            {
                this._Wi_Lang = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_LANGTEXT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 16, Length2 = 32, Offset = 154, Offset2 = 308)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LANGTEXT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Langtext
        {
            get
            {
                return this._Wi_Langtext;
            }
            set
            {
                this._Wi_Langtext = value;
            }
        }

        /// <summary>
        /// 14 characters at 170–184, starting right where WI_LANGTEXT ends (154+16=170).
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_RH_TASK", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 14, Length2 = 28, Offset = 170, Offset2 = 340)]
        [System.Xml.Serialization.XmlElementAttribute("WI_RH_TASK", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        /// <summary>
        /// 40 characters ending at 224, which is where WI_PRIO begins (448 in the second layout).
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_RHTEXT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 40, Length2 = 80, Offset = 184, Offset2 = 368)]
        [System.Xml.Serialization.XmlElementAttribute("WI_RHTEXT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Rhtext
        {
            get
            {
                return this._Wi_Rhtext;
            }
            set
            {
                this._Wi_Rhtext = value;
            }
        }

        /// <summary>
        /// A single RFCTYPE_NUM digit exposed as a string, so ordering work items by this value
        /// needs an explicit parse.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_PRIO", RfcType = RFCTYPE.RFCTYPE_NUM, Length = 1, Length2 = 2, Offset = 224, Offset2 = 448)]
        [System.Xml.Serialization.XmlElementAttribute("WI_PRIO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Prio
        {
            get
            {
                return this._Wi_Prio;
            }
            set
            {
                this._Wi_Prio = value;
            }
        }

        /// <summary>
        /// 25 characters at 225–250, which places WI_STAT at 250 (500 in the second layout).
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_PRIOTEXT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 25, Length2 = 50, Offset = 225, Offset2 = 450)]
        [System.Xml.Serialization.XmlElementAttribute("WI_PRIOTEXT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Priotext
        {
            get
            {
                return this._Wi_Priotext;
            }
            set
            {
                this._Wi_Priotext = value;
            }
        }

        /// <summary>
        /// 12 characters at 250–262, followed by a 20-character field ending at 282.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_STAT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 12, Length2 = 24, Offset = 250, Offset2 = 500)]
        [System.Xml.Serialization.XmlElementAttribute("WI_STAT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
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

        [RfcFieldAttribute(AbapName = "WI_STATTEXT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 262, Offset2 = 524)]
        [System.Xml.Serialization.XmlElementAttribute("WI_STATTEXT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Stattext
        {
            get
            {
                return this._Wi_Stattext;
            }
            set
            {
                this._Wi_Stattext = value;
            }
        }

        /// <summary>
        /// Four digits at 282–286, again numeric text held as a string; the 20-character field
        /// after it runs to 306.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_DH_STAT", RfcType = RFCTYPE.RFCTYPE_NUM, Length = 4, Length2 = 8, Offset = 282, Offset2 = 564)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DH_STAT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Dh_Stat
        {
            get
            {
                return this._Wi_Dh_Stat;
            }
            set
            {
                this._Wi_Dh_Stat = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_DH_STATTEXT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 286, Offset2 = 572)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DH_STATTEXT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Dh_Stattext
        {
            get
            {
                return this._Wi_Dh_Stattext;
            }
            set
            {
                this._Wi_Dh_Stattext = value;
            }
        }

        /// <summary>
        /// This starts the first of five date-and-time groups. RFCTYPE_DATE takes 8 characters and
        /// RFCTYPE_TIME takes 6, and both are plain strings here. This class does no DateTime
        /// conversion or validation, so an empty or malformed date passes through as text.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_CD", RfcType = RFCTYPE.RFCTYPE_DATE, Length = 8, Length2 = 16, Offset = 306, Offset2 = 612)]
        [System.Xml.Serialization.XmlElementAttribute("WI_CD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Cd
        {
            get
            {
                return this._Wi_Cd;
            }
            set
            {
                this._Wi_Cd = value;
            }
        }

        /// <summary>
        /// 6 characters at 314–320, directly after the 8-character date at 306.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_CT", RfcType = RFCTYPE.RFCTYPE_TIME, Length = 6, Length2 = 12, Offset = 314, Offset2 = 628)]
        [System.Xml.Serialization.XmlElementAttribute("WI_CT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Ct
        {
            get
            {
                return this._Wi_Ct;
            }
            set
            {
                this._Wi_Ct = value;
            }
        }

        /// <summary>
        /// Each group holds a date of 8, a time of 6, two 20-character fields and one 32-character
        /// field, 86 characters in all. This group runs from 306 to 392, and the next four start at
        /// 392, 478, 564 and 650.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_CD_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 320, Offset2 = 640)]
        [System.Xml.Serialization.XmlElementAttribute("WI_CD_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Cd_Ftd
        {
            get
            {
                return this._Wi_Cd_Ftd;
            }
            set
            {
                this._Wi_Cd_Ftd = value;
            }
        }

        /// <summary>
        /// 20 characters at 340–360, just before the group's 32-character field.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_CT_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 340, Offset2 = 680)]
        [System.Xml.Serialization.XmlElementAttribute("WI_CT_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Ct_Ftd
        {
            get
            {
                return this._Wi_Ct_Ftd;
            }
            set
            {
                this._Wi_Ct_Ftd = value;
            }
        }

        /// <summary>
        /// 32 characters at 360–392 close the first group; 306+86=392 matches WI_DSD's offset.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_CR_TIMEIO", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 32, Length2 = 64, Offset = 360, Offset2 = 720)]
        [System.Xml.Serialization.XmlElementAttribute("WI_CR_TIMEIO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Cr_Timeio
        {
            get
            {
                return this._Wi_Cr_Timeio;
            }
            set
            {
                this._Wi_Cr_Timeio = value;
            }
        }

        /// <summary>
        /// Second group, 392 to 478; in the second layout 784 to 956, and 956 is WI_LSD's Offset2.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_DSD", RfcType = RFCTYPE.RFCTYPE_DATE, Length = 8, Length2 = 16, Offset = 392, Offset2 = 784)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DSD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Dsd
        {
            get
            {
                return this._Wi_Dsd;
            }
            set
            {
                this._Wi_Dsd = value;
            }
        }

        /// <summary>
        /// 6 characters at 400, after the 8-character date at 392.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_DST", RfcType = RFCTYPE.RFCTYPE_TIME, Length = 6, Length2 = 12, Offset = 400, Offset2 = 800)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DST", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Dst
        {
            get
            {
                return this._Wi_Dst;
            }
            set
            {
                this._Wi_Dst = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_DSD_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 406, Offset2 = 812)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DSD_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Dsd_Ftd
        {
            get
            {
                return this._Wi_Dsd_Ftd;
            }
            set
            {
                this._Wi_Dsd_Ftd = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_DST_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 426, Offset2 = 852)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DST_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Dst_Ftd
        {
            get
            {
                return this._Wi_Dst_Ftd;
            }
            set
            {
                this._Wi_Dst_Ftd = value;
            }
        }

        /// <summary>
        /// 32 characters at 446; 446+32=478, the start of the third group.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_DS_TIMEIO", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 32, Length2 = 64, Offset = 446, Offset2 = 892)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DS_TIMEIO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Ds_Timeio
        {
            get
            {
                return this._Wi_Ds_Timeio;
            }
            set
            {
                this._Wi_Ds_Timeio = value;
            }
        }

        /// <summary>
        /// Third group, 478 to 564; in the second layout 956 to 1128.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_LSD", RfcType = RFCTYPE.RFCTYPE_DATE, Length = 8, Length2 = 16, Offset = 478, Offset2 = 956)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LSD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Lsd
        {
            get
            {
                return this._Wi_Lsd;
            }
            set
            {
                this._Wi_Lsd = value;
            }
        }

        /// <summary>
        /// 6 characters at 486–492, then the two 20-character fields at 492 and 512.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_LST", RfcType = RFCTYPE.RFCTYPE_TIME, Length = 6, Length2 = 12, Offset = 486, Offset2 = 972)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LST", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Lst
        {
            get
            {
                return this._Wi_Lst;
            }
            set
            {
                this._Wi_Lst = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_LSD_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 492, Offset2 = 984)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LSD_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Lsd_Ftd
        {
            get
            {
                return this._Wi_Lsd_Ftd;
            }
            set
            {
                this._Wi_Lsd_Ftd = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_LST_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 512, Offset2 = 1024)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LST_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Lst_Ftd
        {
            get
            {
                return this._Wi_Lst_Ftd;
            }
            set
            {
                this._Wi_Lst_Ftd = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_LS_TIMEIO", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 32, Length2 = 64, Offset = 532, Offset2 = 1064)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LS_TIMEIO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Ls_Timeio
        {
            get
            {
                return this._Wi_Ls_Timeio;
            }
            set
            {
                this._Wi_Ls_Timeio = value;
            }
        }

        /// <summary>
        /// Fourth group, 564 to 650; in the second layout 1128 to 1300.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_DED", RfcType = RFCTYPE.RFCTYPE_DATE, Length = 8, Length2 = 16, Offset = 564, Offset2 = 1128)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DED", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Ded
        {
            get
            {
                return this._Wi_Ded;
            }
            set
            {
                this._Wi_Ded = value;
            }
        }

        /// <summary>
        /// 6 characters at 572–578, the same placement within its group as WI_CT has in the first.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_DET", RfcType = RFCTYPE.RFCTYPE_TIME, Length = 6, Length2 = 12, Offset = 572, Offset2 = 1144)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DET", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Det
        {
            get
            {
                return this._Wi_Det;
            }
            set
            {
                this._Wi_Det = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_DED_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 578, Offset2 = 1156)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DED_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Ded_Ftd
        {
            get
            {
                return this._Wi_Ded_Ftd;
            }
            set
            {
                this._Wi_Ded_Ftd = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_DET_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 598, Offset2 = 1196)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DET_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Det_Ftd
        {
            get
            {
                return this._Wi_Det_Ftd;
            }
            set
            {
                this._Wi_Det_Ftd = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_DE_TIMEIO", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 32, Length2 = 64, Offset = 618, Offset2 = 1236)]
        [System.Xml.Serialization.XmlElementAttribute("WI_DE_TIMEIO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_De_Timeio
        {
            get
            {
                return this._Wi_De_Timeio;
            }
            set
            {
                this._Wi_De_Timeio = value;
            }
        }

        /// <summary>
        /// Fifth and last group, 650 to 736; 650+86=736 is where WI_AAGENT begins.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_LED", RfcType = RFCTYPE.RFCTYPE_DATE, Length = 8, Length2 = 16, Offset = 650, Offset2 = 1300)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LED", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Led
        {
            get
            {
                return this._Wi_Led;
            }
            set
            {
                this._Wi_Led = value;
            }
        }

        /// <summary>
        /// 6 characters at 658–664, followed by two 20-character fields at 664 and 684.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_LET", RfcType = RFCTYPE.RFCTYPE_TIME, Length = 6, Length2 = 12, Offset = 658, Offset2 = 1316)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LET", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Let
        {
            get
            {
                return this._Wi_Let;
            }
            set
            {
                this._Wi_Let = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_LED_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 664, Offset2 = 1328)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LED_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Led_Ftd
        {
            get
            {
                return this._Wi_Led_Ftd;
            }
            set
            {
                this._Wi_Led_Ftd = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_LET_FTD", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 20, Length2 = 40, Offset = 684, Offset2 = 1368)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LET_FTD", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Let_Ftd
        {
            get
            {
                return this._Wi_Let_Ftd;
            }
            set
            {
                this._Wi_Let_Ftd = value;
            }
        }

        /// <summary>
        /// 32 characters at 704–736 end the date-and-time block. Doubled, 1408+64=1472 matches
        /// WI_AAGENT's Offset2.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_LE_TIMEIO", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 32, Length2 = 64, Offset = 704, Offset2 = 1408)]
        [System.Xml.Serialization.XmlElementAttribute("WI_LE_TIMEIO", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Le_Timeio
        {
            get
            {
                return this._Wi_Le_Timeio;
            }
            set
            {
                this._Wi_Le_Timeio = value;
            }
        }

        /// <summary>
        /// 12 characters at 736, then a 40-character field at 748–788.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_AAGENT", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 12, Length2 = 24, Offset = 736, Offset2 = 1472)]
        [System.Xml.Serialization.XmlElementAttribute("WI_AAGENT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Aagent
        {
            get
            {
                return this._Wi_Aagent;
            }
            set
            {
                this._Wi_Aagent = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_AA_NAME", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 40, Length2 = 80, Offset = 748, Offset2 = 1496)]
        [System.Xml.Serialization.XmlElementAttribute("WI_AA_NAME", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Aa_Name
        {
            get
            {
                return this._Wi_Aa_Name;
            }
            set
            {
                this._Wi_Aa_Name = value;
            }
        }

        /// <summary>
        /// WI_FORW_BY and WI_FORW_NAME repeat the 12+40 shape of the two fields before them, at
        /// 788–800 and 800–840.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_FORW_BY", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 12, Length2 = 24, Offset = 788, Offset2 = 1576)]
        [System.Xml.Serialization.XmlElementAttribute("WI_FORW_BY", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Forw_By
        {
            get
            {
                return this._Wi_Forw_By;
            }
            set
            {
                this._Wi_Forw_By = value;
            }
        }

        [RfcFieldAttribute(AbapName = "WI_FORW_NAME", RfcType = RFCTYPE.RFCTYPE_CHAR, Length = 40, Length2 = 80, Offset = 800, Offset2 = 1600)]
        [System.Xml.Serialization.XmlElementAttribute("WI_FORW_NAME", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Forw_Name
        {
            get
            {
                return this._Wi_Forw_Name;
            }
            set
            {
                this._Wi_Forw_Name = value;
            }
        }

        /// <summary>
        /// 12 digits at 840–852, held as a string with the same type and width as WI_ID.
        /// </summary>
        [RfcFieldAttribute(AbapName = "WI_CHCKWI", RfcType = RFCTYPE.RFCTYPE_NUM, Length = 12, Length2 = 24, Offset = 840, Offset2 = 1680)]
        [System.Xml.Serialization.XmlElementAttribute("WI_CHCKWI", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Wi_Chckwi
        {
            get
            {
                return this._Wi_Chckwi;
            }
            set
            {
                this._Wi_Chckwi = value;
            }
        }

        /// <summary>
        /// 12 digits at 852–864; this is the last text field, and the integer fields begin at 864.
        /// </summary>
        [RfcFieldAttribute(AbapName = "TOP_WI_ID", RfcType = RFCTYPE.RFCTYPE_NUM, Length = 12, Length2 = 24, Offset = 852, Offset2 = 1704)]
        [System.Xml.Serialization.XmlElementAttribute("TOP_WI_ID", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string Top_Wi_Id
        {
            get
            {
                return this._Top_Wi_Id;
            }
            set
            {
                this._Top_Wi_Id = value;
            }
        }

        /// <summary>
        /// A 4-byte binary integer whose Length2 stays 4 instead of doubling. Its Offset2 of 1728
        /// is still 2×864, because every field before it doubles.
        /// </summary>
        [RfcFieldAttribute(AbapName = "NOTE_COUNT", RfcType = RFCTYPE.RFCTYPE_INT, Length = 4, Length2 = 4, Offset = 864, Offset2 = 1728)]
        [System.Xml.Serialization.XmlElementAttribute("NOTE_COUNT", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Note_Count
        {
            get
            {
                return this._Note_Count;
            }
            set
            {
                this._Note_Count = value;
            }
        }

        /// <summary>
        /// The last field, at 868–872 and 1732–1736. Here Offset2 is 1732, not 2×868=1736, because
        /// NOTE_COUNT kept its 4-byte width; this field's end equals the structure's Length and
        /// Length2.
        /// </summary>
        [RfcFieldAttribute(AbapName = "EXEC_TIME", RfcType = RFCTYPE.RFCTYPE_INT, Length = 4, Length2 = 4, Offset = 868, Offset2 = 1732)]
        [System.Xml.Serialization.XmlElementAttribute("EXEC_TIME", Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public int Exec_Time
        {
            get
            {
                return this._Exec_Time;
            }
            set
            {
                this._Exec_Time = value;
            }
        }
    }

    /// <summary>
    /// Proxy for one remote function. The WebServiceBinding namespace and the SOAP attributes on
    /// the method give the XML element names and namespaces used for the SOAP form of the call.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Web.Services.WebServiceBindingAttribute(Name="", Namespace="urn:sap-com:document:sap:rfc:functions")]
    public class WAPI_GET_WORKITEM_DETAIL : SAP.Connector.SAPClient {
        
        /// <summary>
        /// The three constructors pass nothing, a connection string or a component container
        /// straight to SAPClient. The class adds no fields of its own.
        /// </summary>
        public WAPI_GET_WORKITEM_DETAIL() {
        }

        public WAPI_GET_WORKITEM_DETAIL(string connectionString) : 
                base(connectionString) {
        }

        public WAPI_GET_WORKITEM_DETAIL(System.ComponentModel.IContainer container) : 
                base(container) {
        }
        
        /// <summary>
        /// RfcMethodAttribute names the ABAP function to call. The parameter attributes set each
        /// argument's ABAP name, type, direction and width. WORKITEM_ID is the only non-optional
        /// one. RETURN_CODE and WORKITEM_DETAIL are OUT only, so they are C# out parameters, while
        /// the two message tables are INOUT, so they are ref.
        /// </summary>
        [RfcMethodAttribute(AbapName="SAP_WAPI_GET_WORKITEM_DETAIL")]
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SAP_WAPI_GET_WORKITEM_DETAIL", RequestNamespace="urn:sap-com:document:sap:rfc:functions", RequestElementName="SAP_WAPI_GET_WORKITEM_DETAIL", ResponseNamespace="urn:sap-com:document:sap:rfc:functions", ResponseElementName="SAP_WAPI_GET_WORKITEM_DETAIL.Response")]
        public virtual void Sap_Wapi_Get_Workitem_Detail([RfcParameterAttribute(AbapName="LANGUAGE", RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=RFCINOUT.IN, Length=1, Length2=2), System.Xml.Serialization.XmlElementAttribute("LANGUAGE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Language, [RfcParameterAttribute(AbapName="USER", RfcType=RFCTYPE.RFCTYPE_CHAR, Optional=true, Direction=RFCINOUT.IN, Length=12, Length2=24), System.Xml.Serialization.XmlElementAttribute("USER", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string User, [RfcParameterAttribute(AbapName="WORKITEM_ID", RfcType=RFCTYPE.RFCTYPE_NUM, Optional=false, Direction=RFCINOUT.IN, Length=12, Length2=24), System.Xml.Serialization.XmlElementAttribute("WORKITEM_ID", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] string Workitem_Id, [RfcParameterAttribute(AbapName="RETURN_CODE", RfcType=RFCTYPE.RFCTYPE_INT, Optional=true, Direction=RFCINOUT.OUT, Length=4, Length2=4), System.Xml.Serialization.XmlElementAttribute("RETURN_CODE", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out int Return_Code, [RfcParameterAttribute(AbapName="WORKITEM_DETAIL", RfcType=RFCTYPE.RFCTYPE_STRUCTURE, Optional=true, Direction=RFCINOUT.OUT), System.Xml.Serialization.XmlElementAttribute("WORKITEM_DETAIL", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] out SWR_WIDTL Workitem_Detail, [RfcParameterAttribute(AbapName="MESSAGE_LINES", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT), System.Xml.Serialization.XmlArrayAttribute("MESSAGE_LINES", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified), System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MESSAGTable Message_Lines, [RfcParameterAttribute(AbapName="MESSAGE_STRUCT", RfcType=RFCTYPE.RFCTYPE_ITAB, Optional=true, Direction=RFCINOUT.INOUT), System.Xml.Serialization.XmlArrayAttribute("MESSAGE_STRUCT", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified), System.Xml.Serialization.XmlArrayItemAttribute("item", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Unqualified)] ref SWR_MSTRUCTable Message_Struct) {
            // The string passed matches this method's C# name, not the ABAP name. The array holds
            // only the IN and INOUT arguments in declared order: three scalars, then the two
            // tables. The OUT parameters are left out, since they carry no value in.
            object[] results = this.SAPInvoke("Sap_Wapi_Get_Workitem_Detail", new object[] {
                        Language,
                        User,
                        Workitem_Id,
                        Message_Lines,
                        Message_Struct});
            // results holds the outputs in declared order: return code, detail record, then the
            // two tables. The (int) unbox needs results[0] to be a boxed int; a null there throws
            // NullReferenceException.
            Return_Code = ((int)(results[0]));
            // These casts throw InvalidCastException if an element has another type. If SAPInvoke
            // throws, none of these assignments run, and the ref tables stay as the caller passed
            // them.
            Workitem_Detail = ((SWR_WIDTL)(results[1]));
            // Each ref table is replaced with whatever object results holds, so the caller's
            // variable ends up pointing at the returned table.
            Message_Lines = ((SWR_MESSAGTable)(results[2]));
            Message_Struct = ((SWR_MSTRUCTable)(results[3]));
        }
    }
}
