/*
 * Carries one student's record as a mutable struct. Until set, fields hold Guid.Empty, null, zero
 * or DateTime.MinValue.
 */
using System;

namespace Student
{
    public struct StudentInfo
    {
        public Guid StudentID;
        public string StudentNumber;
        public string Name;
        public string College;
        /// <summary>
        /// 院系
        /// </summary>
        public string Faculty;
        public string Class;
        public string Password;
        /// <summary>
        /// Copies of the struct share this array by reference.
        /// </summary>
        public byte[] Photo;

        public string GradeNo;
        public string Acayear;
        public string Examsem;
        public string Roomno;
        public string Courseno;
        public string Coursename;
        public string Cteacher;
        public string Campus;
        public string Accfor;
        public string ClassType;

        /// <summary>
        /// C# is case-sensitive, so these lower-case fields are separate from similarly named ones
        /// above, such as Cteacher and cteacher, and each must be set on its own.
        /// </summary>
        public string techclass;
        public string cteacher;
        public string tasknum;
        public string coursenum;
        public string coursename;
        public string gradeno;
        public string semester;
        public string campus;
        public string roomno;
        public int CourseNo;
        public int ExamTerm;
        /// <summary>
        /// 最后一次答题的时间
        /// </summary>
        public DateTime LastSolutionTime;
        /// <summary>
        /// 答题次数
        /// </summary>
        public int SolutionCount;
    }
}
