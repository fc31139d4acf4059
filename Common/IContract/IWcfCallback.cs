/*
 * Callback contract the service calls on clients; it is one-way, so the service sends without
 * waiting for any reply.
 */
using System.ServiceModel;

namespace Server.IContract
{
    /// <summary>
    /// 客户端回调契约：服务端群发信息时调用
    /// </summary>
    public interface IWcfCallback
    {
        [OperationContract(IsOneWay = true)]
        void ShowMsg(string msg);
    }
}
