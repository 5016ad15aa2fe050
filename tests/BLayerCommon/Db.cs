using System;
using System.Configuration;
using BLayerCommon;
using Npgsql;
using Xunit;

namespace ExpressApproval.Tests.BLayerCommon
{
    /// <summary>Tests that use the shared database run one at a time.</summary>
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection { }

    /// <summary>Direct SQL for arranging and checking what the classes under test leave in the database.</summary>
    static class Db
    {
        public static object Scalar(string sql, params object[] args)
        {
            using (var cn = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["BLayerCommon.Properties.Settings.ExpressConnectionString"].ConnectionString))
            {
                cn.Open();
                var cmd = new NpgsqlCommand(sql, cn);
                for (int i = 0; i < args.Length; i++) cmd.Parameters.AddWithValue("p" + i, args[i]);
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>A new portal user with a unique name (and SAP user name), through User.Insert.</summary>
        public static UserProfile.tblUserRow NewUser(string sapUserName = null)
        {
            string name = "t" + Guid.NewGuid().ToString("N").Substring(0, 10);
            return new User().Insert(name, "First", "Last", name + "@localhost", DateTime.Today.AddHours(9), DateTime.Today.AddHours(17),
                2, User.ROLEUSER, "UTC", sapUserName ?? name.ToUpper(), false);
        }
    }
}
