/*
 * Tests the client library with no server running: the text shown for each connection state, the
 * MD5 helper's digest, and how SystemBLL and WcfManage act while the client is not connected.
 * State is set through a fresh CommonVariable, and the tests expect SystemBLL and WcfManage to see
 * it. The assembly attribute below turns off parallel tests for the whole assembly, so these tests
 * never run alongside the ServerTests that redirect the console.
 */
using System;
using Client.BLLService;
using Client.CommonInfo;
using Client.WcfManager;
using Common.Library;
using Server.Dto;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    public class ClientTests
    {
        private readonly CommonVariable commonVariable = new CommonVariable();

        [Fact]
        public void ConnectStatusRemarkNamesEachStateAndNothingElse()
        {
            Assert.Equal("连接服务器成功！", ConnectStatus.GetConnectStatusRemark(ConnectStatusEnum.Connected));
            Assert.Equal("正在连接服务器...", ConnectStatus.GetConnectStatusRemark(ConnectStatusEnum.Connecting));
            Assert.Equal("连接服务器失败！", ConnectStatus.GetConnectStatusRemark(ConnectStatusEnum.Disconnected));
            // 7 is not one of the three states checked above, and the text for it is expected to
            // be empty rather than an exception.
            Assert.Equal("", ConnectStatus.GetConnectStatusRemark((ConnectStatusEnum)7));
        }

        [Fact]
        public void MD5HashingGivesTheKnownDigest()
        {
            Assert.Equal("7fef6171469e80d32c0559f88b377245", MD5Hashing.HashString("admin888"));
        }

        [Fact]
        public void WhileNotConnectedNothingReachesTheService()
        {
            // Both are cleared so that the login below starts from a disconnected client with no
            // user.
            commonVariable.ConnectStatus = ConnectStatusEnum.Disconnected;
            commonVariable.UserInfo = null;
            WcfManage wcfManage = WcfManage.InitWcfManage();
            bool called = false;

            Assert.Equal(UserLoginStatusDto.UnLogin, new SystemBLL().LoginSystem("admin", "admin888"));
            Assert.Null(commonVariable.UserInfo);
            // Neither overload of Invoke may run its delegate while disconnected. The Func
            // overload must hand back null, the default for string.
            wcfManage.Invoke<object>(null, p => called = true);
            Assert.Null(wcfManage.Invoke<object, string>(null, p => { called = true; return "called"; }));
            Assert.False(called);
        }

        [Fact]
        public void ConnectToSystemAnswersDisconnectedWhenNothingListens()
        {
            // The status starts as Connected so that the asserts below show ConnectToSystem itself
            // setting it to Disconnected. This class uses no ServerFixture.
            commonVariable.ConnectStatus = ConnectStatusEnum.Connected;

            Assert.Equal(ConnectStatusEnum.Disconnected, new SystemBLL().ConnectToSystem());
            Assert.Equal(ConnectStatusEnum.Disconnected, commonVariable.ConnectStatus);
        }
    }
}
