using System;

namespace DataAccessLayer
{
    /// <summary>
    /// 当前登录的用户
    /// </summary>
    public static class DataUsers
    {
        /// <summary>
        /// 登录用户ID，由 UserLoginManager.UserLogin 设置
        /// </summary>
        public static Guid UserID;
    }
}
