/*
 * Plain mutable record of public fields: two Guids, a sort number, three name strings, two
 * timestamps and two notes.
 */
using System;
namespace TeacherManager
{
    public class Major
    {
        public Guid ID;
        public Guid FacultyID;
        public int SortNum;
        public string MajorName;
        public string ShortName;
        public string NameFor;
        public DateTime CTime;
        public DateTime ETime;
        public string Explain;
        public string Remark;
    }
}
