using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Client.BLLService;
using Client.CommonInfo;
using Client.WcfManager;
using Common.Library;
using Leafing.Data;
using Leafing.Data.SqlEntry;
using Server.Dto;
using Server.IContract;
using Server.WcfService;
using Xunit;

namespace Backend.Tests
{
    public class ServerTests : DatabaseTest, IClassFixture<ServerFixture>
    {
        /// <summary>
        /// This is the port the relay connects to, and it must be the port the server listens on
        /// under the test config.
        /// </summary>
        private const int ServerPort = 18090;
        private readonly ServerFixture server;
        /// <summary>
        /// A fresh CommonVariable still shows the user that SystemBLL logs in, as Dispose and
        /// several tests rely on.
        /// </summary>
        private readonly CommonVariable commonVariable = new CommonVariable();
        private readonly SystemBLL systemBLL = new SystemBLL();
        private readonly Inbox inbox = new Inbox();
        private readonly IWcfContract proxy;

        public ServerTests(ServerFixture server)
        {
            this.server = server;
            proxy = ServerFixture.Proxy(inbox);
            // This runs after the base constructor has pointed DataDirectory at this test's
            // folder, so the tables are created there.
            Assert.True(proxy.InitDataBase());
        }

        public override void Dispose()
        {
            // Only a login made through SystemBLL sets UserInfo. Logins made straight on a proxy
            // are cleared below instead.
            if (commonVariable.UserInfo != null)
            {
                systemBLL.LeaveSystem();
            }
            // every user a test logs in goes offline before the next test
            lock (ServiceField("syncObj"))
            {
                ((IDictionary)ServiceField("dit_callback")).Clear();
            }
            ((ICommunicationObject)proxy).Abort();
            base.Dispose();
        }

        private static object ServiceField(string name)
        {
            // The field is private and static. If it were renamed, GetField would give null and
            // this would throw.
            return typeof(ImplementService).GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        private long AddUser(string loginName, bool enabled)
        {
            // The password is the MD5 of the login name, so "bob" logs in with "bob". The job
            // number becomes "<login> job", as UsersOverTheContract checks.
            proxy.AddUser(new UserDto(0, loginName, MD5Hashing.HashString(loginName), enabled, loginName + " name", loginName + " job", "139", DateTime.Now, null));
            // The id is read back by login name because the new user's id is not taken from
            // AddUser.
            return proxy.FindUserByLoginName(loginName).Id;
        }

        /// <summary>
        /// How a login from 127.0.0.2 goes: UserHaveLogin while the user is online elsewhere.
        /// </summary>
        private static UserLoginStatusDto LoginFromAnotherAddress(string loginName, string password)
        {
            using (var relay = new Relay("127.0.0.2", ServerPort))
            {
                IWcfContract other = ServerFixture.Proxy(new Inbox(), relay);
                // The contract takes the MD5 hash, while SystemBLL.LoginSystem takes the plain
                // password and hashes it itself.
                UserLoginStatusDto status = other.LoginSystem(loginName, MD5Hashing.HashString(password));
                if (status == UserLoginStatusDto.LoginSuccessful)
                {
                    // A successful login is undone at once, so the helper leaves no extra user
                    // online.
                    other.LeaveSystem(other.FindUserByLoginName(loginName).Id.ToString());
                }
                ((ICommunicationObject)other).Abort();
                return status;
            }
        }

        [Fact]
        public void LoginSystemAnswersEachCase()
        {
            AddUser("bob", false);

            // An unknown name is expected to give UnLogin, not a password error.
            Assert.Equal(UserLoginStatusDto.UnLogin, proxy.LoginSystem("nobody", MD5Hashing.HashString("admin888")));
            Assert.Equal(UserLoginStatusDto.UserPasswordError, proxy.LoginSystem("admin", MD5Hashing.HashString("wrong")));
            // bob was added disabled, so his correct password gives UserLocked.
            Assert.Equal(UserLoginStatusDto.UserLocked, proxy.LoginSystem("bob", MD5Hashing.HashString("bob")));
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, proxy.LoginSystem("admin", MD5Hashing.HashString("admin888")));
            Assert.Equal(UserLoginStatusDto.UserHaveLogin, LoginFromAnotherAddress("admin", "admin888"));
        }

