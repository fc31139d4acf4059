/*
 * Service layer for user accounts that converts between UserDto and the UserInfo entity stored
 * through one private UserDao. Writes copy DTO fields into an entity and save it. Reads map
 * entities back into DTOs and return null when a lookup finds nothing. The two Check methods let
 * callers test whether a login name or job number is already taken before calling Add.
 */
using System.Collections.Generic;
using Server.Dao;
using Server.Dto;
using Server.Entities.Models;

namespace Server.DatabaseService
{
    public class UserManage
    {
        private UserDao userDao = new UserDao();

        public void CreateTable()
        {
            userDao.CreateTable();
        }

        public void Add(UserDto userDto)
        {
            // Id, CreatedOn and UpdatedOn from the DTO are not copied; only the six account fields
            // reach the entity.
            UserInfo info = new UserInfo()
            {
                LoginName = userDto.LoginName,
                LoginPassword = userDto.LoginPassword,
                Enabled = userDto.Enabled,
                RealName = userDto.RealName,
                JobNumber = userDto.JobNumber,
                PhoneNumber = userDto.PhoneNumber,
            };

            userDao.Save(info);
        }

        public void Update(UserDto userDto)
        {
            // The stored entity is loaded first, so an Id with no match makes the method return
            // without saving anything.
            UserInfo info = userDao.FindById(userDto.Id);
            if (info == null)
                return;
            // Each field is assigned only when it differs from the stored value, so a null string
            // in the DTO still replaces a non-null stored value.
            if (userDto.LoginName != info.LoginName)
                info.LoginName = userDto.LoginName;
            if (userDto.LoginPassword != info.LoginPassword)
                info.LoginPassword = userDto.LoginPassword;
            if (userDto.Enabled != info.Enabled)
                info.Enabled = userDto.Enabled;
            if (userDto.RealName != info.RealName)
                info.RealName = userDto.RealName;
            if (userDto.JobNumber != info.JobNumber)
                info.JobNumber = userDto.JobNumber;
            if (userDto.PhoneNumber != info.PhoneNumber)
                info.PhoneNumber = userDto.PhoneNumber;

            userDao.Save(info);
        }

        public void Delete(long id)
        {
            // The entity is loaded first because the dao deletes by entity rather than by id.
            UserInfo info = userDao.FindById(id);
            userDao.Delete(info);
        }

        public UserDto FindById(long id)
        {
            UserInfo info = userDao.FindById(id);
            if (info != null)
                return new UserDto(info.Id, info.LoginName, info.LoginPassword, info.Enabled, info.RealName, info.JobNumber, info.PhoneNumber, info.CreatedOn, info.UpdatedOn);
            else
                return null;
        }

        public UserDto FindByLoginName(string loginName)
        {
            UserInfo info = userDao.FindByLoginName(loginName);
            if (info != null)
                return new UserDto(info.Id, info.LoginName, info.LoginPassword, info.Enabled, info.RealName, info.JobNumber, info.PhoneNumber, info.CreatedOn, info.UpdatedOn);
            else
                return null;
        }

        public List<UserDto> LoadAll()
        {
            List<UserInfo> list = userDao.LoadAll();
            // If the dao returns an empty list, the result is an empty DTO list.
            List<UserDto> dtoList = new List<UserDto>();
            foreach (UserInfo info in list)
            {
                dtoList.Add(new UserDto(info.Id, info.LoginName, info.LoginPassword, info.Enabled, info.RealName, info.JobNumber, info.PhoneNumber, info.CreatedOn, info.UpdatedOn));
            }
            return dtoList;
        }

        /// <summary>
        /// Returns true when any user already has this login name; the matching rules, such as case
        /// handling, come from the dao lookup.
        /// </summary>
        public bool CheckLoginNameHaveUsed(string loginName)
        {
            bool haveUse = false;
            if (userDao.FindByLoginName(loginName) != null)
                haveUse = true;
            return haveUse;
        }

        /// <summary>
        /// Uses the same pattern as the login name check, but looks users up by job number.
        /// </summary>
        public bool CheckJobNumberHaveExist(string jobNumber)
        {
            bool haveExist = false;
            if (userDao.FindByJobNumber(jobNumber) != null)
                haveExist = true;
            return haveExist;
        }
    }
}
