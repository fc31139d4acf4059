/*
 * Passes connect, database-initialisation, login and logout requests to the WcfManage service and
 * keeps the resulting connect status and logged-in user on a CommonVariable instance.
 */
#region

using Client.CommonInfo;
using Client.WcfManager;
using Common.Library;
using Server.Dto;

#endregion

namespace Client.BLLService
{
    public class SystemBLL
    {
        private WcfManage wcfManage = WcfManage.InitWcfManage();
        private CommonVariable commonVariable = new CommonVariable();

        public ConnectStatusEnum ConnectToSystem()
        {
            ConnectStatusEnum connectStatus = wcfManage.ConnectToSystem();
            commonVariable.ConnectStatus = connectStatus;
            return connectStatus;
        }

        public bool InitSystemDatabase()
        {
            return wcfManage.InitDatabase();
        }

        public UserLoginStatusDto LoginSystem(string loginName, string loginPassword)
        {
            // The password is MD5-hashed before it is sent, so only the hash crosses the service
            // call.
            UserLoginStatusDto result = wcfManage.LoginSystem(loginName, MD5Hashing.HashString(loginPassword));
            // Only a successful login loads the user record and starts the heartbeat thread; any
            // other status is returned with no state changed.
            if (result == UserLoginStatusDto.LoginSuccessful)
            {
                commonVariable.UserInfo = wcfManage.FindUserByLoginName(loginName);
                wcfManage.StartUpdateHeartThread();
            }
            return result;
        }

        public void LeaveSystem()
        {
            // The heartbeat is stopped before leaving, and the stored user is cleared last.
            wcfManage.StopUpdateHeartThread();
            wcfManage.LeaveSystem();
            commonVariable.UserInfo = null;
        }
    }
}
