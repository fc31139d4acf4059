namespace RMS.Server.Dto
{
    using System;

    /// <summary>
    /// 用户登录状态
    /// </summary>
    [Serializable]
    public enum UserLoginStatusDto
    {
        /// <summary>
        /// 未登录系统
        /// </summary>
        UnLogin,

        /// <summary>
        /// 用户名错误
        /// </summary>
        UserNameError,

        /// <summary>
        /// 密码错误
        /// </summary>
        UserPasswordError,

        /// <summary>
        /// 被锁定
        /// </summary>
        UserLocked,

        /// <summary>
        /// 已登录在系统内
        /// </summary>
        UserHaveLogin,

        /// <summary>
        /// 登录成功 
        /// </summary>
        LoginSuccessful
    }
}
