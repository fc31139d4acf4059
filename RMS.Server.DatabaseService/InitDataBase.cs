using RMS.Server.Dao;
using RMS.Common.Library;
using RMS.Common.Definition;
using RMS.Server.Dto;
using RMS.Server.Entities.Models;

namespace RMS.Server.DatabaseService
{
    public class InitDataBase
    {
        /// <summary>
        /// Creates the log table first, then the user table and its initial admin record.
        /// </summary>
        public void Init()
        {
            CreateLogTable();
            InitUser();
        }

        /// <summary>
        /// 创建日志表
        /// </summary>
        private void CreateLogTable()
        {
            SystemManage systemManage = new SystemManage();
            systemManage.CreateLogTable();
        }

        private void InitUser()
        {
            UserManage userManage = new UserManage();
            userManage.CreateTable();
            // The password is stored as its MD5 hash. UserManage.Add ignores the Id and both
            // timestamps given here and copies only the other seven fields.
            userManage.Add(new UserDto(0, "admin", MD5Hashing.HashString("admin888"), UserRole.Admin, true, "系统管理员", "0001", "13900000000", System.DateTime.Now, System.DateTime.Now));
        }
    }
}
