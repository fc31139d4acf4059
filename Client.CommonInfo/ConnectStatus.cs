/*
 * Defines the client's three connection states and maps each one to a fixed Chinese status
 * message.
 */
namespace Client.CommonInfo
{
    public enum ConnectStatusEnum
    {
        Connected,
        Connecting,
        Disconnected
    }

    public static class ConnectStatus
    {
        public static string GetConnectStatusRemark(ConnectStatusEnum status)
        {
            // Stays empty for any value outside the three named members, such as an integer cast
            // to the enum.
            string returnValue = "";
            switch (status)
            {
                case ConnectStatusEnum.Connected:
                    returnValue = "连接服务器成功！";
                    break;
                case ConnectStatusEnum.Connecting:
                    returnValue = "正在连接服务器...";
                    break;
                case ConnectStatusEnum.Disconnected:
                    returnValue = "连接服务器失败！";
                    break;
            }
            return returnValue;
        }
    }
}
