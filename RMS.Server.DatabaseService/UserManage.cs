using RMS.Server.Dao;
using RMS.Server.Entities.Models;
using RMS.Server.Dto;
using System.Collections.Generic;
using Leafing.Data.Common;
using RMS.Common.Library;
using Leafing.Data;

namespace RMS.Server.DatabaseService
{
    public class UserManage
    {
        /// <summary>
        /// Each UserManage owns its own UserDao, and every method below reads or writes user rows
        /// through it.
        /// </summary>
        private UserDao userDao = new UserDao();

        public void CreateTable()
        {
            userDao.CreateTable();
        }

        /// <summary>
        /// Builds a new entity from the DTO's seven editable fields. The DTO's Id, CreatedOn and
        /// UpdatedOn are ignored.
        /// </summary>
        public void Add(UserDto userDto)
        {
            UserInfo userInfo = new UserInfo
            {
                LoginName = userDto.LoginName,
                LoginPassword = userDto.LoginPassword,
                Role = userDto.Role,
                Enabled = userDto.Enabled,
                RealName = userDto.RealName,
                JobNumber = userDto.JobNumber,
                PhoneNumber = userDto.PhoneNumber
            };

            userDao.Save(userInfo);
        }

        /// <summary>
        /// Loads the stored user by Id and returns silently, saving nothing, if there is none. The
        /// password is compared and stored exactly as given, with no hashing here.
        /// </summary>
        public void Update(UserDto userDto)
        {
            var userInfo = userDao.FindById(userDto.Id);
            if (userInfo == null)
            {
                return;
            }

            // Each field is assigned only when it differs, but Save runs either way. For example,
            // if only PhoneNumber differs, only that field changes. Id, CreatedOn and UpdatedOn
            // are never touched.
            if (userDto.LoginName != userInfo.LoginName)
            {
                userInfo.LoginName = userDto.LoginName;
            }

            if (userDto.LoginPassword != userInfo.LoginPassword)
            {
                userInfo.LoginPassword = userDto.LoginPassword;
            }

            if (userDto.Role != userInfo.Role)
            {
                userInfo.Role = userDto.Role;
            }

            if (userDto.Enabled != userInfo.Enabled)
            {
                userInfo.Enabled = userDto.Enabled;
            }

            if (userDto.RealName != userInfo.RealName)
            {
                userInfo.RealName = userDto.RealName;
            }

            if (userDto.JobNumber != userInfo.JobNumber)
            {
                userInfo.JobNumber = userDto.JobNumber;
            }

            if (userDto.PhoneNumber != userInfo.PhoneNumber)
            {
                userInfo.PhoneNumber = userDto.PhoneNumber;
            }

            userDao.Save(userInfo);
        }

        /// <summary>
        /// Fetches the entity first because the DAO deletes by entity rather than by id.
        /// </summary>
        public void Delete(long id)
        {
            var userInfo = userDao.FindById(id);

            userDao.Delete(userInfo);
        }

        /// <summary>
        /// Copies all ten fields, including the stored password value and both timestamps. Returns
        /// null when no user has this id.
        /// </summary>
        public UserDto FindById(long id)
        {
            var userInfo = userDao.FindById(id);

            if (userInfo != null)
            {
                return new UserDto(
                     userInfo.Id,
                     userInfo.LoginName,
                     userInfo.LoginPassword,
                     userInfo.Role,
                     userInfo.Enabled,
                     userInfo.RealName,
                     userInfo.JobNumber,
                     userInfo.PhoneNumber,
                     userInfo.CreatedOn,
                     userInfo.UpdatedOn
                );
            }

            return null;
        }

        /// <summary>
        /// Uses the same mapping as FindById, keyed on login name. Null means no match.
        /// </summary>
        public UserDto FindByLoginName(string loginName)
        {
            var userInfo = userDao.FindByLoginName(loginName);

            if (userInfo != null)
            {
                return new UserDto(
                     userInfo.Id,
                     userInfo.LoginName,
                     userInfo.LoginPassword,
                     userInfo.Role,
                     userInfo.Enabled,
                     userInfo.RealName,
                     userInfo.JobNumber,
                     userInfo.PhoneNumber,
                     userInfo.CreatedOn,
                     userInfo.UpdatedOn
                );
            }

            return null;
        }

        /// <summary>
        /// Maps every entity into a new list in the DAO's order, so an empty result gives an empty
        /// list.
        /// </summary>
        public List<UserDto> LoadAll()
        {
            var userinfolist = userDao.LoadAll();
            List<UserDto> userdtolist = new List<UserDto>();

            foreach (UserInfo info in userinfolist)
            {
                userdtolist.Add(new UserDto(
                    info.Id,
                    info.LoginName,
                    info.LoginPassword,
                    info.Role,
                    info.Enabled,
                    info.RealName,
                    info.JobNumber,
                    info.PhoneNumber,
                    info.CreatedOn,
                    info.UpdatedOn
                ));
            }

            return userdtolist;
        }

        /// <summary>
        /// True when any user has this login name. This lets callers reject a duplicate before Add,
        /// which does no such check itself.
        /// </summary>
        public bool CheckLoginNameHaveUsed(string loginName)
        {
            var usedflag = false;
            var userinfo = userDao.FindByLoginName(loginName);

            if (userinfo != null)
            {
                usedflag = true;
            }

            return usedflag;
        }

        /// <summary>
        /// Runs the same test on job number. The lookup excludes no Id, so during an update a true
        /// result may be the user's own record.
        /// </summary>
        public bool CheckJobNumberHaveExist(string jobNumber)
        {
            var haveExistFlag = false;
            var userinfo = userDao.FindByJobNumber(jobNumber);

            if (userinfo != null)
            {
                haveExistFlag = true;
            }

            return haveExistFlag;
        }
    }
}
