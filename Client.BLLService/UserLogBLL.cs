/*
 * Records user actions as logs and returns log or user listings as DataTables from the WcfManage
 * service.
 */
using System;
using System.Data;
using Client.CommonInfo;
using Client.WcfManager;
using Server.Dto;

namespace Client.BLLService
{
    public class UserLogBLL
    {
        private WcfManage wcfManage = WcfManage.InitWcfManage();
        private CommonVariable commonVariable = new CommonVariable();

        public void AddUserLog(string action, string content, bool result)
        {
            // UserInfo must already be set before this call, because a null UserInfo makes reading
            // its Id throw a NullReferenceException.
            UserLogDto userLog = new UserLogDto
                {
                    UserId = commonVariable.UserInfo.Id,
                    Action = action,
                    Content = content,
                    Result = result,
                };
            wcfManage.AddUserLog(userLog);
        }

        public DataTable FindUserLogById(long userId)
        {
            // The DataTable is returned exactly as the service produces it.
            return wcfManage.FindUserLogById(userId);
        }

        public DataTable LoadAllUsers()
        {
            return wcfManage.LoadAllUsers();
        }
    }
}
