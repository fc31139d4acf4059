/*
 * Runs the client library through one fixed sequence of calls, printing each result. The run
 * returns early if connecting fails or the correct-password login does not succeed, so no later
 * call runs without a login.
 */
using System;
using System.Data;
using Client.BLLService;
using Client.CommonInfo;
using Server.Dto;

namespace ClientExample
{
    /// <summary>
    /// 客户端类库示例：连接、初始化数据库、登录、写读日志、停用启用用户、退出
    /// </summary>
    class Program
    {
        static void Main()
        {
            SystemBLL systemBLL = new SystemBLL();
            UserBLL userBLL = new UserBLL();
            UserLogBLL userLogBLL = new UserLogBLL();
            CommonVariable commonVariable = new CommonVariable();

            ConnectStatusEnum connectStatus = systemBLL.ConnectToSystem();
            Console.WriteLine(ConnectStatus.GetConnectStatusRemark(connectStatus));
            if (connectStatus != ConnectStatusEnum.Connected)
                return;

            Console.WriteLine("初始化数据库：" + systemBLL.InitSystemDatabase());
            // This result is only printed; the run goes on to the correct login whatever it
            // returns.
            Console.WriteLine("错误密码登录：" + systemBLL.LoginSystem("admin", "wrong"));
            UserLoginStatusDto loginStatus = systemBLL.LoginSystem("admin", "admin888");
            Console.WriteLine("登录：" + loginStatus);
            if (loginStatus != UserLoginStatusDto.LoginSuccessful)
                return;

            // The id is read from CommonVariable only after the successful login above.
            long userId = commonVariable.UserInfo.Id;
            userLogBLL.AddUserLog("登录", "客户端示例登录", true);
            PrintTable("本用户日志", userLogBLL.FindUserLogById(userId));
            PrintTable("全部日志", userLogBLL.LoadAllUsers());

            userBLL.SetUserEnabled(userId, false);
            Console.WriteLine("已停用用户：" + userId);
            // The second call sets Enabled back to true, so the run ends with the user enabled.
            userBLL.SetUserEnabled(userId, true);
            Console.WriteLine("已启用用户：" + userId);

            Console.WriteLine("按回车退出系统（服务器群发的信息会显示在这里）");
            Console.ReadLine();
            systemBLL.LeaveSystem();
            Console.WriteLine("已退出");
        }

        private static void PrintTable(string title, DataTable table)
        {
            Console.WriteLine(title + "：");
            // An empty table prints only the title.
            foreach (DataRow row in table.Rows)
            {
                // ItemArray gives the values in column order; a DB null prints as an empty field
                // because DBNull converts to an empty string.
                Console.WriteLine("  " + string.Join(" | ", row.ItemArray));
            }
        }
    }
}
