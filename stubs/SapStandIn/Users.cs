// Stand-in SAP system: user master (BAPI_USER_GET_DETAIL, BAPI_USER_GETLIST) from the <users> of the data file.
using System.Collections.Generic;
using System.Linq;

namespace SapStandIn
{
    public static partial class SapSystem
    {
        [Serves("BAPI_USER_GET_DETAIL")]
        private static IDictionary<string, object> UserDetail(SapCall call)
        {
            SapUser u;
            Users.TryGetValue(call.Str("USERNAME"), out u);
            var ret = new List<IDictionary<string, object>>();
            if (u == null)
                ret.Add(Row("TYPE", "E", "ID", "01", "NUMBER", "124", "MESSAGE", "User " + call.Str("USERNAME").ToUpperInvariant() + " does not exist", "MESSAGE_V1", call.Str("USERNAME").ToUpperInvariant()));
            call.Result["ADDRESS"] = u == null ? SapCall.NewMap() : Row("FIRSTNAME", u.FirstName, "LASTNAME", u.LastName, "FULLNAME", u.FullName,
                "E_MAIL", u.Email, "DEPARTMENT", u.Department);
            call.Result["LOGONDATA"] = Row("USTYP", u == null ? "" : "A", "CLASS", "");
            // The defaults are the same for every user (language E, date format 1, decimal format
            // X), whereas SAP returns the defaults stored in each user's master record.
            call.Result["DEFAULTS"] = Row("LANGU", "E", "DATFM", "1", "DCPFM", "X");
            call.Result["ADDSMTP"] = u == null || u.Email.Length == 0 ? new List<IDictionary<string, object>>()
                : new List<IDictionary<string, object>> { Row("STD_NO", "X", "E_MAIL", u.Email) };
            call.Result["RETURN"] = ret;
            return call.Result;
        }
   
        [Serves("BAPI_USER_GETLIST")]
        private static IDictionary<string, object> UserGetList(SapCall call)
        {
            int max;
            int.TryParse(call.Str("MAX_ROWS"), out max);
            var users = Users.Values.OrderBy(u => u.Id).Take(max > 0 ? max : int.MaxValue).ToList();
            bool names = call.Str("WITH_USERNAME") == "X";
            call.Result["USERLIST"] = users.Select(u => names ? Row("USERNAME", u.Id, "FIRSTNAME", u.FirstName, "LASTNAME", u.LastName, "FULLNAME", u.FullName)
                : Row("USERNAME", u.Id)).ToList();
            call.Result["ROWS"] = users.Count;
            call.Result["RETURN"] = new List<IDictionary<string, object>>();
            return call.Result;
        }
    }
}
