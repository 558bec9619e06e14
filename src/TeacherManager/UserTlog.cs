/*
 * Plain log record made of public fields.
 */
using System;


namespace TeacherManager
{
    public class UserTlog
    {
        public Guid ID;
        public Guid UID;
        public string UName;
        public DateTime DateLine;
        public string Context;
        public string Remark;
        /// <summary>
        /// Embeds a whole UserLoginStruct alongside the separate UID and UName fields.
        /// </summary>
        public UserLoginStruct Userlogin;
    }
}
