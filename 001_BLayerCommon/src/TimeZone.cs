using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace BLayerCommon
{
    #region TimeZone
    /// <summary>
    /// One registry time zone. Biases are in minutes to add to UTC. The two Day fields are
    /// day-of-year numbers for when daylight saving starts and when standard time resumes.
    /// </summary>
    public class TimeZone
    {
        public int DaylightSavingDay = 0;
        public int StandardDay = 0;
        public int StdBias = 0;
        public int DaylightSavingBias = 0;
        public string StdName;
        public string DaylightName;
        public string FullName;
    }
    #endregion

    #region TimeZoneInfo
    /// <summary>
    /// Builds the time zone table from the registry once, and does offset arithmetic with a
    /// day-of-year approximation of the daylight saving rules.
    /// </summary>
    public static class TimeZoneInfo
    {
        static Dictionary<string, TimeZone> _zones = null;
        static TimeZone _localTime = null;
        static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        private struct NativeMethods
        {
            private const string
                KERNEL32 = "kernel32.dll";

            [DllImport(KERNEL32, EntryPoint = "GetTimeZoneInformation")]
            public static extern uint GetTimeZoneInformation(out TIME_ZONE_INFORMATION lpTimeZoneInformation);

            [DllImport(KERNEL32, EntryPoint = "SystemTimeToFileTime")]
            public static extern bool SystemTimeToFileTime([In] ref SYSTEMTIME lpSystemTime, out FILETIME lpFileTime);
        }

        private struct SYSTEMTIME
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct TIME_ZONE_INFORMATION
        {
            [MarshalAs(UnmanagedType.I4)]
            public int Bias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string StandardName;
            public SYSTEMTIME StandardDate;
            [MarshalAs(UnmanagedType.I4)]
            public int StandardBias;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string DaylightName;
            public SYSTEMTIME DaylightDate;
            [MarshalAs(UnmanagedType.I4)]
            public int DaylightBias;
        }

        /// <summary>
        /// Matches the OS standard name against the zones' standard names, with two fallbacks if no
        /// match is found. The result is cached after the first success and is not locked.
        /// </summary>
        public static TimeZone LocalTimeZone
        {
            get
            {
                try
                {
                    if (_localTime == null)
                    {
                        TIME_ZONE_INFORMATION timeZoneInformation;
                        NativeMethods.GetTimeZoneInformation(out timeZoneInformation);
                        // The localized StandardName is the registry Std value, which can differ
                        // from the subkey; no match throws and the fallback runs.
                        _localTime = Zones.Values.First(z => z.StdName == timeZoneInformation.StandardName);
                    }
                }
                catch (Exception)
                {
                    // in case the local zone cannot be found in the registry,
                    // fall back to "AUS Eastern Standard Time" (GMT+10)
                    try
                    {
                        _localTime = Zones["AUS Eastern Standard Time"];
                    }
                    catch (Exception)
                    {
                        int i=0;
                        // Last resort: takes the ninth zone in dictionary order, or the last one
                        // if there are fewer than nine. The result is arbitrary but never null,
                        // unless the table is empty.
                        foreach (KeyValuePair<string, TimeZone> tz in Zones)
                        {
                            _localTime = tz.Value;
                            i++;
                            if (i == 9) break;
                        }
                    }
                    
                }
                return _localTime; 
            }
        }
        
        /// <summary>
        /// Returns all zones sorted by standard offset, with the most negative first, for display
        /// in a picker.
        /// </summary>
        public static DataView ZoneList()
        {            
            DataTable tzList = new DataTable();
            tzList.Columns.Add("Name", typeof(string));
            tzList.Columns.Add("DisplayName", typeof(string));
            tzList.Columns.Add("StdBias", typeof(int));

            foreach (var tz in Zones)
            {
                tzList.Rows.Add(new object[] { tz.Value.StdName, tz.Value.FullName, tz.Value.StdBias});
            }
            
            DataView dv = new DataView(tzList);
            dv.Sort = "StdBias";

            return dv; 
        }

        /// <summary>
        /// The XOR handles both hemispheres. In the north, daylight time starts earlier in the year
        /// than standard time, so it applies inside [DaylightSavingDay, StandardDay). In the south
        /// it applies outside [StandardDay, DaylightSavingDay). Zones without daylight saving have
        /// both days equal, so the result is always false. The test compares only day numbers, not
        /// times of day.
        /// </summary>
        public static int GetCurrentBias(TimeZone tz)
        {
            //DaylightSavingBias applies when the current DayOfYear falls in the daylight saving period,
            //otherwise StdBias applies.
            bool isDaylightSavingsTime =  ((tz.StandardDay < tz.DaylightSavingDay) ^
                                          ((DateTime.Now.DayOfYear >= Math.Min(tz.StandardDay, tz.DaylightSavingDay)) &&
                                          (DateTime.Now.DayOfYear < Math.Max(tz.StandardDay, tz.DaylightSavingDay))));
            if ( isDaylightSavingsTime)
                return tz.DaylightSavingBias;
            else
                return tz.StdBias;
        }

        public static DateTime GetLocalTimeFromTzTime(DateTime inputTime, string convertTimeZone)
        {
            TimeZone tz = Zones[convertTimeZone];
            // Example: the local zone is +600, tz is +60, and the input is 10:00 in tz. That gives
            // 10:00 + 540 minutes = 19:00 local. An unknown zone name throws KeyNotFoundException.
            return inputTime.AddMinutes(GetCurrentBias(LocalTimeZone) - GetCurrentBias(tz));    
        }

        public static DateTime GetTzFromLocalTime(string convertTimeZone)
        {
            try
            {
                TimeZone tz = Zones[convertTimeZone];
                // On any error, such as an unknown zone, this logs the error and returns the
                // unconverted local time.
                return DateTime.Now.AddMinutes(GetCurrentBias(tz)-GetCurrentBias(LocalTimeZone));
            }
            catch (Exception ex)
            {
               logger.DebugException(Resources.BLayerCommon.TimeZoneInfo_GetTzFromLocalTime_Error_getting_time_from_timezone___ + convertTimeZone + ". " + ex.Message, ex);
               return DateTime.Now ; 
            }
        }

        static readonly object SLockZones = new object();
        public static Dictionary<string, TimeZone> Zones
        {
            get
            {
                // Double-checked lock so the registry is read only once, even if threads race on
                // first access; the table is published only once it is complete.
                if (_zones == null)
                {
                    lock (SLockZones)
                    {
                        if (_zones == null)
                        {
                            var zones = new Dictionary<string, TimeZone>(StringComparer.OrdinalIgnoreCase);
                            using (RegistryKey RegTz = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows NT\\CurrentVersion\\Time Zones"))
                                if (RegTz != null)
                                {
                                    foreach (string SubKey in RegTz.GetSubKeyNames())
                                    {
                                        using (RegistryKey RegZI = RegTz.OpenSubKey(SubKey))
                                            if (RegZI != null)
                                            {
                                                TimeZone Zone = new TimeZone();
                                                Zone.FullName = (string)RegZI.GetValue("Display");
                                                Zone.StdName = (string)RegZI.GetValue("Std");
                                                Zone.DaylightName = (string)RegZI.GetValue("Dlt");
                                                TZI Tzi = InitTzi((byte[])RegZI.GetValue("Tzi"));
                                                // Registry biases are minutes to subtract from local
                                                // time to get UTC, so they are negated here to get
                                                // minutes to add to UTC. Example: bias -600 and
                                                // standardBias 0 give StdBias 600.
                                                Zone.StdBias = -(Tzi.bias + Tzi.standardBias);
                                                Zone.DaylightSavingBias = -(Tzi.bias + Tzi.daylightBias);
                                                // Transition dates in the registry are recurring
                                                // rules, with year 0 and a week number in wDay.
                                                Zone.DaylightSavingDay = SystemTimeToDateTime(ref Tzi.daylightDate).DayOfYear;
                                                Zone.StandardDay = SystemTimeToDateTime(ref Tzi.standardDate).DayOfYear;
                                                zones.Add(SubKey, Zone);
                                            }
                                    }
                                }
                            _zones = zones;
                        }
                    }
                }
                return _zones;
            }
        }
       
        /// <summary>
        /// The field order matches the binary layout of the registry Tzi value: three ints followed
        /// by two SYSTEMTIMEs, 44 bytes in total.
        /// </summary>
        private struct TZI
        {
            public int bias;
            public int standardBias;
            public int daylightBias;
            public SYSTEMTIME standardDate;
            public SYSTEMTIME daylightDate;
        }

        private static TZI InitTzi(byte[] info)
        {
            var structure = new TZI();

            // Rejects a blob whose size differs from the struct, so the copy never reads past the
            // end of the array.
            if (info.Length != Marshal.SizeOf(structure))
                throw new ArgumentException(Resources.BLayerCommon.TimeZoneInfo_InitTzi_Information_size_is_incorrect, "info");
            // Pinned so the array cannot move while its address is handed to the marshaller. Free
            // runs in finally so the pin is never leaked.
            GCHandle handle = GCHandle.Alloc(info, GCHandleType.Pinned);
            try
            {
                structure = (TZI)Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(TZI));
            }
            finally
            {
                handle.Free();
            }

            return structure;
        }

        private static DateTime SystemTimeToDateTime(ref SYSTEMTIME st)
        {
            // The registry rule (year 0, wDay = week of the month, 5 = the last) is resolved for the
            // current year; a zone without daylight saving (month 0) gives day 1. Only DayOfYear is used.
            if (st.wMonth == 0)
                return DateTime.MinValue;
            DateTime d = new DateTime(DateTime.Now.Year, st.wMonth, 1);
            d = d.AddDays((st.wDayOfWeek - (int)d.DayOfWeek + 7) % 7 + 7 * (st.wDay - 1));
            return d.Month == st.wMonth ? d : d.AddDays(-7);
        }
    }
  #endregion
}
