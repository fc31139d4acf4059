/*
 * Holds one record of a user action: the user's numeric id, the action, its content and a flag for
 * whether it succeeded.
 */
namespace RMS.Server.Dto
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Only properties marked DataMember are serialized. There is no explicit constructor, so the
    /// implicit parameterless one remains available.
    /// </summary>
    [Serializable]
    [DataContract]
    public class UserLogDto
    {
        #region 属性

        /// <summary>
        /// 用户标识
        /// </summary>
        [DataMember]
        public virtual long UserId { get; set; }

        /// <summary>
        /// 操作行为
        /// </summary>
        [DataMember]
        public virtual string Action { get; set; }

        /// <summary>
        /// 内容
        /// </summary>
        [DataMember]
        public virtual string Content { get; set; }

        /// <summary>
        /// 操作结果。0：失败，1：成功。
        /// </summary>
        [DataMember]
        public virtual bool Result { get; set; }
        #endregion
    }
}
