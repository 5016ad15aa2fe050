using System.Collections.Generic;

namespace BLayerCommon
{
    /// <summary>One changed field of a change document (CDPOS) with the user who made it (CDHDR).</summary>
    public class ChangePos
    {
        public string FieldName { get; set; }
        public string SAPUserName { get; set; }
        public string TableKey { get; set; }
    }

    /// <summary>Base of the document helpers: the change documents of the document shown.</summary>
    public class HelperBase
    {
        List<ChangePos> changes = new List<ChangePos>();

        public IEnumerable<ChangePos> ChangesInfo
        {
            get { return changes; }
        }

        /// <summary>Reads the change documents (CDHDR, CDPOS) of one object.</summary>
        public void GetChanges(string objectClass, string objectId)
        {
            string[] where = { "OBJECTCLAS = '" + objectClass.Replace("'", "''") + "'",
                " AND OBJECTID = '" + objectId.Replace("'", "''") + "'" };
            var users = new Dictionary<string, string>();
            foreach (string[] header in SAPSettings.ReadTable("CDHDR", new[] { "CHANGENR", "USERNAME" }, where))
                users[header[0]] = header[1];
            var list = new List<ChangePos>();
            foreach (string[] pos in SAPSettings.ReadTable("CDPOS", new[] { "CHANGENR", "TABKEY", "FNAME" }, where))
            {
                string user;
                users.TryGetValue(pos[0], out user);
                list.Add(new ChangePos { SAPUserName = user ?? string.Empty, TableKey = pos[1], FieldName = pos[2] });
            }
            changes = list;
        }
    }
}
