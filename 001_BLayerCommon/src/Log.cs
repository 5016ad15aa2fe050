/*
 * Records actions on documents and work items as rows of tblActionLog and reads their comments
 * back. Each public method puts its arguments into the sixteen value columns in a fixed order and
 * passes them to Write. Write opens its own connection, inserts one row and writes an NLog line.
 */
using System;
using System.Collections.Generic;
using Npgsql;
using NLog;

namespace BLayerCommon
{
    /// <summary>
    /// Audit log of the actions taken on documents and work items (table tblActionLog): approvals,
    /// rejections, workflow decisions and clarification requests.
    /// </summary>
    public class Log
    {
        static readonly Logger logger = LogManager.GetCurrentClassLogger();

        public void LogApproval(string documentId, string lineItem, string releaseGroup, string releaseCode, string userName,
            string firstName, string lastName, string channel, SAPSettings.AuthMethod authMethod, string comments)
        {
            // The null in fifth place leaves ActionText empty, and authMethod is stored as the
            // enum member name.
            Write("Approval", documentId, lineItem, releaseGroup, releaseCode, null, userName, firstName, lastName, channel,
                authMethod.ToString(), null, null, null, null, null, comments);
        }

        public void LogRejection(string documentId, string lineItem, string userName, string firstName, string lastName,
            string channel, SAPSettings.AuthMethod authMethod, string comments)
        {
            Write("Rejection", documentId, lineItem, null, null, null, userName, firstName, lastName, channel,
                authMethod.ToString(), null, null, null, null, null, comments);
        }

        /// <summary>A decision on a work item; itemId is the document, or the work item for other types.</summary>
        public void LogWorkflowAction(string itemId, string actionText, string sapUserName, string firstName, string lastName,
            string channel, SAPSettings.AuthMethod authMethod, string comments, string workflowItemId = null)
        {
            // workflowItemId defaults to null and is then stored as an empty string, so the
            // comment is found only by itemId.
            Write("WorkflowAction", itemId, null, null, null, actionText, sapUserName, firstName, lastName, channel,
                authMethod.ToString(), null, workflowItemId, null, null, null, comments);
        }

        /// <summary>The approver asked the document's creator for clarification by e-mail.</summary>
        public void LogClarificationRequest(UserProfile.tblUserRow user, string creatorSAPUserName, string creatorEmail,
            string workflowType, string workflowItemId, string workflowItemText, string documentId, string comments)
        {
            // Channel and AuthMethod are left empty here. The workflow and creator columns, which
            // the other actions leave empty, are filled.
            Write("ClarificationRequest", documentId, null, null, null, null, user.UserName, user.FirstName, user.LastName,
                null, null, workflowType, workflowItemId, workflowItemText, creatorSAPUserName, creatorEmail, comments);
        }

        /// <summary>The comments logged for an item (document or work item), oldest first, one per line.</summary>
        public string GetCommentsByItemId(string itemId)
        {
            List<string> comments = new List<string>();
            using (NpgsqlConnection cn = Open())
            using (NpgsqlCommand cmd = new NpgsqlCommand("SELECT Comments FROM tblActionLog WHERE (ItemId = @id OR WorkflowItemId = @id) AND Comments <> '' ORDER BY LogId", cn))
            {
                cmd.Parameters.AddWithValue("id", itemId);
                using (NpgsqlDataReader rd = cmd.ExecuteReader())
                    while (rd.Read())
                        comments.Add(rd.GetString(0));
            }
            // With no rows the result is an empty string. With comments "a" then "b" it is "a", a
            // line break, then "b".
            return string.Join(Environment.NewLine, comments);
        }

        static NpgsqlConnection Open()
        {
            // The connection string comes from the Settings class, which copies it from
            // connectionStrings when an entry under its full name exists. The caller disposes the
            // connection.
            NpgsqlConnection cn = new NpgsqlConnection(Properties.Settings.Default.ExpressConnectionString);
            cn.Open();
            return cn;
        }

        static void Write(string action, params object[] values)
        {
            const string sql = "INSERT INTO tblActionLog (Action, ItemId, LineItem, ReleaseGroup, ReleaseCode, ActionText, UserName, " +
                "FirstName, LastName, Channel, AuthMethod, WorkflowType, WorkflowItemId, WorkflowItemText, CreatorUserName, " +
                "CreatorEmail, Comments) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16)";
            using (NpgsqlConnection cn = Open())
            using (NpgsqlCommand cmd = new NpgsqlCommand(sql, cn))
            {
                cmd.Parameters.AddWithValue("p0", action);
                for (int i = 0; i < values.Length; i++)
                    cmd.Parameters.AddWithValue("p" + (i + 1), values[i] ?? string.Empty);
                cmd.ExecuteNonQuery();
            }
            logger.Info(action + " logged for " + values[0] + " by " + values[5]);
        }
    }
}
