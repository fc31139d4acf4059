/*
 * Declares the duplex service operations: login, heartbeat and leaving, database setup, writing
 * and querying user logs, and creating, reading, updating and deleting users, plus checks that a
 * login name or job number is already taken. SessionMode is Required and a callback contract is
 * set, so the binding must support sessions and duplex calls for the service to reach each
 * caller's IWcfCallback. Logs come back as DataTable and users as UserDto objects.
 */
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using Server.Dto;

namespace Server.IContract
{
    /// <summary>
    /// 服务契约：客户端经 WcfManage 调用，服务端由 ImplementService 实现
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IWcfCallback), SessionMode = SessionMode.Required)]
    public interface IWcfContract
    {
        [OperationContract]
        UserLoginStatusDto LoginSystem(string loginName, string loginPasswordMd5);

        [OperationContract]
        void UpdateHeart(string uid);

        [OperationContract]
        void LeaveSystem(string uid);

        [OperationContract]
        bool InitDataBase();

        [OperationContract]
        void AddUserLog(UserLogDto userLog);

        [OperationContract]
        DataTable FindUserLogById(long userId);

        [OperationContract]
        DataTable LoadAllUserLog();

        [OperationContract]
        void AddUser(UserDto user);

        [OperationContract]
        void UpdateUserById(UserDto user);

        [OperationContract]
        void DeleteUserById(long id);

        [OperationContract]
        UserDto FindUserById(long id);

        [OperationContract]
        List<UserDto> LoadAllUsers();

        [OperationContract]
        bool CheckLoginNameHaveUsed(string loginName);

        [OperationContract]
        bool CheckJobNumberHaveExist(string jobNumber);

        [OperationContract]
        UserDto FindUserByLoginName(string loginName);
    }
}
