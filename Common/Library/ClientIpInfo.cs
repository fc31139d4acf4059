/*
 * Reports the calling client's address and port from inside a WCF operation through
 * OperationContext.Current, so it works only on a thread that is serving an operation. Each call
 * first tries the incoming RemoteEndpointMessageProperty and, when that is absent, uses the
 * session channel's remote URI.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace Common.Library
{
    /// <summary>
    /// 服务操作内获取调用方的IP与端口
    /// </summary>
    public static class ClientIpInfo
    {
        public static string ClientIp()
        {
            RemoteEndpointMessageProperty endpoint = RemoteEndpoint();
            return endpoint != null ? endpoint.Address : RemoteUri().Host;
        }

        public static string ClientPort()
        {
            RemoteEndpointMessageProperty endpoint = RemoteEndpoint();
            return (endpoint != null ? endpoint.Port : RemoteUri().Port).ToString();
        }

        private static RemoteEndpointMessageProperty RemoteEndpoint()
        {
            object property;
            // TryGetValue leaves property null when the key is missing, so the cast gives null and
            // the callers fall back.
            OperationContext.Current.IncomingMessageProperties.TryGetValue(RemoteEndpointMessageProperty.Name, out property);
            return property as RemoteEndpointMessageProperty;
        }

        // Mono 不提供 RemoteEndpointMessageProperty，会话信道的远端地址即调用方
        private static Uri RemoteUri()
        {
            return OperationContext.Current.Channel.RemoteAddress.Uri;
        }
    }
}
