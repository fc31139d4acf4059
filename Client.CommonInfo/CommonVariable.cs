/*
 * Holds the client's session state (communication retry count, connection status, logged-in user
 * and login status) as instance properties backed by static fields.
 */
using Server.Dto;

namespace Client.CommonInfo
{
    public class CommonVariable
    {
        private static int _CommunicateRetryCount = 3;
        /// <summary>
        /// Because the backing field is static, a value set through one CommonVariable instance is
        /// seen by every other instance; the default is 3.
        /// </summary>
        public int CommunicateRetryCount
        {
            get { return _CommunicateRetryCount; }
            set { _CommunicateRetryCount = value; }
        }

        /// <summary>
        /// Starts Disconnected until something sets it, and UserLoginStatus starts UnLogin.
        /// </summary>
        private static ConnectStatusEnum _ConnectStatus = ConnectStatusEnum.Disconnected;
        public ConnectStatusEnum ConnectStatus
        {
            get { return _ConnectStatus; }
            set { _ConnectStatus = value; }
        }

        /// <summary>
        /// Stays null until something assigns it, so readers of UserInfo must handle the no-user
        /// case.
        /// </summary>
        private static UserDto _UserInfo = null;
        public UserDto UserInfo
        {
            get { return _UserInfo; }
            set { _UserInfo = value; }
        }

        private static UserLoginStatusDto _UserLoginStatus = UserLoginStatusDto.UnLogin;
        public UserLoginStatusDto UserLoginStatus
        {
            get { return _UserLoginStatus; }
            set { _UserLoginStatus = value; }
        }
    }
}
