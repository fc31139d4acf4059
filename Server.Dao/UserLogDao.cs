/*
 * Saves and deletes user log records and reads them back joined with user details. Writes go
 * through the UserLogInfo entity's own Save and Delete. Reads run raw SQL through the DbEntry
 * provider and return the first result table, or null when the query yields no tables.
 */
using System;
using System.Data;
using Server.Entities.Models;
using Leafing.Data;
using Leafing.Data.SqlEntry;

namespace Server.Dao
{
    public class UserLogDao
    {
        UserLogInfo userLog = new UserLogInfo();

        public void CreateTable()
        {
            // Dropping first deletes all existing log rows.
            DbEntry.DropAndCreate(typeof(UserLogInfo));
        }

        public void Save(UserLogInfo userLog)
        {
            userLog.Save();
        }

        public void Delete(UserLogInfo userLog)
        {
            userLog.Delete();
        }

        public DataTable LoadAll()
        {
            DataTable dt = null;
            // The RIGHT OUTER JOIN keeps log rows whose UserId matches no User, and their
            // Operator, RealName and JobNumber come back as DBNull.
            SqlStatement stat = new SqlStatement(@"SELECT [UserLog].[CreatedOn],[UserLog].[Action],[UserLog].[Content],[UserLog].[Result],[User].[LoginName] AS [Operator],[User].[RealName],[User].[JobNumber]FROM [User] RIGHT OUTER JOIN [UserLog] ON [User].[Id] = [UserLog].[UserId]");

            DataSet ds = DbEntry.Provider.ExecuteDataset(stat);

            if (ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }

            return dt;
        }

        public DataTable FindById(long userId)
        {
            DataTable dt = null;
            // userId is bound as a parameter, so it never becomes part of the SQL text.
            SqlStatement stat = new SqlStatement(@"SELECT [UserLog].[CreatedOn],[UserLog].[Action],[UserLog].[Content],[UserLog].[Result],[User].[LoginName] AS [Operator],[User].[RealName],[User].[JobNumber]FROM [User] RIGHT OUTER JOIN [UserLog] ON [User].[Id] = [UserLog].[UserId] WHERE [UserLog].[UserId] = @userId ",
                new DataParameter[] { new DataParameter("@userId", userId) });

            DataSet ds = DbEntry.Provider.ExecuteDataset(stat);

            if (ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }

            return dt;
        }
    }
}
