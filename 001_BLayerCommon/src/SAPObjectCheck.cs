using SAP.Middleware.Connector;

namespace BLayerCommon
{
    /// <summary>Checks SAP lock entries.</summary>
    public class SAPObjectCheck
    {
        /// <summary>True when SAP holds a lock on the object (ENQUEUE_READ); lockedBy names the holder.</summary>
        public bool IsItemLocked(string lockObject, string key, out string lockedBy)
        {
            lockedBy = string.Empty;
            IRfcFunction f = SAPSettings.GetRfcDestination.Repository.CreateFunction("ENQUEUE_READ");
            f.SetValue("GCLIENT", SAPSettings.Client);
            f.SetValue("GNAME", lockObject);
            f.SetValue("GARG", key);
            f.SetValue("GUNAME", string.Empty);
            f.Invoke(SAPSettings.GetRfcDestination);
            foreach (IRfcStructure entry in f.GetTable("ENQ"))
            {
                lockedBy = entry.GetString("GUNAME");
                return true;
            }
            return false;
        }
    }
}
