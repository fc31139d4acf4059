/*
 * Holds one logged-in session's callback channel, IP, port and last heartbeat time, which the
 * login, heartbeat, leave and timer code read and overwrite.
 */
using System;
using RMS.Server.IContract;

namespace RMS.Server.WcfService
{
    public class Client
    {
        public IWcfCallback callback;
        public string ip;
        public string port;
        public DateTime updatetime;

        public Client(IWcfCallback callback,string ip,string port,DateTime updatetime)
        {
            this.callback = callback;
            this.ip = ip;
            this.port = port;
            this.updatetime = updatetime;
        }
        
    }
}
