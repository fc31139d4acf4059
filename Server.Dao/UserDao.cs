/*
 * Handles persistence of UserInfo records. Resetting the table, saving, deleting and finding by id
 * go through DbEntry and the model's own methods. Lookups by login name or job number, and loading
 * every user, run SQL against the [User] table through DbEntry.Provider.ExecuteList. Each
 * single-row lookup returns the first result, or null when there is none.
 */
using System.Collections.Generic;
using Server.Entities.Models;
using Leafing.Data;
using Leafing.Data.SqlEntry;

namespace Server.Dao
{
    public class UserDao
    {
        public void CreateTable()
        {
            // Drops and recreates the table, so every saved user is deleted.
            DbEntry.DropAndCreate(typeof(UserInfo));
        }

        public void Save(UserInfo user)
        {
            user.Save();
        }

        public void Delete(UserInfo user)
        {
            user.Delete();
        }

        public UserInfo FindById(long id)
        {
            return UserInfo.FindById(id);
        }

        public UserInfo FindByLoginName(string loginName)
        {
            // The login name is bound as a parameter rather than spliced into the SQL text.
            SqlStatement stat = new SqlStatement(@"SELECT * FROM [User] WHERE [LoginName] = @loginName",
                new DataParameter[] { new DataParameter("@loginName", loginName) });

            // When several users share a login name, the first row returned wins, and no ORDER BY
            // decides which row that is.
            return FindFirst(stat);
        }

        public UserInfo FindByJobNumber(string jobNumber)
        {
            SqlStatement stat = new SqlStatement(@"SELECT * FROM [User] WHERE [JobNumber] = @jobNumber",
                new DataParameter[] { new DataParameter("@jobNumber", jobNumber) });

            return FindFirst(stat);
        }

        public List<UserInfo> LoadAll()
        {
            SqlStatement stat = new SqlStatement(@"SELECT * FROM [User]");

            return DbEntry.Provider.ExecuteList<UserInfo>(stat);
        }

        // Returns null when no row matches.
        private UserInfo FindFirst(SqlStatement stat)
        {
            List<UserInfo> list = DbEntry.Provider.ExecuteList<UserInfo>(stat);

            return list.Count > 0 ? list[0] : null;
        }
    }
}
