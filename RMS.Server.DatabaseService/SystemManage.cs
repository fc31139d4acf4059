using RMS.Server.Dao;
using RMS.Server.Dto;
using Leafing.Data.Common;
using Leafing.Data;
using RMS.Server.Entities.Models;

namespace RMS.Server.DatabaseService
{
    public class SystemManage
    {
        /// <summary>
        /// Each SystemManage creates its own SystemDao, and CreateLogTable just forwards to it.
        /// </summary>
        private SystemDao systemDao = new SystemDao();

        /// <summary>
        /// 建表
        /// </summary>
        public void CreateLogTable()
        {
            systemDao.CreateLogTable();
        }
    }
}
