// Stand-in for the Windows registry's time zone data (HKLM\SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones):
// writes one key per Windows zone id (Display, Std, Dlt, Tzi: 44 bytes) into Mono's file registry, computed from
// the machine's own time zone data for the current year. windowsZones.txt maps each Windows id to its
// main IANA zone (CLDR mapping).
using System;
using System.IO;
using System.Reflection;
using Microsoft.Win32;

static class TimeZoneRegistry
{
    const string Root = @"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones";

    static int Main()
    {
        int n = 0;
        using (RegistryKey root = Registry.LocalMachine.CreateSubKey(Root))
        using (StreamReader rd = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream("windowsZones.txt")))
        {
            if (root.SubKeyCount > 0) return 0;
            for (string line; (line = rd.ReadLine()) != null;)
            {
                if (line.StartsWith("#")) continue;
                int eq = line.IndexOf('=');
                string id = line.Substring(0, eq), iana = line.Substring(eq + 1);
                TimeZoneInfo z;
                try { z = TimeZoneInfo.FindSystemTimeZoneById(iana); }
                catch (Exception) { continue; }
                TimeSpan off = z.BaseUtcOffset;
                using (RegistryKey k = root.CreateSubKey(id))
                {
                    k.SetValue("Display", "(UTC" + (off == TimeSpan.Zero ? "" : (off < TimeSpan.Zero ? "-" : "+") + off.ToString(@"hh\:mm")) + ") "
                        + (iana.StartsWith("Etc/") ? id : iana.Substring(iana.LastIndexOf('/') + 1).Replace('_', ' ')));
                    k.SetValue("Std", id);
                    k.SetValue("Dlt", id.Replace("Standard", "Daylight"));
                    k.SetValue("Tzi", Tzi(z, DateTime.Now.Year), RegistryValueKind.Binary);
                }
                n++;
            }
        }
        Console.WriteLine(n + " time zones written to the registry");
        return 0;
    }

    // TZI: Bias, StandardBias, DaylightBias (minutes, UTC = local + bias), StandardDate, DaylightDate
    // (SYSTEMTIME rules: year 0, month, day of week, week of month 1-5 where 5 is the last, local time).
    static byte[] Tzi(TimeZoneInfo z, int year)
    {
        byte[] tzi = new byte[44];
        int bias = -(int)z.BaseUtcOffset.TotalMinutes, daylightBias = 0;
        DateTime? dstStart = null, dstEnd = null;
        DateTime t = new DateTime(year, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        bool dst = z.IsDaylightSavingTime(t);
        for (DateTime end = t.AddYears(1); (t = t.AddHours(1)) < end;)
        {
            bool now = z.IsDaylightSavingTime(t);
            if (now == dst) continue;
            DateTime local = t + z.GetUtcOffset(t.AddHours(-1));
            if (now && dstStart == null) dstStart = local;
            if (!now && dstEnd == null) dstEnd = local;
            dst = now;
        }
        if (dstStart != null) daylightBias = -(int)(z.GetUtcOffset(dstStart.Value.AddDays(1) - z.BaseUtcOffset) - z.BaseUtcOffset).TotalMinutes;
        BitConverter.GetBytes(bias).CopyTo(tzi, 0);
        BitConverter.GetBytes(daylightBias).CopyTo(tzi, 8);
        if (dstStart != null && dstEnd != null)
        {
            SystemTime(dstEnd.Value).CopyTo(tzi, 12);
            SystemTime(dstStart.Value).CopyTo(tzi, 28);
        }
        return tzi;
    }

    static byte[] SystemTime(DateTime d)
    {
        int week = d.Day + 7 > DateTime.DaysInMonth(d.Year, d.Month) ? 5 : (d.Day - 1) / 7 + 1;
        byte[] st = new byte[16];
        ushort[] f = { 0, (ushort)d.Month, (ushort)d.DayOfWeek, (ushort)week, (ushort)d.Hour, (ushort)d.Minute, 0, 0 };
        for (int i = 0; i < f.Length; i++) BitConverter.GetBytes(f[i]).CopyTo(st, 2 * i);
        return st;
    }
}
