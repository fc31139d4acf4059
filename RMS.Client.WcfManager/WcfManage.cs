/*
 * Keeps one client connection to the server's duplex service and routes service calls through it.
 * ConnectToSystem builds the channel factory and proxy, and ReConnectToSystem rebuilds them and
 * logs in again with the stored UserInfo. The two Invoke helpers run a call only while the shared
 * ConnectStatus is Connected, and they reconnect and retry when the call throws. The user, log and
 * logout methods pass the current proxy to those helpers, while LoginSystem and InitDatabase check
 * the status themselves. A background thread sends a heartbeat every second once UserInfo is set.
 */
using RMS.Client.CommonInfo;
using RMS.Server.CommonInfo;
using RMS.Server.Dto;
using RMS.Server.IContract;
using System;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.Threading;
namespace RMS.Client.WcfManager
{
    public class WcfManage
    {
        /// <summary>
        /// Shared instance returned by InitWcfManage; the constructor is public, and any other
        /// instance gets its own proxy, factory and CommonVariable.
        /// </summary>
        public static readonly WcfManage wcfManage = new WcfManage();

        /// <summary>
        /// Holds the ConnectStatus, CommunicateRetryCount and UserInfo that the connect, login,
        /// invoke and heartbeat code read and write.
        /// </summary>
        CommonVariable commonVariable = new CommonVariable();

        //服务端操作代理
        IWcfContract proxy;

        //线程心跳
        Thread heartThread;

        //保持双工channel提供实例
        DuplexChannelFactory<IWcfContract> channelFactory;

        public static WcfManage InitWcfManage()
        {
            return WcfManage.wcfManage;
        }

