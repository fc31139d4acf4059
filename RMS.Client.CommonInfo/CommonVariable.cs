/*
 * Holds the client's connection state, logged-in user details, login status and retry limit in
 * static fields behind instance properties. Every CommonVariable instance therefore reads and
 * writes the same values, and a change through one is seen by all.
 */
using RMS.Server.Dto;

namespace RMS.Client.CommonInfo
{
    public class CommonVariable
    {
        /// <summary>
        /// 连接服务器的状态
        /// </summary>
        public ConnectStatusEnum ConnectStatus
        {
            // Reads the shared static field, so a new instance reports what any other instance
            // last set, starting from Disconnected.
            get { return CommonVariable._ConnectStatus; }
            set { CommonVariable._ConnectStatus = value; }
        }

        /// <summary>
        /// 当前登录管理员用户详细信息
        /// </summary>
        public UserDto UserInfo
        {
            // Stays null until something assigns it, so code that reads it before login gets null.
            get { return CommonVariable._UserInfo; }
            set { CommonVariable._UserInfo = value; }
        }

        /// <summary>
        /// 用户登录状态
        /// </summary>
        public UserLoginStatusDto UserLoginStatus
        {
            get { return CommonVariable._UserLoginStatus; }
            set { CommonVariable._UserLoginStatus = value; }
        }

        /// <summary>
        /// Starts at 3 and, like the other fields, is shared by every instance.
        /// </summary>
        private static int _CommunicateRetryCount = 3;
        /// <summary>
        /// 与服务通信时的最大重试次数
        /// </summary>
        public int CommunicateRetryCount
        {
            get { return CommonVariable._CommunicateRetryCount; }
            set { CommonVariable._CommunicateRetryCount = value; }
        }

        #region private

        /// <summary>
        /// 连接服务器的状态
        /// </summary>
        private static ConnectStatusEnum _ConnectStatus = ConnectStatusEnum.Disconnected;

        /// <summary>
        /// 当前登录管理员用户详细信息
        /// </summary>
        private static UserDto _UserInfo = null;

        /// <summary>
        /// 用户登录状态
        /// </summary>
        private static UserLoginStatusDto _UserLoginStatus = UserLoginStatusDto.UnLogin;
        #endregion
    }
}
