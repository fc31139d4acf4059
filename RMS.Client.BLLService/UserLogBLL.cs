/*
 * Builds user log entries tagged with the current user's id, and passes log and user queries
 * straight through to WcfManage, returning DataTables.
 */
using System;
using System.Data;
using RMS.Client.WcfManager;
using RMS.Server.Dto;
using RMS.Client.CommonInfo;

namespace RMS.Client.BLLService
{
    public class UserLogBLL
    {
        WcfManage wcfManage = WcfManage.InitWcfManage();
        CommonVariable commonVariable = new CommonVariable();

        public void AddUserLog(string action, string content, bool result)
        {
            // commonVariable.UserInfo must be set, as it is after a successful login, or reading
            // its Id fails.
            UserLogDto info = new UserLogDto()
            {
                UserId = commonVariable.UserInfo.Id,
                Action = action,
                Content = content,
                Result = result
            };

            this.wcfManage.AddUserLog(info);
        }

        public DataTable FindUserLogById(long userId)
        {
            return this.wcfManage.FindUserLogById(userId);
        }

        public DataTable LoadAllUsers()
        {
            return this.wcfManage.LoadAllUsers();
        }
    }
}