        [Fact]
        public void InitDataBaseCreatesTheTablesAndSeedsAdmin()
        {
            UserDto admin = proxy.FindUserByLoginName("admin");

            // The seeded admin's password is stored as the MD5 of "admin888", and the account is
            // enabled.
            Assert.Equal(new object[] { MD5Hashing.HashString("admin888"), true, "系统管理员" }, new object[] { admin.LoginPassword, admin.Enabled, admin.RealName });
            DataTable tables = DbEntry.Provider.ExecuteDataset(new SqlStatement("SELECT [name] FROM sqlite_master WHERE [type] = 'table'")).Tables[0];
            // Subset allows other tables besides these two to exist.
            Assert.Subset(new HashSet<object>(tables.Rows.Cast<DataRow>().Select(r => r[0])), new HashSet<object> { "LeafingLog", "User" });
        }

        [Fact]
        public void ASilentClientIsDroppedAfterFiveSecondsWhileABeatingOneStays()
        {
            AddUser("bob", true);
            // admin is logged in through SystemBLL, which sends heartbeats. bob is logged in on
            // the bare proxy, which sends none.
            systemBLL.ConnectToSystem();
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, systemBLL.LoginSystem("admin", "admin888"));
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, proxy.LoginSystem("bob", MD5Hashing.HashString("bob")));

            // Seven seconds leaves a margin over the five-second drop the test's name gives.
            Thread.Sleep(7000);

