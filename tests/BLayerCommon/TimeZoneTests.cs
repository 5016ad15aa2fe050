/*
 * Checks the zone table and the time conversions of BLayerCommon.TimeZoneInfo against the
 * platform's own zone data. Expected values come from the machine's current Sydney offset, so the
 * same asserts hold in standard and in daylight time.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;
using TimeZoneInfo = BLayerCommon.TimeZoneInfo;

namespace ExpressApproval.Tests.BLayerCommon
{
    public class TimeZoneTests
    {
        /// <summary>
        /// Gives the current UTC offset of a platform zone in whole minutes, for example 660 for
        /// Sydney while its daylight time is on.
        /// </summary>
        static int Offset(string iana) { return (int)System.TimeZoneInfo.FindSystemTimeZoneById(iana).GetUtcOffset(DateTime.UtcNow).TotalMinutes; }

        [Fact]
        public void ZoneListIsSortedByOffset()
        {
            // StdBias must rise through the list of more than 100 zones, so a list sorted by name
            // would fail here.
            var biases = TimeZoneInfo.ZoneList().Cast<DataRowView>().Select(r => (int)r["StdBias"]).ToList();
            Assert.True(biases.Count > 100);
            Assert.Equal(biases.OrderBy(b => b), biases);
            Assert.Equal(600, TimeZoneInfo.Zones["AUS Eastern Standard Time"].StdBias);
        }

        [Fact]
        public void LocalZoneFallsBackToAusEasternAndBiasFollowsDaylightSaving()
        {
            Assert.Equal("AUS Eastern Standard Time", TimeZoneInfo.LocalTimeZone.StdName);
            // GetCurrentBias counts minutes east of UTC including daylight time: 600 in Sydney's
            // standard time and 660 in its daylight time.
            Assert.Equal(Offset("Australia/Sydney"), TimeZoneInfo.GetCurrentBias(TimeZoneInfo.LocalTimeZone));
        }

        [Fact]
        public void NorthernZoneUsesDaylightBiasBetweenItsDaylightAndStandardDays()
        {
            int today = DateTime.Now.DayOfYear;
            // Today falls on the daylight day and before tomorrow's standard day, so the 120
            // daylight bias applies instead of the 60 standard one.
            var north = new global::BLayerCommon.TimeZone { DaylightSavingDay = today, StandardDay = today + 1, StdBias = 60, DaylightSavingBias = 120 };
            Assert.Equal(120, TimeZoneInfo.GetCurrentBias(north));
        }

        [Fact]
        public void TimeIsConvertedBetweenZones()
        {
            var at = new DateTime(2026, 1, 15, 10, 0, 0);
            // Tokyo is 540 minutes ahead of UTC and the expectation uses today's Sydney offset,
            // not the offset on the converted day. With Sydney at 660, 10:00 in Tokyo gives 12:00
            // here.
            Assert.Equal(at.AddMinutes(Offset("Australia/Sydney") - 540), TimeZoneInfo.GetLocalTimeFromTzTime(at, "Tokyo Standard Time"));
            var tokyoNow = TimeZoneInfo.GetTzFromLocalTime("Tokyo Standard Time");
            Assert.True((DateTime.Now.AddMinutes(540 - Offset("Australia/Sydney")) - tokyoNow).Duration() < TimeSpan.FromSeconds(5));
            // An unknown zone name leaves the local time as it is.
            Assert.True((DateTime.Now - TimeZoneInfo.GetTzFromLocalTime("Nowhere Standard Time")).Duration() < TimeSpan.FromSeconds(5));
        }
    }
}
