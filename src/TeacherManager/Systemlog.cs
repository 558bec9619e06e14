/*
 * Plain log-entry record of public fields; unlike the other records here, its ID is a string.
 */
using System;


namespace TeacherManager
{
    public class Systemlog
    {
        public string ID;
        public Guid uID;
        public string Username;
        public DateTime Date;
        public string uIP;
        public string uHost;
        public string uEvent;
        public string Infor;
    }
}
