using System;


namespace TeacherManager
{
    public struct UserLoginStruct
    {
        public Guid ID;
        /// <summary> 名称 </summary>
        public string Name;
        /// <summary> 登录名 </summary>
        public string LoginName;
        /// <summary> 登录密码 </summary>
        public string LoginPassword;

        public string Content;

        public Guid Parent;

        /// <summary> 排序 </summary>
        public int Rank;

        /// <summary> 组织ID </summary>
        public Guid GroupID;

        /// <summary> 职位 </summary>
        public string Title;
        /// <summary> 电话 </summary>
        public string Tele;
    }
}
