/*
 * Prints each message the server pushes over the duplex callback to the console.
 */
using Server.IContract;
using System;


namespace Client.WcfManager
{
    //实现客户端回调函数
    public class WcfCallback : IWcfCallback
    {
        public void ShowMsg(string msg)
        {
            Console.WriteLine("服务器回传=" + msg);
        }
    }
}
