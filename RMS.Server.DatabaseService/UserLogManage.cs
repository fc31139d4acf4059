using RMS.Server.Dao;
using Leafing.Data.Common;
using RMS.Server.Entities.Models;
using RMS.Server.Dto;
using System.Data;

namespace RMS.Server.DatabaseService
{
    public class UserLogManage
    {
        private UserLogDao userLogDao = new UserLogDao();

        public void CreateTable()
        {
            userLogDao.CreateTable();
        }

        /// <summary>
        /// Only UserId, Action, Content and Result are copied into the new entity before Save
        /// persists it.
        /// </summary>
        public void Add(UserLogDto userLogDto)
        {
            UserLogInfo userLogInfo = new UserLogInfo
            {
                UserId = userLogDto.UserId,
                Action = userLogDto.Action,
                Content = userLogDto.Content,
                Result = userLogDto.Result
            };

            userLogDao.Save(userLogInfo);
        }

        /// <summary>
        /// Returns the DAO's DataTable as it is, with no mapping to DTOs, unlike
        /// UserManage.LoadAll.
        /// </summary>
        public DataTable LoadAll()
        {
            return userLogDao.LoadAll();
        }

        /// <summary>
        /// The id is passed straight through, and the DAO's DataTable comes back unchanged.
        /// </summary>
        public DataTable FindById(long userId)
        {
            return userLogDao.FindById(userId);
        }
    }
}
