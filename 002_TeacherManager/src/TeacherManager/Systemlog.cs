using System;


namespace TeacherManager
{
    public struct Systemlog
    {
        public Guid uID;
        public string uName;
        public DateTime cDate;
        public string uIP;
        public string uHost;
        public string uEvent;
        public string uContent;
    }
}
