using System.Collections.Generic;

namespace BLayerCommon
{
    /// <summary>
    /// Release customizing read once from SAP: the purchase order release indicators that mean
    /// "released" (T16FB) and the release groups with overall release (T16FG).
    /// </summary>
    public class LookupCacheReleaseCodes
    {
        static readonly NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();
        static List<string> releasedIndicators;
        static List<string> overallReleaseGroups;

        public static void LoadReleaseCodes(string applicationName)
        {
            if (releasedIndicators != null && overallReleaseGroups != null)
                return;
            List<string> indicators = new List<string>();
            foreach (string[] row in SAPSettings.ReadTable("T16FB", new[] { "FRGKE", "FRGFG" }))
                if (row[1] == "X")
                    indicators.Add(row[0]);
            List<string> groups = new List<string>();
            foreach (string[] row in SAPSettings.ReadTable("T16FG", new[] { "FRGGR", "FRGFG" }))
                if (row[1] == "X")
                    groups.Add(row[0]);
            releasedIndicators = indicators;
            overallReleaseGroups = groups;
            logger.Debug("Release codes loaded for " + applicationName);
        }

        /// <summary>True when the release group releases the whole requisition at once.</summary>
        public static bool HasOverallRelease(string releaseGroup)
        {
            LoadReleaseCodes(string.Empty);
            return overallReleaseGroups.Contains(releaseGroup);
        }

        /// <summary>True when the purchase order release indicator means the order is released.</summary>
        public bool IsReleasedByIndicator(string releaseIndicator)
        {
            LoadReleaseCodes(string.Empty);
            return releasedIndicators.Contains(releaseIndicator);
        }
    }
}
