/*
 * Sets up the server database: Init first creates the log table through SystemManage, then creates
 * the user account tables through UserManage and inserts one enabled administrator account whose
 * password is stored as an MD5 hash.
 */
using Common.Library;
using System;

namespace Server.DatabaseService
{
    /// <summary>
    /// 初始化数据库
    /// </summary>
    public class InitDataBase
    {
        public void Init()
        {
            CreateLogTable();
            // InitUser adds the administrator row on every call; no check for an existing account
            // is made here.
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

        /// <summary>
        /// 初始化账号登录相关表，并且填充初始数据
        /// </summary>
        private void InitUser()
        {
            UserManage userManage = new UserManage();

            //创建账号相关的表
            userManage.CreateTable();

            //填充一条初始数据，供首次登录使用
            userManage.Add(new Dto.UserDto(0, "admin", MD5Hashing.HashString("admin888"), true, "系统管理员", "0001", "13800000000", DateTime.Now, DateTime.Now));
        }
    }
}
