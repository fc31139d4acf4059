/*
 * Defines the three connection states and maps each one to a fixed status message for display.
 */
namespace RMS.Client.CommonInfo
{
    /// <summary>
    /// 连接状态
    /// </summary>
    public enum ConnectStatusEnum
    {
        /// <summary>
        /// 已连接
        /// </summary>
        Connected = 0,

        /// <summary>
        /// 正在连接中
        /// </summary>
        Connecting = 1,

        /// <summary>
        /// 未连接
        /// </summary>
        Disconnected = 2
    }


    /// <summary>
    /// 连接状态
    /// </summary>
    public static class ConnectStatus
    {
        /// <summary>
        /// 根据连接状态获取连接状态描述
        /// </summary>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string GetConnectStatusRemark(ConnectStatusEnum status)
        {
            // Stays the empty string when status is a value outside the three named members, such
            // as (ConnectStatusEnum)5, because no case matches.
            string result = "";
            switch (status)
            {
                // Connected has the value 0, so a default-initialized ConnectStatusEnum maps to
                // the success message.
                case ConnectStatusEnum.Connected:
                    result = "连接服务器成功！";
                    break;
                case ConnectStatusEnum.Connecting:
                    result = "正在连接服务器...";
                    break;
                case ConnectStatusEnum.Disconnected:
                    result = "连接服务器失败！";
                    break;
            }
            return result;
        }
    }
}
