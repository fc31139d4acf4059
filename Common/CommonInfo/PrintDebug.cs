/*
 * Writes diagnostics to standard output: an exception as only its Message after a fixed error
 * prefix, with no stack trace, or a message unchanged.
 */
using System;

namespace Server.CommonInfo
{
    /// <summary>
    /// 调试信息输出到控制台
    /// </summary>
    public static class PrintDebug
    {
        public static void PrintErrorInfo(Exception ex)
        {
            Console.WriteLine("错误：" + ex.Message);
        }

        public static void PrintLogInfo(string msg)
        {
            Console.WriteLine(msg);
        }
    }
}
