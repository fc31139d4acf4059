namespace RMS.Server.Dto
{
    using System;
    using System.Runtime.Serialization;
    using RMS.Common.Definition;

    /// <summary>
    /// 用户
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserDto
    {
        #region 属性

        /// <summary>
        /// Id has no doc comment and is also absent from the constructor's param list, though it is
        /// the first argument and is copied like the rest.
        /// </summary>
        [DataMember]
        public virtual Int64 Id { get; set; }

        /// <summary>
        /// 登录名称
        /// </summary>
        [DataMember]
        public virtual String LoginName { get; set; }

        /// <summary>
        /// 登录密码
        /// </summary>
        [DataMember]
        public virtual String LoginPassword { get; set; }

        /// <summary>
        /// 角色。0：管理员，1：普通用户。 
        /// </summary>
        [DataMember]
        public virtual UserRole Role { get; set; }

        /// <summary>
        /// 启用
        /// </summary>
        [DataMember]
        public virtual Boolean Enabled { get; set; }

        /// <summary>
        /// 名称
        /// </summary>
        [DataMember]
        public virtual String RealName { get; set; }

        /// <summary>
        /// 工号
        /// </summary>
        [DataMember]
        public virtual String JobNumber { get; set; }

        /// <summary>
        /// 手机号码
        /// </summary>
        [DataMember]
        public virtual String PhoneNumber { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [DataMember]
        public virtual DateTime CreatedOn { get; set; }

        /// <summary>
        /// 更新时间
        /// </summary>
        [DataMember]
        public virtual DateTime? UpdatedOn { get; set; }
        #endregion

        #region 构造

        /// <param name="loginName">登录名称</param>
        /// <param name="loginPassword">登录密码</param>
        /// <param name="role">角色。0：管理员，1：普通用户。 </param>
        /// <param name="enabled">启用</param>
        /// <param name="realName">名称</param>
        /// <param name="jobNumber">工号</param>
        /// <param name="phoneNumber">手机号码</param>
        /// <param name="createdOn">创建时间</param>
        /// <param name="updatedOn">更新时间</param>
        public UserDto(Int64 id, String loginName, String loginPassword, UserRole role, Boolean enabled, String realName, String jobNumber, String phoneNumber, DateTime createdOn, DateTime? updatedOn)
        {
            // There is no parameterless constructor, so callers must pass every field; the data
            // contract serializer does not need one, since it creates instances without running a
            // constructor.
            this.Id = id;
            this.LoginName = loginName;
            this.LoginPassword = loginPassword;
            this.Role = role;
            this.Enabled = enabled;
            this.RealName = realName;
            this.JobNumber = jobNumber;
            this.PhoneNumber = phoneNumber;
            this.CreatedOn = createdOn;
            // UpdatedOn stays nullable so a user who has never been updated can carry null rather
            // than a placeholder time, while CreatedOn is always required.
            this.UpdatedOn = updatedOn;
        }

        #endregion
    }
}
