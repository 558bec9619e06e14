using System;


namespace TeacherManager
{
    /// <summary>
    /// Group holds a LoginType number, and ManagerRole is an index into UserRolesM.ManagerRoles_.
    /// </summary>
    public class UserLoginStruct
    {
        public Guid ID;
        /// <summary> 名称 </summary>
        public string Name;
        /// <summary> 登录名 </summary>
        public string LoginName;
        /// <summary> 登录密码 </summary>
        public string Password;

        public string Content;

        /// <summary>
        /// This is the ID of the user that added this one; AddUser sets it.
        /// </summary>
        public Guid Parent;

        /// <summary> 排序 </summary>
        public int Rank;

        /// <summary> 组织ID </summary>
        public Guid GroupID;

        /// <summary> 职位 </summary>
        public string Title;
        /// <summary> 电话 </summary>
        public string Tele;

        /// <summary> 最后登录时间 </summary>
        public DateTime LoginDate;
        /// <summary> 登录次数 </summary>
        public int LoginCount;
        /// <summary> 屏幕编号 </summary>
        public int ScrenNumber;
        /// <summary> 组别（LoginType） </summary>
        public int Group;
        /// <summary> 管理角色（UserRolesM.ManagerRoles_ 的序号） </summary>
        public int ManagerRole;
        /// <summary> 级别 </summary>
        public int Grade;
    }
}
