using System;


namespace TeacherManager
{
    public struct UserTlog
    {
        public Guid Key;
        public Guid UID;
        public string UName;
        public DateTime DateLine;
        public string Context;
        public string Remark;
    }
}
