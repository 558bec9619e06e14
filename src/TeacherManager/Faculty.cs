using System;


namespace TeacherManager
{
    /// <summary>
    /// A row read and written through DbHelper by field name. ID is the key that FacultyGet and
    /// UpdateFaculty look up.
    /// </summary>
    public class Faculty
    {
        public Guid ID;
        public string FacultyName;
        public string ShortName;
        public string NameFor;
        public int SortNum;
        public DateTime CTime;
        public DateTime ETime;
        public string Tele;
        public string Location;
        public string Explain;
        public string Remark;
    }
    /// <summary> 登录类型 </summary>
    public enum LoginType : int
    {
        /// <summary> 管理员 </summary>
        ADMIN = 1,
        /// <summary> 院系人员 </summary>
        FACULTY = 2,
        /// <summary> 组织模式 </summary>
        GROUP = 3,
        /// <summary> 兼职人员 </summary>
        PARTTIME = 4
    }
}
