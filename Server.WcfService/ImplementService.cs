/*
 * A per-session WCF service that logs users in and tracks each logged-in user's callback channel
 * in one static dictionary keyed by user id. It also passes user and user-log data calls to
 * manager objects. Login stores a Client record with the caller's IP, port and time. UpdateHeart
 * refreshes that time and LeaveSystem removes the record, both only for the same IP and port.
 * StartListenClients starts a 500 ms timer that drops records idle for over 5 seconds, and ShowMsg
 * pushes text to every stored callback.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Timers;
using Server.IContract;
using Server.Dto;
using Leafing.Core.Logging;

using System.Data;

using Common.Library;   //引用公共组件
using Server.DatabaseService;

namespace Server.WcfService
{    
    //会话限定InstanceContextMode.PerSession
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerSession, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class ImplementService : IWcfContract
    {
        /// <summary>
        /// Instance fields, so with PerSession each client session gets its own manager objects,
        /// while the static members below are shared by all sessions.
        /// </summary>
        private UserLogManage userLogManage = new UserLogManage();
        private UserManage userManage = new UserManage();

        /// <summary>
        /// Guards dit_callback; it is static so that every session thread and the timer thread take
        /// the same lock.
        /// </summary>
        private static object syncObj = new object();
        /// <summary>
        /// Keys are user.Id.ToString(), so the uid strings passed to UpdateHeart and LeaveSystem
        /// must use that same form to match.
        /// </summary>
        private static Dictionary<string, Client> dit_callback = new Dictionary<string, Client>();

        private static System.Timers.Timer listenClientsTimer;
        public UserLoginStatusDto LoginSystem(string loginName, string loginPasswordMd5)
        {
            // Stays UnLogin when no user has that login name, and is what gets returned if an
            // exception occurs before any status is set.
            UserLoginStatusDto loginStatus = UserLoginStatusDto.UnLogin;
            try
            {
                //获取客户端IP
                string ip = ClientIpInfo.ClientIp();
                string port = ClientIpInfo.ClientPort();
                //根据登录名，查找用户信息
                UserDto user = FindUserByLoginName(loginName);
                if (user != null)
                {
                    //判断此用户是否已在其他IP地址登录系统（与计时器、退出共用同步锁）
                    lock (syncObj)
                    if (dit_callback.ContainsKey(user.Id.ToString()) && ip != dit_callback[user.Id.ToString()].ip)
                    {
                        // Only a record from a different IP blocks login; the same IP, even from a
                        // new port, falls through and replaces the old record.
                        loginStatus = UserLoginStatusDto.UserHaveLogin;
                    }
                    else
                    {
                        //判断此用户是否停用
                        if (user.Enabled)
                        {
                            // Plain string equality against the stored value, so the client must
                            // send the hash in exactly the stored form, including letter case.
                            if (user.LoginPassword == loginPasswordMd5)
                            {
                                loginStatus = UserLoginStatusDto.LoginSuccessful;

                                lock (syncObj)
                                {
                                    //添加用户回调地址，同一IP重新登录时替换旧的连接
                                    IWcfCallback callback = OperationContext.Current.GetCallbackChannel<IWcfCallback>();
                                    // Indexer assignment overwrites an existing record for this id
                                    // instead of throwing as Add would, and the new time starts
                                    // the 5-second heartbeat window.
                                    dit_callback[user.Id.ToString()] = new Client(callback, ip, port, DateTime.Now);
                                    Logger.System.Trace("用户" + user.Id.ToString() + "：登录！");
                                }
                            }
                            else
                                loginStatus = UserLoginStatusDto.UserPasswordError;
                        }
                        else
                        {
                            //用户停用
                            loginStatus = UserLoginStatusDto.UserLocked;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; the status set so far is still returned.
                Logger.System.Error(ex);
            }
            return loginStatus;
        }

        public void UpdateHeart(string uid)
        {
            //线程同步锁
            try
            {
                lock (syncObj)
                {
                    //只有登录此用户的会话才能为其更新心跳
                    if (dit_callback.ContainsKey(uid) && dit_callback[uid].ip == ClientIpInfo.ClientIp() && dit_callback[uid].port == ClientIpInfo.ClientPort())
                    {
                        // Clients must call this more often than every 5 seconds, or the timer
                        // removes them.
                        dit_callback[uid].updatetime = DateTime.Now;
                    }
                }
            }
            catch (Exception ex) {
                Logger.System.Error(ex);
            }
        }

        public void LeaveSystem(string uid)
        {
            //线程同步锁
            try
            {
                lock (syncObj)
                {
                    //只有登录此用户的会话才能让其退出
                    if (dit_callback.ContainsKey(uid) && dit_callback[uid].ip == ClientIpInfo.ClientIp() && dit_callback[uid].port == ClientIpInfo.ClientPort())
                    {
                        // A call from any other IP or port is ignored without any error.
                        dit_callback.Remove(uid);
                        Logger.System.Trace("用户" + uid + "退出系统！");
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.System.Error(ex);
            }
        }

        //群发信息
        public static void ShowMsg(string msg)
        {
            // The lock is held while every callback runs, so logins, heartbeats and the timer wait
            // until all sends finish or fail.
            lock (syncObj)
            {
                Console.WriteLine("在线用户数(" + dit_callback.Count + ") 群发信息：" + msg);
                foreach (KeyValuePair<string, Client> pair in dit_callback)
                {
                    try
                    {
                        // Each send has its own try, so one broken channel does not stop the rest;
                        // its record stays until the timer expires it.
                        pair.Value.callback.ShowMsg(msg);
                    }
                    catch (Exception)
                    {
                        Console.WriteLine("发送异常，用户=" + pair.Key);
                    }
                }
            }
        }

        //***************************挂起一个线程轮询客户端连接状态，不频繁阻塞(每500毫秒)***********
        public static void StartListenClients()
        {
            try
            {
                listenClientsTimer = new System.Timers.Timer();
                // System.Timers.Timer raises Elapsed on a thread-pool thread, which is why the
                // handler takes syncObj.
                listenClientsTimer.Interval = 500;    //500ms执行一次
                listenClientsTimer.Elapsed += new ElapsedEventHandler(ListenClientsTimer_Elapsed);
                listenClientsTimer.Start();
            }
            catch (Exception ex) {
                Logger.System.Error(ex);
            }
        }

        private static void ListenClientsTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                //如果客户端连接时间过期，则断开并删除此客户端连接，暂定5秒
                lock (syncObj)
                {
                    // The keys are copied first because removing from a Dictionary while
                    // enumerating its Keys throws InvalidOperationException.
                    foreach (string key in new List<string>(dit_callback.Keys))
                    {
                        // Example: last heartbeat at 10:00:00.000. A tick at 10:00:04.900 keeps
                        // the record, and a tick at 10:00:05.400 removes it because 10:00:05.000 <
                        // 10:00:05.400. So a silent client is dropped after about 5 to 5.5
                        // seconds.
                        if (dit_callback[key].updatetime.AddSeconds(5) < DateTime.Now)
                        {
                            dit_callback.Remove(key);                                            //如果连接过期，则移除
                            Logger.System.Trace("用户" + key + "：脱机！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.System.Error(ex);
            }
        }

        public bool InitDataBase() {
            try
            {
                // Returns true only if Init completes without throwing; any failure is logged and
                // reported as false.
                InitDataBase initDataBase = new InitDataBase();
                initDataBase.Init();
                return true;
            }
            catch (Exception ex) {
                Logger.System.Error(ex);
                return false;
            }
        }

        #region "UserLogDB"

        /// <summary>
        /// These data methods have no try/catch, so manager exceptions reach the WCF caller, unlike
        /// the login and heartbeat methods.
        /// </summary>
        public void AddUserLog(UserLogDto userLog)
        {
            userLogManage.Add(userLog);
        }

        public DataTable FindUserLogById(long userId)
        {
            return userLogManage.FindById(userId);
        }

        public DataTable LoadAllUserLog()
        {
            return userLogManage.LoadAll();
        }

        #endregion

        #region "UserDB"

        public void AddUser(UserDto user)
        {
            userManage.Add(user);
        }

        public void UpdateUserById(UserDto user)
        {
            userManage.Update(user);
        }

        public void DeleteUserById(long id)
        {
            userManage.Delete(id);
        }

        public UserDto FindUserById(long id)
        {
            return userManage.FindById(id);
        }

        public List<UserDto> LoadAllUsers()
        {
            return userManage.LoadAll();
        }

        public bool CheckLoginNameHaveUsed(string loginName)
        {
            return userManage.CheckLoginNameHaveUsed(loginName);
        }

        public bool CheckJobNumberHaveExist(string jobNumber)
        {
            return userManage.CheckJobNumberHaveExist(jobNumber);
        }

        /// <summary>
        /// LoginSystem also uses this lookup, so a null result here becomes an UnLogin status
        /// there.
        /// </summary>
        public UserDto FindUserByLoginName(string loginName)
        {
            return userManage.FindByLoginName(loginName);
        }
        #endregion
    }

    //所有的回调连接
    //ip:客户端ip地址  port：客户端端口号  updatetime：客户端上次更新时间
    public class Client
    {
        /// <summary>
        /// Public mutable fields; updatetime is written by UpdateHeart and read by the timer, both
        /// under syncObj.
        /// </summary>
        public IWcfCallback callback;
        public string ip;
        public string port;
        public DateTime updatetime;

        public Client(IWcfCallback callback, string ip, string port, DateTime updatetime)
        {
            this.callback = callback;
            this.ip = ip;
            this.port = port;
            this.updatetime = updatetime;
        }
    }
}
