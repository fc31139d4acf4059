/*
 * Tracks which users are online by keeping one Client entry per user id in a static dictionary
 * that all service sessions share. LoginSystem checks the credentials and stores the caller's
 * callback channel, IP and port. UpdateHeart refreshes the entry's time and LeaveSystem removes
 * it, both only when the caller's IP and port match the stored ones. A timer started by
 * StartListenClients drops entries whose heartbeat is older than five seconds, and ShowMsg pushes
 * a message through every stored callback. All dictionary access goes through syncObj because
 * sessions and the timer run concurrently.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using Leafing.Core.Logging;
using RMS.Common.Library;
using RMS.Server.Dto;
using RMS.Server.IContract;
using RMS.Server.DatabaseService;
using System.Timers;

namespace RMS.Server.WcfService
{
    /// <summary>
    /// 客户端连接管理
    /// </summary>
    public partial class ImplementService
    {
        /// <summary>
        /// 同步对象
        /// </summary>
        private static Object syncObj = new Object();

        /// <summary>
        /// 保存连接到推送服务器的客户端
        /// </summary>
        private static Dictionary<string, Client> dit_callback = new Dictionary<string, Client>();
        
        /// <summary>
        /// 客户端登录系统
        /// </summary>
        /// <param name="loginName">登录名</param>
        /// <param name="loginPasswordMd5">
        /// 已经过md5加密的登录密码
        /// </param>
        /// <returns>返回登入状态</returns>
        public UserLoginStatusDto LoginSystem(string loginName, string loginPasswordMd5)
        {
            // Stays UnLogin when no user has this login name or when an exception is caught below.
            UserLoginStatusDto result = UserLoginStatusDto.UnLogin;

            try
            {
                string ip = ClientIpInfo.ClientIp();
                string port = ClientIpInfo.ClientPort();

                UserDto userDto = this.FindUserByLoginName(loginName);

                if (null != userDto)
                {
                    //与定时器、退出共用同步锁读取字典
                    lock (syncObj)
                    if (dit_callback.ContainsKey(userDto.Id.ToString()))
                    {
                        // An existing entry blocks login only when it comes from a different IP,
                        // so the same IP on another port falls through and later replaces the
                        // entry.
                        if (ip != dit_callback[userDto.Id.ToString()].ip)
                        {
                            result = UserLoginStatusDto.UserHaveLogin;
                            return result;
                        }
                    }

                    if (userDto.Enabled)
                    {
                        // Compares the stored password with the already hashed value sent by the
                        // client, using plain string equality.
                        if (userDto.LoginPassword == loginPasswordMd5)
                        {
                            result = UserLoginStatusDto.LoginSuccessful;

                            lock (syncObj)
                            {
                                //推入字典
                                var callback = OperationContext.Current.GetCallbackChannel<IWcfCallback>();

                                // The indexer overwrites any previous entry for this id, which
                                // discards the older session's callback and port. That session's
                                // later UpdateHeart and LeaveSystem calls then no longer match.
                                dit_callback[userDto.Id.ToString()] =
                                    new Client(callback, ip, port,DateTime.Now);

                                Logger.System.Trace("用户" + userDto.Id.ToString() + "：登录！");

                            }
                        }
                        else
                        {
                            result = UserLoginStatusDto.UserPasswordError;
                        }
                    }
                    else
                    {
                        result = UserLoginStatusDto.UserLocked;
                    }

                }
            }
            catch (Exception ex)
            {
                //写入日志
                Logger.System.Error(ex);
            }

            return result;
        }
        
        /// <summary>
        /// 更新心跳
        /// </summary>
        /// <param name="uid">客户端用户的id</param>
        public void UpdateHeart(string uid)
        {
            try
            {
                // A request for an unknown uid, or one whose IP or port differ from the stored
                // entry, is ignored without error, so the real owner's entry ages out only through
                // the timer.
                lock (syncObj)
                {
                    //只有登录此用户的会话才能为其更新心跳
                    if (dit_callback.ContainsKey(uid) && dit_callback[uid].ip == ClientIpInfo.ClientIp() && dit_callback[uid].port == ClientIpInfo.ClientPort())
                    {
                        dit_callback[uid].updatetime = DateTime.Now;
                    }
                }
            }
            catch (Exception ex)
            {
                //写入日志
                Logger.System.Error(ex);
            }
        }

        /// <summary>
        /// 长链接主动断开系统
        /// </summary>
        /// <param name="uid">用户的uid</param>
        public void LeaveSystem(string uid)
        {
            try
            {
                lock (syncObj)
                {
                    //只有登录此用户的会话才能让其退出
                    if (dit_callback.ContainsKey(uid) && dit_callback[uid].ip == ClientIpInfo.ClientIp() && dit_callback[uid].port == ClientIpInfo.ClientPort())
                    {
                        // After removal ShowMsg no longer reaches this client, and UpdateHeart for
                        // this uid does nothing until the user logs in again.
                        dit_callback.Remove(uid);

                        Logger.System.Trace("用户" + uid + "退出系统！");
                    }

                }
            }
            catch (Exception ex)
            {
                //写入日志
                Logger.System.Error(ex);
            }
        }

        /// <summary>
        /// 显示服务端消息,并推送给客户端
        /// </summary>
        /// <param name="msg">服务端消息</param>
        public static void ShowMsg(string msg)
        {
            // The lock is held while every callback is invoked, so logins, heartbeats and the
            // timer wait until all sends finish.
            lock (syncObj)
            {
                Console.WriteLine("在线用户数(" + dit_callback.Count + ") 群发信息：" + msg);
                foreach (KeyValuePair<string, Client> item in dit_callback)
                {
                    try
                    {
                        item.Value.callback.ShowMsg(msg);
                    }
                    catch (Exception)
                    {
                        // A client whose send fails stays in the dictionary and is removed only
                        // when its heartbeats stop and the timer drops it.
                        Console.WriteLine("发送异常，用户="+item.Key);
                    }
                }
            }
        }

        /// <summary>
        /// 启动监听客户端的定时器
        /// </summary>
        public static void StartListenClients()  
        {
            try
            {
                listenClientsTimer = new Timer();
                // Elapsed fires every 500 ms on a thread-pool thread, which is why the handler
                // takes syncObj.
                listenClientsTimer.Interval = 500;
                listenClientsTimer.Elapsed += new ElapsedEventHandler(ListenClientsTimer_Elapsed);
                listenClientsTimer.Start();
            }
            catch(Exception ex)
            {
                //写入日志
                Logger.System.Error(ex);
            }

        }

        /// <summary>
        /// 用于监听客户端的定时器
        /// </summary>
        private static Timer listenClientsTimer;

        /// <summary>
        /// 监听客户端的时间触发事件
        /// </summary>
        private static void ListenClientsTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                lock (syncObj)
                {
                    // The keys are copied into a list first because removing from a Dictionary
                    // while enumerating it throws InvalidOperationException.
                    foreach (var item in new List<String>(dit_callback.Keys))
                    {
                        // With a five-second timeout and 500 ms ticks, an entry last refreshed at
                        // time t is removed on the first tick after t + 5 s, which is at most
                        // about 5.5 s later.
                        if (dit_callback[item].updatetime.AddSeconds(5) < DateTime.Now)
                        {
                            dit_callback.Remove(item);

                            Logger.System.Trace("用户" + item + "：脱机！");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                //写入日志
                Logger.System.Error(ex);
            }
        }
        
    }
}