            // Only the silent bob has been dropped, so admin is still refused from the other
            // address while bob is let in.
            Assert.Equal(UserLoginStatusDto.UserHaveLogin, LoginFromAnotherAddress("admin", "admin888"));
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, LoginFromAnotherAddress("bob", "bob"));
        }

        [Fact]
        public void LeaveSystemDropsTheUserAtOnce()
        {
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, proxy.LoginSystem("admin", MD5Hashing.HashString("admin888")));
            // LeaveSystem takes the user id as a string.
            proxy.LeaveSystem(proxy.FindUserByLoginName("admin").Id.ToString());

            Assert.Equal(UserLoginStatusDto.LoginSuccessful, LoginFromAnotherAddress("admin", "admin888"));
        }

        [Fact]
        public void ALoginAgainFromTheSameAddressTakesTheUsersMessages()
        {
            var newInbox = new Inbox();
            IWcfContract again = ServerFixture.Proxy(newInbox);
            proxy.LoginSystem("admin", MD5Hashing.HashString("admin888"));

            // A second login from the same address succeeds rather than giving UserHaveLogin.
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, again.LoginSystem("admin", MD5Hashing.HashString("admin888")));
            server.Type("hello");
            // The broadcast reaches the new session's callback, so the new login took over where
            // the user's messages go.
            ServerFixture.WaitFor(() => newInbox.Messages.Contains("hello"));
            ((ICommunicationObject)again).Abort();
        }

        [Fact]
        public void OnlyTheSessionThatLoggedAUserInMakesItLeave()
        {
            IWcfContract other = ServerFixture.Proxy(new Inbox());
            string adminId = other.FindUserByLoginName("admin").Id.ToString();
            proxy.LoginSystem("admin", MD5Hashing.HashString("admin888"));

            // other never logged admin in. The broadcast below still reaching the first proxy's
            // inbox shows that admin stayed online.
            other.LeaveSystem(adminId);
            server.Type("hello");
            ServerFixture.WaitFor(() => inbox.Messages.Contains("hello"));
            ((ICommunicationObject)other).Abort();
        }

        [Fact]
        public void ALineTypedAtTheServerReachesEveryOnlineClient()
        {
            AddUser("bob", true);
            systemBLL.ConnectToSystem();
            systemBLL.LoginSystem("admin", "admin888");
            proxy.LoginSystem("bob", MD5Hashing.HashString("bob"));
            // Only output after this mark is searched, so text left over from earlier tests cannot
            // match.
            int mark = server.Output.Length;

            server.Type("hello");

            // The wait covers both the server's echo of the line and its delivery to bob's
            // callback.
            ServerFixture.WaitFor(() => server.Output.Since(mark).Contains("服务器回传=hello") && inbox.Messages.Contains("hello"));
            // Two users are online: admin through SystemBLL and bob through the proxy.
            Assert.Contains("在线用户数(2) 群发信息：hello", server.Output.Since(mark));
        }

        [Fact]
        public void UsersOverTheContract()
        {
            long bobId = AddUser("bob", true);
            UserDto bob = proxy.FindUserById(bobId);

            Assert.Equal("bob", bob.LoginName);
            // A user that was never updated has a null UpdatedOn.
            Assert.Null(bob.UpdatedOn);
            Assert.True(proxy.CheckLoginNameHaveUsed("bob"));
            Assert.False(proxy.CheckLoginNameHaveUsed("carol"));
            Assert.True(proxy.CheckJobNumberHaveExist("bob job"));
            Assert.False(proxy.CheckJobNumberHaveExist("carol job"));

            bob.RealName = "Robert";
            bob.Enabled = false;
            proxy.UpdateUserById(bob);
            UserDto updated = proxy.FindUserByLoginName("bob");
            // Fields left alone by the update, the phone number and CreatedOn, must keep their
            // values.
            Assert.Equal(new object[] { "Robert", false, "139", bob.CreatedOn }, new object[] { updated.RealName, updated.Enabled, updated.PhoneNumber, updated.CreatedOn });
            Assert.NotNull(updated.UpdatedOn);
            // The sequence is compared in order, so LoadAllUsers must list admin before bob.
            Assert.Equal(new[] { "admin", "bob" }, proxy.LoadAllUsers().Select(u => u.LoginName));

            proxy.DeleteUserById(bobId);
            Assert.Null(proxy.FindUserById(bobId));
            Assert.Equal(new[] { "admin" }, proxy.LoadAllUsers().Select(u => u.LoginName));
        }

        [Fact]
        public void LogsOverTheContractKeepRowsOfDeletedUsers()
        {
            long adminId = proxy.FindUserByLoginName("admin").Id;
            long bobId = AddUser("bob", true);
            DateTime before = DateTime.Now.AddSeconds(-1);
            proxy.AddUserLog(new UserLogDto { UserId = adminId, Action = "登录", Content = "admin", Result = true });
            proxy.AddUserLog(new UserLogDto { UserId = bobId, Action = "删除", Content = "bob", Result = false });

            DataTable adminLogs = proxy.FindUserLogById(adminId);
            // FindUserLogById gives a DataTable with these columns in this order. Operator,
            // RealName and JobNumber come from the log's user.
            Assert.Equal(new[] { "CreatedOn", "Action", "Content", "Result", "Operator", "RealName", "JobNumber" },
                adminLogs.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(1, adminLogs.Rows.Count);
            // Skip(1) leaves out CreatedOn, which is checked on its own below. "0001" is the
            // seeded admin's job number.
            Assert.Equal(new object[] { "登录", "admin", true, "admin", "系统管理员", "0001" }, adminLogs.Rows[0].ItemArray.Skip(1));
            Assert.True((DateTime)adminLogs.Rows[0]["CreatedOn"] > before);

            proxy.DeleteUserById(bobId);
            DataTable all = proxy.LoadAllUserLog();
            Assert.Equal(2, all.Rows.Count);
            // After bob is deleted, his log row is still listed, and the three columns taken from
            // the user are DBNull.
            Assert.Equal(new object[] { "删除", "bob", false, DBNull.Value, DBNull.Value, DBNull.Value },
                all.Rows.Cast<DataRow>().Single(r => (string)r["Action"] == "删除").ItemArray.Skip(1));
        }

        [Fact]
        public void ClientLibraryFromConnectToLeave()
        {
            var userBLL = new UserBLL();
            var userLogBLL = new UserLogBLL();
            WcfManage wcfManage = WcfManage.InitWcfManage();
            int mark = server.Output.Length;

            Assert.Equal(ConnectStatusEnum.Connected, systemBLL.ConnectToSystem());
            // The constructor already initialized this database, so a second init through the
            // client must also succeed.
            Assert.True(systemBLL.InitSystemDatabase());
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, systemBLL.LoginSystem("admin", "admin888"));
            long id = commonVariable.UserInfo.Id;
            Assert.Equal("admin", commonVariable.UserInfo.LoginName);
            // Waits for the server to report a heartbeat, showing that the client started sending
            // them after login.
            ServerFixture.WaitFor(() => server.Output.Since(mark).Contains("更新心跳！"));

            userLogBLL.AddUserLog("登录", "客户端", true);
            Assert.Equal("客户端", userLogBLL.FindUserLogById(id).Rows[0]["Content"]);
            // The client library's LoadAllUsers on UserLogBLL gives the log table, which holds
            // only the one row added above.
            Assert.Equal(1, userLogBLL.LoadAllUsers().Rows.Count);
            userBLL.SetUserEnabled(id, false);
            Assert.False(wcfManage.FindUserById(id).Enabled);
            userBLL.SetUserEnabled(id, true);
            Assert.True(wcfManage.FindUserById(id).Enabled);

            systemBLL.LeaveSystem();
            Assert.Null(commonVariable.UserInfo);
            // After LeaveSystem, admin is offline at once, so the other address may log in.
            Assert.Equal(UserLoginStatusDto.LoginSuccessful, LoginFromAnotherAddress("admin", "admin888"));
            mark = server.Output.Length;
            Thread.Sleep(1500);
            // No heartbeat is expected in the 1.5 seconds after leaving.
            Assert.DoesNotContain("更新心跳！", server.Output.Since(mark));
        }

        [Fact]
        public void AfterAServerRestartTheNextCallReconnectsAndLogsInAgain()
        {
            systemBLL.ConnectToSystem();
            systemBLL.LoginSystem("admin", "admin888");
            new UserLogBLL().AddUserLog("登录", "重启前", true);

            // The restart drops the client's channel, while the database folder, and the log row
            // written before it, stay.
            server.Stop();
            server.Start();
            // The mark is taken after the restart, so the reconnect and login messages below come
            // from the next call.
            int mark = server.Output.Length;

            // This first call after the restart must reconnect and log in again, then return the
            // log written before the restart.
            DataTable logs = new UserLogBLL().FindUserLogById(commonVariable.UserInfo.Id);
            Assert.Equal("重启前", logs.Rows[0]["Content"]);
            Assert.Contains("重连成功！", server.Output.Since(mark));
            Assert.Contains("用户1：登录！", server.Output.Since(mark));
        }

        [Fact]
        public void AFailingCallIsRetriedOnceAfterEachReconnect()
        {
            WcfManage wcfManage = WcfManage.InitWcfManage();
            systemBLL.ConnectToSystem();
            systemBLL.LoginSystem("admin", "admin888");
            int calls = 0, funcCalls = 0;

            // a call that fails until its fifth try: the client gives up after its three retries
            wcfManage.Invoke<IWcfContract>(null, p => { if (++calls < 5) throw new CommunicationException(); });
            // The Func overload gives null once its retries run out.
            Assert.Null(wcfManage.Invoke<IWcfContract, string>(null, p => ++funcCalls < 5 ? throw new CommunicationException() : "answered"));

            // Each delegate ran four times, throwing each time because its count stayed below 5.
            // The fifth try, which would have answered, never came.
            Assert.Equal(new[] { 4, 4 }, new[] { calls, funcCalls });
            // After the failed calls the manager still answers normal calls.
            Assert.Equal("admin", wcfManage.FindUserById(commonVariable.UserInfo.Id).LoginName);
        }

        [Fact]
        public void AfterAFailedInitTheNextInitReconnects()
        {
            systemBLL.ConnectToSystem();
            server.Stop();
            server.Start();

            // The client still holds the channel from before the restart, so the first init fails.
            // That failure makes it reconnect, and the second init succeeds.
            Assert.False(systemBLL.InitSystemDatabase());
            Assert.True(systemBLL.InitSystemDatabase());
        }

        private class Inbox : IWcfCallback
        {
            public readonly List<string> Messages = new List<string>();

            public void ShowMsg(string msg)
            {
                // Callbacks arrive on WCF threads, so adding to the list takes a lock.
                lock (Messages) Messages.Add(msg);
            }
        }
    }
}
