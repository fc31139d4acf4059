/*
 * Relays connection, database setup, login and logout to the WcfManage service, and keeps the
 * connection status and the logged-in user in a CommonVariable. A successful login starts the
 * heartbeat thread, and logout stops it before leaving.
 */
using RMS.Client.WcfManager;
using RMS.Server.Dto;
using RMS.Client.CommonInfo;
using RMS.Common.Library;

namespace RMS.Client.BLLService
{
    public class SystemBLL
    {
        WcfManage wcfManage = WcfManage.InitWcfManage();
        CommonVariable commonVariable = new CommonVariable();

        public ConnectStatusEnum ConnectToSystem()
        {
            ConnectStatusEnum status =  this.wcfManage.ConnectToSystem();
            commonVariable.ConnectStatus = status;
            return status;
        }

        public bool InitSystemDatabase()
        {
            return this.wcfManage.InitDatabase();
        }

        public UserLoginStatusDto LoginSystem(string loginName, string loginPassword)
        {
            // The password goes through MD5Hashing.HashString, so the service receives its hash
            // rather than the plain text.
            UserLoginStatusDto userLoginStatus = this.wcfManage.LoginSystem(loginName, MD5Hashing.HashString(loginPassword));
            if (userLoginStatus == UserLoginStatusDto.LoginSuccessful)
            {
                commonVariable.UserInfo = wcfManage.FindUserByLoginName(loginName);
                this.wcfManage.StartUpdateHeartThread();
            }
            return userLoginStatus;
        }

        public void LeaveSystem()
        {
            // The heartbeat is stopped before the leave call, and the user is cleared after it.
            this.wcfManage.StopUpdateHeartThread();
            this.wcfManage.LeaveSystem();
            commonVariable.UserInfo = null;
        }
    }
}