        public WcfManage()
        {
            
        }
        /// <summary>
        /// Runs action only while ConnectStatus is Connected; otherwise nothing is sent and no
        /// error is raised. On an exception it tries ReConnectToSystem up to CommunicateRetryCount
        /// times, calling once more on the rebuilt channel after each successful reconnect until a
        /// call succeeds.
        /// </summary>
        public void Invoke<TContract>(TContract proxy, Action<TContract> action)
        {
            // Set only after a call returns; the retry loop stops as soon as it is true.
            bool result = false;
            try
            {
                // When not Connected the action is skipped without an exception, so the retry path
                // is not entered either.
                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                    action(proxy);
                    result = true;
                }
              
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
                //重连
                for (int i = 0; i < commonVariable.CommunicateRetryCount; i++)
                {
                    // Each pass reconnects and logs in anew, even when the previous pass
                    // reconnected and only the call failed. With CommunicateRetryCount 3, if the
                    // first reconnect fails and the second succeeds with a working call, the loop
                    // ends after two passes; if every reconnect fails, the action never runs
                    // again.
                    if (ReConnectToSystem() == ConnectStatusEnum.Connected)
                    {
                        // Calls on the channel that ReConnectToSystem rebuilt, not the one captured
                        // before reconnecting.
                        try
                        {
                            // If the rebuilt channel cannot be cast to TContract, the
                            // InvalidCastException is logged and handled like any failed retry.
                            action((TContract)this.proxy);
                            result = true;
                        }
                        catch (Exception retryEx)
                        {
                            PrintDebug.PrintErrorInfo(retryEx);
                        }
                        if (result)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same connect check and reconnect retries as the void Invoke, but returns func's
        /// value. Callers get default(TReturn) when not connected or when every retry fails, which
        /// is null for the UserDto and DataTable lookups below.
        /// </summary>
        public TReturn Invoke<TContract, TReturn>(TContract proxy, Func<TContract, TReturn> func)
        {
            bool result = false;
            TReturn returnValue = default(TReturn);
            try
            {
                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                  returnValue =  func(proxy);
                  result = true;
               }
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
                result = false;
                //重连
                for (int i = 0; i < commonVariable.CommunicateRetryCount; i++)
                {
                    if (ReConnectToSystem() == ConnectStatusEnum.Connected)
                    {
                        try
                        {
                            // A retry that throws leaves returnValue untouched, so it stays
                            // default until one call succeeds.
                            returnValue = func((TContract)this.proxy);
                            result = true;
                        }
                        catch (Exception retryEx)
                        {
                            PrintDebug.PrintErrorInfo(retryEx);
                        }
                        if (result)
                        {
                            break;
                        }
                    }
                }
            }

            return returnValue;

        }

        /// <summary>
        /// Connected here only means the factory and channel object were created; no service
        /// operation is called. The result is returned rather than stored in ConnectStatus, so
        /// callers must store it themselves.
        /// </summary>
        public ConnectStatusEnum ConnectToSystem()
        {
            ConnectStatusEnum connectStatusEnum = ConnectStatusEnum.Disconnected;
            try
            {
                // Connecting is always replaced before returning, so callers only ever see
                // Connected or Disconnected.
                connectStatusEnum = ConnectStatusEnum.Connecting;
                // Each connection gets a new WcfCallback to receive the server's ShowMsg calls.
                InstanceContext context = new InstanceContext(new WcfCallback());
                //关闭上次连接的工厂及其信道
                if (channelFactory != null)
                    channelFactory.Abort();
                // The endpoint settings come from the client configuration entry named
                // ImplementService.
                channelFactory = new DuplexChannelFactory<IWcfContract>(context, "ImplementService");
                proxy = channelFactory.CreateChannel();
                connectStatusEnum = ConnectStatusEnum.Connected;


            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
                connectStatusEnum = ConnectStatusEnum.Disconnected;
            }
            return connectStatusEnum;
        }

        /// <summary>
        /// Builds the factory and channel anew through ConnectToSystem, which closes the old ones,
        /// logs in again with the stored UserInfo and always writes the outcome to ConnectStatus.
        /// </summary>
        public ConnectStatusEnum ReConnectToSystem()
        {
            ConnectStatusEnum connectStatusEnum = ConnectStatusEnum.Disconnected;
            try
            {
                PrintDebug.PrintLogInfo("正在重连！");
                connectStatusEnum = ConnectStatusEnum.Connecting;
                // LoginSystem only calls the server when ConnectStatus is Connected, so the status
                // of the new channel is stored first, even after a failed attempt stored Disconnected.
                this.commonVariable.ConnectStatus = ConnectToSystem();
                // UserInfo must already be set; if it is null, the NullReferenceException is
                // caught below and the status becomes Disconnected.
                var loginStatus=LoginSystem(commonVariable.UserInfo.LoginName, commonVariable.UserInfo.LoginPassword);
                // Only LoginSuccessful counts, and any other login result stores Disconnected even
                // though a new channel was built. Later Invoke calls then do nothing and no longer
                // trigger reconnects, since they throw no exception.
                if (loginStatus == UserLoginStatusDto.LoginSuccessful)
                {
                    PrintDebug.PrintLogInfo("重连成功！");
                    connectStatusEnum = ConnectStatusEnum.Connected;
                }
                else
                {
                    connectStatusEnum = ConnectStatusEnum.Disconnected;
                }


            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
                PrintDebug.PrintLogInfo("重连失败！");
                connectStatusEnum = ConnectStatusEnum.Disconnected;
            }
            this.commonVariable.ConnectStatus = connectStatusEnum;

            return connectStatusEnum;
        }

        /// <summary>
        /// Returns UnLogin when not connected or when the call throws, so callers cannot
        /// tell those two cases apart.
        /// </summary>
        public UserLoginStatusDto LoginSystem(string loginName, string loginPasswordMd5)
        {
            UserLoginStatusDto userLoginStatusDto = UserLoginStatusDto.UnLogin;

            try
            {

                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                    userLoginStatusDto = proxy.LoginSystem(loginName, loginPasswordMd5);
                }
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
                PrintDebug.PrintLogInfo("登录失败！");
            }
            return userLoginStatusDto;
        }

        public void StartUpdateHeartThread()
        {
            try
            {
                // Each call starts another thread and overwrites heartThread, so
                // StopUpdateHeartThread reaches only the most recent one.
                heartThread = new Thread(HeartThreadMethod);
                // Background, so it does not keep the process alive after the foreground threads
                // end.
                heartThread.IsBackground = true;
                heartThread.Start(null);
            }
            catch (Exception ex)
            {
                PrintDebug.PrintErrorInfo(ex);
            }

        }
        void HeartThreadMethod(Object sender)
        {
            while (true)
            {
                // The sleep comes first, so the first heartbeat goes out about one second after
                // start.
                Thread.Sleep(1000);
                try
                {
                    // Heartbeats ignore ConnectStatus and go straight to the proxy. A failure,
                    // including a null proxy before ConnectToSystem has run, is only logged and
                    // never triggers a reconnect.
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

        /// <summary>
        /// Locks on the instance so two concurrent stops do not abort and join the same thread at
        /// once. heartThread must have been started first, since a null field throws out of here
        /// after the finally releases the lock.
        /// </summary>
        public void StopUpdateHeartThread()
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (heartThread.IsAlive)
                {
                    try
                    {
                        // On .NET Framework, Abort raises ThreadAbortException in the heartbeat
                        // loop; its catch logs it but cannot stop the abort. Join then waits for
                        // the thread to end.
                        heartThread.Abort();
                        heartThread.Join();
                    }
                    catch (Exception ex)
                    {
                        PrintDebug.PrintErrorInfo(ex);
                        System.Threading.Thread.ResetAbort();
                    }
                }
            }
            finally
            {
                //无论是否抛出异常都释放锁
                System.Threading.Monitor.Exit(this);
            }
        }

        public void LeaveSystem()
        {
            
            // Goes through Invoke, so nothing is sent when not connected, and a failed call is
            // retried after reconnecting and logging in again; the log line below is printed
            // either way.
            Invoke<IWcfContract>(proxy, p => {

                p.LeaveSystem(commonVariable.UserInfo.Id.ToString());
            });
            PrintDebug.PrintLogInfo("退出系统！");
        }


        /// <summary>
        /// On failure rebuilds the channel and stores the status that gives.
        /// </summary>
        public bool InitDatabase()
        {
            bool result = false;
            try
            {
                if (commonVariable.ConnectStatus == ConnectStatusEnum.Connected)
                {
                    result = proxy.InitDataBase();
                }
            }
            catch (Exception ex)
            {
                result = false;
                PrintDebug.PrintErrorInfo(ex);
                // Only the channel is rebuilt, with no login and no retry of InitDataBase. This
                // call still returns false, and ConnectStatus can become Connected without a
                // login.
                commonVariable.ConnectStatus = ConnectToSystem();
            }
            return result;
        }

        /// <summary>
        /// Nothing reports whether the update reached the server, since Invoke returns nothing and
        /// only logs failures.
        /// </summary>
        public void UpdateUser(UserDto user)
        {
            Invoke<IWcfContract>(proxy, p => {

                p.UpdateUserById(user);
            });
        }

        public UserDto FindUserById(long id)
        {
            return Invoke<IWcfContract, UserDto>(proxy, p => {
               return p.FindUserById(id);
            });
        }

        /// <summary>
        /// The loginName goes to the server unchanged; a null result can also mean the call was
        /// never made or every attempt failed.
        /// </summary>
        public UserDto FindUserByLoginName(string loginName)
        {
            return Invoke<IWcfContract, UserDto>(proxy, p => {
                return p.FindUserByLoginName(loginName);
            });
        }

        public void AddUserLog(UserLogDto userLog)
        {
            Invoke<IWcfContract>(proxy, p => {

                p.AddUserLog(userLog);
            });
        }

        public DataTable FindUserLogById(long userId)
        {
            return Invoke<IWcfContract, DataTable>(proxy, p => {
                return p.FindUserLogById(userId);
            });
        }

        /// <summary>
        /// Calls the server's LoadAllUserLog operation and returns its table.
        /// </summary>
        public DataTable LoadAllUsers()
        {
            return Invoke<IWcfContract,DataTable>(proxy, p => {
              return  p.LoadAllUserLog();
            });
        }

    }
}
