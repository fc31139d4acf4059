/*
 * Service layer for user log records, backed by one private UserLogDao. Incoming UserLogDto values
 * are copied into a UserLogInfo entity before saving. Stored logs are returned as DataTables
 * rather than as DTOs.
 */
using System.Data;
using Server.Dao;
using Server.Dto;
using Server.Entities.Models;

namespace Server.DatabaseService
{
    public class UserLogManage
    {
        private UserLogDao userLogDao = new UserLogDao();

        public void CreateTable()
        {
            userLogDao.CreateTable();
        }

        public void Add(UserLogDto userLogDto)
        {
            // Only UserId, Action, Content and Result are copied from the DTO; any other entity
            // fields keep their defaults.
            UserLogInfo info = new UserLogInfo
            {
                UserId = userLogDto.UserId,
                Action = userLogDto.Action,
                Content = userLogDto.Content,
                Result = userLogDto.Result,
            };
            userLogDao.Save(info);
        }

        public DataTable LoadAll()
        {
            return userLogDao.LoadAll();
        }

        public DataTable FindById(long userId)
        {
            return userLogDao.FindById(userId);
        }
    }
}
