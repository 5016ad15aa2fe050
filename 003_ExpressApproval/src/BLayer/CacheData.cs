/*
 * Holds the cached approval data as a list of user queue entries plus a user profile object, and
 * exposes both for reading and replacement.
 */
using System.Collections.Generic;
using BLayerCommon;

namespace BLayer
{
    public class CacheData
    {
        private BLayerCommon.UserProfile users;
        private List<BLayer.UserQueue> userQueueList;
        /// <summary>
        /// Both start non-null, as an empty list and a new profile, until a setter replaces them.
        /// </summary>
        public CacheData()
        {
            UserQueueList = new List<BLayer.UserQueue>();
            Users = new UserProfile();
        }

        public List<BLayer.UserQueue> UserQueueList
        {
            get { return userQueueList; }
            set { userQueueList = value; }
        }

        public BLayerCommon.UserProfile Users
        {
            get { return users; }
            set { users = value; }
        }
    }
}
