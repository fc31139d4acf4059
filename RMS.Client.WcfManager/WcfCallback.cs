/*
 * Prints each server-pushed message to the console behind a fixed prefix.
 */
using RMS.Server.IContract;
using System;

namespace RMS.Client.WcfManager
{
    public class WcfCallback : IWcfCallback
    {
        public void ShowMsg(string msg)
        {
            System.Console.WriteLine("服务器回传="+msg);
        }
    }
}
