using System;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Leafing.Core.Logging;
using RMS.Common.Library;
using RMS.Server.Dto;
using RMS.Server.IContract;
using RMS.Server.DatabaseService;
using System.Timers;

namespace RMS.Server.WcfService
{
    /// <summary>
    /// 服务端契约方法的具体实现
    /// </summary>
    public partial class ImplementService
    {
        /// <summary>
        /// 初始化系统数据库
        /// </summary>
        /// <returns>成功返回true,失败返回false</returns>
        public bool InitDataBase()
        {
            // Any exception from initialisation is logged and turned into false, so the caller
            // sees a result rather than a fault.
            try
            {
                InitDataBase initDataBase = new InitDataBase();
                initDataBase.Init();
                return true;
            }
            catch (Exception ex)
            {
                //写入日志
                Logger.System.Error(ex);
                // 返回false
                return false;
            }
        }

        /// <summary>
        /// 数据业务处理对象
        /// </summary>
        private UserManage userManage = new UserManage();

        /// <summary>
        /// 添加一个用户
        /// </summary>
        public void AddUser(UserDto user)
        {
            // The service runs one instance per session with concurrent calls allowed, so
            // userManage is shared by calls of one session and may be used by several at once.
            userManage.Add(user);
        }

        /// <summary>
        /// 按Id更新用户资料
        /// </summary>
        public void UpdateUserById(UserDto user)
        {
            // Exceptions from the managers in these methods are not caught, so they reach the
            // caller, unlike in InitDataBase.
            userManage.Update(user);
        }

        /// <summary>
        /// 按Id 删除用户
        /// </summary>
        public void DeleteUserById(long id)
        {
            userManage.Delete(id);
        }

        /// <summary>
        /// 看用户的Id号查找用户信息
        /// </summary>
        public UserDto FindUserById(long id)
        {
            return userManage.FindById(id);
        }

        /// <summary>
        /// 加载所有有效用户的数据
        /// </summary>
        public List<UserDto> LoadAllUsers()
        {
            return userManage.LoadAll();
        }

        /// <summary>
        /// 检验登录名是否已被使用
        /// </summary>
        /// <param name="loginName">登录名</param>
        /// <returns>
        /// true 表示已经被使用, false表示未被使用
        /// </returns>
        public bool CheckLoginNameHaveUsed(string loginName)
        {
            return userManage.CheckLoginNameHaveUsed(loginName);
        }

        /// <summary>
        /// 检验员工代号是否已被使用
        /// </summary>
        /// <param name="jobNumber">员工代号</param>
        /// <returns>
        /// true 表示已经被使用, false表示未被使用
        /// </returns>
        public bool CheckJobNumberHaveExist(string jobNumber)
        {
            return userManage.CheckJobNumberHaveExist(jobNumber);
        }

        /// <summary>
        /// 根据用户登录名获取用户相关信息
        /// </summary>
        public UserDto FindUserByLoginName(String loginName)
        {
            return userManage.FindByLoginName(loginName);
        }

        /// <summary>
        /// 日志业务处理对象
        /// </summary>
        private UserLogManage userLogManage = new UserLogManage();

        /// <summary>
        /// 添加一条用户日志
        /// </summary>
        /// <param name="userLog">日志对象</param>
        public void AddUserLog(UserLogDto userLog)
        {
            // userLogManage, like userManage, is per session and may be reached by concurrent
            // calls of that session.
            userLogManage.Add(userLog);
        }

        /// <summary>
        /// 按用户的Id查询出其相应的日志组件 
        /// </summary>
        public DataTable FindUserLogById(long userId)
        {
            // The result is the DataTable from userLogManage as is, not a list of DTOs.
            return userLogManage.FindById(userId);
        }

        /// <summary>
        /// 加载所有用户日志
        /// </summary>
        public DataTable LoadAllUserLog()
        {
            return userLogManage.LoadAll();
        }

    }
}
