/*
 * Wraps one duplex WCF channel to the service for the client: a single shared instance builds the
 * channel, logs in, and forwards each data call through the two Invoke helpers. Those helpers, and
 * the login, call the service only while the shared connect status is Connected. When a call
 * throws, they reconnect, log in again with the stored user name and password, and retry up to the
 * configured count. ReConnectToSystem and InitDatabase write the connect result back into that
 * shared status. A background thread sends a heartbeat each second until StopUpdateHeartThread
 * aborts it.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Data;
using System.Data.Sql;

using Server.IContract;
using Client.CommonInfo;
using Server.Dto;
using Server.CommonInfo;
using System.Threading;
namespace Client.WcfManager
{
    public class WcfManage
    {
        #region 单例类
        /// <summary>
        /// The one shared instance, built when the type is initialized; InitWcfManage hands it out,
        /// so every caller shares its channel, status and heartbeat thread.
        /// </summary>
        public static readonly WcfManage wcfManage = new WcfManage();
        public static WcfManage InitWcfManage()
        {
            return wcfManage;
        }
        #endregion

        #region 变量
        /// <summary>
        /// Holds the connect status, retry count and stored user info that the methods here read
        /// and write.
        /// </summary>
        private CommonVariable commonVariable = new CommonVariable();

        /// <summary>
        /// Channel of the current factory; each connect replaces it, which is why retries read this
        /// field instead of the proxy argument.
        /// </summary>
        IWcfContract proxy = null;
        Thread heartThread = null;
        DuplexChannelFactory<IWcfContract> channelFactory = null;
        #endregion

        /// <summary>
        /// 代理调用Void函数（带无参数和返回值的）
        /// </summary>
        /// <typeparam name="TContract"></typeparam>
        /// <param name="proxy"></param>
        /// <param name="action"></param>
        public void Invoke<TContract>(TContract proxy, Action<TContract> action)
        {
            // Runs the action once with the given proxy if connected; when the status isn't
            // Connected nothing runs, no retry follows and the call ends silently. Only an
            // exception starts the retry loop.
            bool invokeSuccess = false;

            try
            {
                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                    action.Invoke(proxy);
                    invokeSuccess = true;
                }
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);

                // Each retry reconnects and logs in again, then calls once more, at most
                // CommunicateRetryCount times; the loop stops at the first call that succeeds.
                for (int i = 0; i < commonVariable.CommunicateRetryCount; i++)
                {
                    // A failed reconnect still uses up one attempt: with a count of 3 and three
                    // failed reconnects, the action is never run again.
                    if (ReConnectToSystem() == ConnectStatusEnum.Connected)
                    {
                        // Retries with the proxy that ReConnectToSystem rebuilt.
                        try
                        {
                            action.Invoke((TContract)this.proxy);
                            invokeSuccess = true;
                        }
                        catch (Exception retryEx)
                        {
                            PrintDebug.PrintErrorInfo(retryEx);
                        }

                        if (invokeSuccess)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 代理调用Result函数（带返回值）
        /// </summary>
        /// <typeparam name="TContract"></typeparam>
        /// <typeparam name="TReturn"></typeparam>
        /// <param name="proxy"></param>
        /// <param name="func"></param>
        /// <returns></returns>
        public TReturn Invoke<TContract, TReturn>(TContract proxy, Func<TContract, TReturn> func)
        {
            bool invokeSuccess = false;
            // Stays default, which is null for the DTO and DataTable results, when the call is
            // skipped or every retry fails, so a null result also covers those cases.
            TReturn returnValue = default(TReturn);

            try
            {
                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                    returnValue = func.Invoke(proxy);
                    invokeSuccess = true;
                }
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
                invokeSuccess = false;

                // Same rule as the void overload: at most CommunicateRetryCount reconnects,
                // stopping at the first call that succeeds.
                for (int i = 0; i < commonVariable.CommunicateRetryCount; i++)
                {
                    if (ReConnectToSystem() == ConnectStatusEnum.Connected)
                    {
                        // Retries with the proxy that ReConnectToSystem rebuilt, not the one
                        // captured before the failure.
                        try
                        {
                            returnValue = func.Invoke((TContract)this.proxy);
                            invokeSuccess = true;
                        }
                        catch (Exception retryEx)
                        {
                            PrintDebug.PrintErrorInfo(retryEx);
                        }

                        if (invokeSuccess)
                        {
                            break;
                        }
                    }
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 连接系统
        /// </summary>
        /// <returns></returns>
        public ConnectStatusEnum ConnectToSystem()         //客户端的异常处理
        {
            ConnectStatusEnum connectStatus = ConnectStatusEnum.Disconnected;

            try
            {
                // Connecting is only a local value and is never stored; the method returns
                // Connected or Disconnected.
                connectStatus = ConnectStatusEnum.Connecting;

                // A fresh WcfCallback receives the server's pushes on the new channel.
                InstanceContext instanceContext = new InstanceContext(new WcfCallback());
                // The factory of an earlier connect is closed with its channels.
                if (channelFactory != null)
                    channelFactory.Abort();
                // The factory reads its endpoint settings from the configuration entry named
                // ImplementService.
                channelFactory = new DuplexChannelFactory<IWcfContract>(instanceContext, "ImplementService");
                proxy = channelFactory.CreateChannel();

                // Connected here means only that the channel object was built; an unreachable
                // endpoint may show up at the first call, where Invoke's retry takes over.
                connectStatus = ConnectStatusEnum.Connected;
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);

                connectStatus = ConnectStatusEnum.Disconnected;
            }

            return connectStatus;
        }

        /// <summary>
        /// 重新连接系统
        /// </summary>
        /// <returns></returns>
        public ConnectStatusEnum ReConnectToSystem()
        {
            ConnectStatusEnum reConnectToSystemStatus = ConnectStatusEnum.Disconnected;

            try
            {
                PrintDebug.PrintLogInfo("正在重连！");

                // Throws, and so ends Disconnected, if no user info is stored, because the login
                // reuses the stored name and password.
                reConnectToSystemStatus = ConnectStatusEnum.Connecting;
                // Builds the factory and channel anew as ConnectToSystem does, which closes the old
                // ones, and stores the status, so that LoginSystem logs in over the new channel even
                // after an earlier reconnect failed.
                commonVariable.ConnectStatus = ConnectToSystem();//与服务器建立信道
                // LoginSystem sees the status just stored, so it skips the service call when the
                // connect failed, and the reconnect counts as failed.
                if (LoginSystem(commonVariable.UserInfo.LoginName, commonVariable.UserInfo.LoginPassword) == UserLoginStatusDto.LoginSuccessful)
                {
                    PrintDebug.PrintLogInfo("重连成功！");

                    reConnectToSystemStatus = ConnectStatusEnum.Connected;
                }
                else
                {
                    reConnectToSystemStatus = ConnectStatusEnum.Disconnected;
                }
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);

                PrintDebug.PrintLogInfo("重连失败！");

                reConnectToSystemStatus = ConnectStatusEnum.Disconnected;
            }

            // A failed reconnect blocks every later Invoke until a connect or reconnect succeeds.
            commonVariable.ConnectStatus = reConnectToSystemStatus;
            return reConnectToSystemStatus;
        }

        /// <summary>
        /// 登录系统
        /// </summary>
        /// <returns></returns>
        public UserLoginStatusDto LoginSystem(string loginName, string loginPasswordMd5)
        {
            // An exception is logged and also yields UnLogin.
            UserLoginStatusDto loginStatus = UserLoginStatusDto.UnLogin;
            try
            {
                // Returns UnLogin without calling the service when not connected, so UnLogin also means
                // the call was skipped.
                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                    loginStatus = proxy.LoginSystem(loginName, loginPasswordMd5);
                }
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
                PrintDebug.PrintLogInfo("登录失败！");
            }

            return loginStatus;
        }


        /// <summary>
        /// 启动心跳检测
        /// </summary>
        public void StartUpdateHeartThread()
        {
            try
            {
                // Each call starts a new thread and overwrites this field, so
                // StopUpdateHeartThread reaches only the latest one; being a background thread, it
                // doesn't keep the process alive.
                heartThread = new Thread(HeartThreadMethod);
                heartThread.IsBackground = true;
                heartThread.Start(null);
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
            }
        }
        /// <summary>
        /// Loops forever, sending the user id once a second, and skips the send while no user info
        /// is stored. It calls the proxy directly, without checking the connect status and without
        /// Invoke, so a failed heartbeat is only logged and never triggers a reconnect.
        /// </summary>
        private void HeartThreadMethod(object sender)
        {
            while (true)
            {
                Thread.Sleep(1000);
                try
                {
                    if (commonVariable.UserInfo != null)
                    {
                        proxy.UpdateHeart(commonVariable.UserInfo.Id.ToString());
                        PrintDebug.PrintLogInfo("更新心跳！");
                    }
                }
                catch (Exception ex)
                {
                    PrintDebug.PrintErrorInfo(ex);
                }
            }
        }
        public void StopUpdateHeartThread()
        {
            // Locks on this instance so two stop calls can't abort and join the thread at the same
            // time.
            Monitor.Enter(this);
            try
            {
                if (heartThread.IsAlive)
                {
                    try
                    {
                        // Abort raises ThreadAbortException inside the loop, and Join waits until
                        // the thread has ended.
                        heartThread.Abort();
                        heartThread.Join();
                    }
                    catch (Exception ex)
                    {
                        PrintDebug.PrintErrorInfo(ex);
                        Thread.ResetAbort();
                    }
                }
            }
            finally
            {
                // Exited whatever was thrown, so the lock is never left held.
                Monitor.Exit(this);
            }
        }

        /// <summary>
        /// 退出系统
        /// </summary>
        public void LeaveSystem()
        {
            // Goes through Invoke, so a failed call reconnects and retries; the log line is
            // written even when the call was skipped or failed.
            this.Invoke(proxy, p => p.LeaveSystem(commonVariable.UserInfo.Id.ToString()));
            PrintDebug.PrintLogInfo("退出系统！");
        }



        /// <summary>
        /// 初始化数据库
        /// </summary>
        /// <returns></returns>
        public bool InitDatabase()
        {
            bool initSuccess = false;

            try
            {
                // Unlike Invoke, no login or retry follows a failure: a throwing call returns
                // false after rebuilding the channel.
                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                    initSuccess = proxy.InitDataBase();
                }
            }
            catch (Exception ex)
            {
                initSuccess = false;

                PrintDebug.PrintErrorInfo(ex);

                // Stores the status that reconnecting gives, so later calls go through again once
                // the channel is rebuilt.
                commonVariable.ConnectStatus = ConnectToSystem();
            }

            return initSuccess;
        }





        //用户信息
        public void UpdateUser(UserDto user)
        {
            // The data methods below each forward one service call through Invoke, so they share
            // its skip-when-disconnected and retry behaviour.
            this.Invoke(proxy, p => p.UpdateUserById(user));
        }
        public UserDto FindUserById(long id)
        {
            // The lambda captures the argument, so every retry resends the same value over
            // whichever channel is current.
            return this.Invoke(proxy, p => p.FindUserById(id));
        }
        public UserDto FindUserByLoginName(string loginName)
        {
            return this.Invoke(proxy, p => p.FindUserByLoginName(loginName));
        }

        //日志信息
        public void AddUserLog(UserLogDto userLog)
        {
            this.Invoke(proxy, p => p.AddUserLog(userLog));
        }
        public DataTable FindUserLogById(long userId)
        {
            return this.Invoke(proxy, p => p.FindUserLogById(userId));
        }
        public DataTable LoadAllUsers()
        {
            // Forwards to the service's LoadAllUserLog and returns its table, or null when the
            // call was skipped or every retry failed.
            return this.Invoke(proxy, p => p.LoadAllUserLog());
        }
       
    }
}
