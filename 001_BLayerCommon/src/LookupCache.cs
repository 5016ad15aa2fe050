/*
 * Keeps SAP value lists in memory, each as a Value/Description DataTable plus a key-to-description
 * dictionary built from it. It also keeps a list of registered portal users, read on first use.
 * LoadAllLookupCaches must run before GetLookupDesc or F4UserList can return anything but empty
 * results. Both maps are guarded by the lock on lists. ResetUserSystemListCache drops the user
 * list so the next lookup reads it again.
 */
using System;
using System.Collections.Generic;
using System.Data;
using NLog;
using SAP.Middleware.Connector;

namespace BLayerCommon
{
    /// <summary>
    /// F4 value lists read once from SAP (key -> description), and the list of registered portal
    /// users.
    /// </summary>
    public static class LookupCache
    {
        static readonly Logger logger = LogManager.GetCurrentClassLogger();
        static readonly Dictionary<string, DataTable> lists = new Dictionary<string, DataTable>();
        static readonly Dictionary<string, Dictionary<string, string>> descriptions = new Dictionary<string, Dictionary<string, string>>();
        static UserProfile.tblUserDataTable registeredUsers;

        /// <summary>Loads every list not loaded yet; a list that fails is logged and tried again next time.</summary>
        public static void LoadAllLookupCaches(Lookup[] lookups)
        {
            foreach (Lookup lookup in lookups)
            {
                // The check and the later store take the lock separately, and the SAP call runs
                // outside it. If two callers load the same list at once, the later store replaces
                // the earlier one.
                lock (lists)
                    if (lists.ContainsKey(lookup.Name))
                        continue;
                try
                {
                    DataTable list = Load(lookup);
                    Dictionary<string, string> texts = new Dictionary<string, string>();
                    foreach (DataRow row in list.Rows)
                        if (!texts.ContainsKey((string)row["Value"]))
                            texts.Add((string)row["Value"], (string)row["Description"]);
                    lock (lists)
                    {
                        lists[lookup.Name] = list;
                        descriptions[lookup.Name] = texts;
                    }
                    logger.Debug("Lookup " + lookup.Name + " loaded: " + list.Rows.Count + " values");
                }
                catch (Exception e)
                {
                    logger.LogException(LogLevel.Error, "Error loading lookup " + lookup.Name, e);
                }
            }
        }

        static DataTable Load(Lookup lookup)
        {
            DataTable list = new DataTable(lookup.Name);
            list.Columns.Add("Value", typeof(string));
            list.Columns.Add("Description", typeof(string));
            RfcDestination destination = SAPSettings.GetRfcDestination;
            IRfcFunction f;
            IRfcTable values;
            string keyField = lookup.KeyField, textField = lookup.TextField;
            // CUSTOM ignores the lookup's own fields and reads the SAP user list. It takes
            // USERNAME as the key and FULLNAME as the text.
            if (lookup.TabName == "CUSTOM")
            {
                f = destination.Repository.CreateFunction("BAPI_USER_GETLIST");
                f.SetValue("MAX_ROWS", 0);
                f.SetValue("WITH_USERNAME", "X");
                f.Invoke(destination);
                values = f.GetTable("USERLIST");
                keyField = "USERNAME";
                textField = "FULLNAME";
            }
            else
            {
                // Any other lookup passes its definition to Z_10SS_F4_VALUES. The columns named by
                // KeyField and TextField are then read from each row of VALUES.
                f = destination.Repository.CreateFunction("Z_10SS_F4_VALUES");
                f.SetValue("FIELDNAME", lookup.Name);
                f.SetValue("TABNAME", lookup.TabName);
                f.SetValue("SEARCHHELP", lookup.SearchHelp);
                f.SetValue("SELFIELD", lookup.SelField);
                f.SetValue("SELVALUE", lookup.SelValue);
                f.Invoke(destination);
                values = f.GetTable("VALUES");
            }
            foreach (IRfcStructure row in values)
                list.Rows.Add(row.GetString(keyField), row.GetString(textField));
            return list;
        }

        /// <summary>The description of a key, or empty when the list or the key is unknown.</summary>
        public static string GetLookupDesc(string lookupName, string key)
        {
            Dictionary<string, string> texts;
            string text;
            lock (lists)
                if (descriptions.TryGetValue(lookupName, out texts) && texts.TryGetValue(key ?? string.Empty, out text))
                    return text;
            return string.Empty;
        }

        /// <summary>A loaded list as a table with columns Value and Description (empty when not loaded).</summary>
        public static DataTable F4UserList(string lookupName)
        {
            DataTable list;
            lock (lists)
                if (lists.TryGetValue(lookupName, out list))
                    return list;
            // This empty table is not cached, so once the list is loaded, the next call returns
            // it.
            list = new DataTable(lookupName);
            list.Columns.Add("Value", typeof(string));
            list.Columns.Add("Description", typeof(string));
            return list;
        }

        /// <summary>A registered portal user by id, or null.</summary>
        public static UserProfile.tblUserRow GetRegisteredUser(int userId)
        {
            // Copying the field into a local keeps the loop on one table even if
            // ResetUserSystemListCache clears the field meanwhile.
            UserProfile.tblUserDataTable users = registeredUsers;
            if (users == null)
                registeredUsers = users = new User().GetRegisteredUsersList();
            // A linear scan: the first row whose UserId matches wins, and null means no registered
            // user has that id.
            foreach (UserProfile.tblUserRow user in users)
                if (user.UserId == userId)
                    return user;
            return null;
        }

        /// <summary>Drops the registered users list after users are added or deleted.</summary>
        public static void ResetUserSystemListCache()
        {
            registeredUsers = null;
        }
    }
}
