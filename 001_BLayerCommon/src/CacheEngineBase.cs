using System;

namespace BLayerCommon
{
    /// <summary>
    /// State shared by the work-item cache engine and the pages: whether a first full refresh has
    /// completed, and when the refresh ran.
    /// </summary>
    public class CacheEngineBase
    {
        /// <summary>The channel an action came through; written to the action log.</summary>
        public enum Channel
        {
            None,
            Web,
            Portal,
            PRMobile
        }

        public static bool Loaded { get; set; }

        protected static DateTime lastLoad;

        protected static DateTime thisLoad
        {
            get { return DateTime.Now; }
        }

        /// <summary>When the next summary is due after the last run.</summary>
        protected static DateTime AddSummaryPeriod(DateTime lastRun, User.SummaryFrequency frequency)
        {
            switch (frequency)
            {
                case User.SummaryFrequency.Daily:
                    return lastRun.AddDays(1);
                case User.SummaryFrequency.Weekly:
                    return lastRun.AddDays(7);
                case User.SummaryFrequency.Monthly:
                    return lastRun.AddMonths(1);
                default:
                    return DateTime.MaxValue;
            }
        }
    }
}
