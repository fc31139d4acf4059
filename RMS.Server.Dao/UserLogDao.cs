/*
 * Stores and queries user log records through the Leafing DbEntry layer. Table creation, saving
 * and deleting go to the entity type or the record itself, while the two queries run SQL that
 * joins each log row to user details and return the first result table.
 */
using System;
using RMS.Server.Entities.Models;
using Leafing.Data.SqlEntry;
using Leafing.Data;

namespace RMS.Server.Dao
{
    public class UserLogDao
    {
        private UserLogInfo userLog = new UserLogInfo();
        /// <summary>
        /// 创建用户日志表
        /// </summary>
        public void CreateTable()
        {
            DbEntry.DropAndCreate(typeof(UserLogInfo));
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="userLog"></param>
        public void Save(UserLogInfo userLog)
        {
            userLog.Save();
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="userLog"></param>
        public void Delete(UserLogInfo userLog)
        {
            userLog.Delete();
        }

        public System.Data.DataTable LoadAll()
        {
            System.Data.DataTable dt = null;
            // The RIGHT OUTER JOIN keeps every UserLog row even when its UserId matches no User;
            // for such rows Operator, RealName and JobNumber come back as DBNull.
            string sqlStr = "SELECT [UserLog].[CreatedOn],[UserLog].[Action],[UserLog].[Content],[UserLog].[Result],[User].[LoginName] AS [Operator],[User].[RealName],[User].[JobNumber]" +
                "FROM [User] RIGHT OUTER JOIN [UserLog] ON [User].[Id] = [UserLog].[UserId]";
            SqlStatement stat = new SqlStatement(sqlStr);
            System.Data.DataSet ds = DbEntry.Provider.ExecuteDataset(stat);
            // dt stays null if the dataset holds no tables, so callers must handle a null result.
            if (ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }

        /// <summary>
        /// userId is matched against the log's UserId column, so this returns every entry recorded
        /// for one user, not a single log entry.
        /// </summary>
        public System.Data.DataTable FindById(long userId)
        {
            System.Data.DataTable dt = null;
            string sqlStr = "SELECT [UserLog].[CreatedOn],[UserLog].[Action],[UserLog].[Content],[UserLog].[Result],[User].[LoginName] AS [Operator],[User].[RealName],[User].[JobNumber]" +
                "FROM [User] RIGHT OUTER JOIN [UserLog] ON [User].[Id] = [UserLog].[UserId] WHERE [UserLog].[UserId] = @userId ";
            // The value is bound as the named parameter @userId rather than concatenated into the
            // SQL text.
            SqlStatement stat = new SqlStatement(sqlStr, new DataParameter("@userId", userId));
            System.Data.DataSet ds = DbEntry.Provider.ExecuteDataset(stat);
            if (ds.Tables.Count > 0)
            {
                dt = ds.Tables[0];
            }
            return dt;
        }
    }
}
