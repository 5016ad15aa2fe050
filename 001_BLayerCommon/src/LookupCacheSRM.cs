namespace BLayerCommon
{
    /// <summary>F4 value lists of SRM systems (SRMApproval only).</summary>
    public static class LookupCacheSRM
    {
        /// <summary>
        /// No SRM-specific value list is read anywhere in this program (the SRM user list is a
        /// LookupCache list), so there is nothing to load.
        /// </summary>
        public static void LoadAllF4Caches()
        {
        }
    }
}
