/*
 * Forwards log table creation to the SystemDao instance it owns.
 */
using Server.Dao;

namespace Server.DatabaseService
{
    public class SystemManage
    {
        private SystemDao systemDao = new SystemDao();

        public void CreateLogTable()
        {
            systemDao.CreateLogTable();
        }
    }
}
