/*
 * Public-field record tying a student number to four Guids, an integer grade state and a result
 * string.
 */
using System;


namespace TeacherManager
{
    public class TeacherGrade
    {
        public Guid ID;
        public Guid SessionID;
        public string StudentNumber;
        public Guid SolutionID;
        public Guid GradeID;
        public int GradeState;
        public string GradeResult;
        public Guid UserloginID;
    }
}
