/*
 * Hosts ImplementService through a ServiceHost and reads console lines until input stops; the
 * using block disposes the host once the loop ends, so the service stays reachable only while
 * lines are being read.
 */
using System;
using System.ServiceModel;

namespace Server.WcfService
{
    class Program
    {
        /// <summary>
        /// 启动服务，控制台输入的每一行群发给在线用户，空行或输入结束时退出
        /// </summary>
        static void Main(string[] args)
        {
            using (ServiceHost host = new ServiceHost(typeof(ImplementService)))
            {
                host.Open();
                ImplementService.StartListenClients();
                // Only the first endpoint's address is printed, even when several are configured.
                Console.WriteLine("服务已启动：" + host.Description.Endpoints[0].Address);

                string msg;
                while (!string.IsNullOrEmpty(msg = Console.ReadLine()))
                {
                    ImplementService.ShowMsg(msg);
                }
            }
        }
    }
}
