/*
 * Declares data-only types: public-field structs grouping course and student values, plus three
 * enums numbered from zero in declaration order. Structs copy on assignment, but reference fields
 * such as strings and Photo stay shared between copies.
 */
using System;

namespace Student
{
    public struct CourseStudentInfo
    {    
        public int examsem;
        public Guid teacher;
        public bool isAdmin;
        public int currentGroup;
        public string currentGroupName;
    }

    public struct CustomSumScore
    {
        public bool SumScore;
        public int psScale;
        public int czScale;
        public int jkScale;
    }

    /// <summary>
    /// The default value is ECS_NONE, because it is the zero member.
    /// </summary>
    public enum ExportClassStyle
    {
        ECS_NONE,
        ECS_COLLEGE,
        ECS_FACULTY,
        ECS_CLASS,
        ECS_COURSENO,
        ECS_COURSENAME,
        ECS_CTEACHER
    }

    /// <summary>
    /// With no separate none member, a default value reads as EPCS_COLLEGE, the zero member.
    /// </summary>
    public enum ExportPackageClassStyle
    {
        EPCS_COLLEGE,
        EPCS_FACULTY,
        EPCS_CLASS,
        EPCS_COURSENO,
        EPCS_CTEACHER,
        EPCS_PAPERNUM
    }

    public enum InportExportStudentSameNumberState
    {
        None,
        ToCover
    } 

    public struct StudentCourseInfo
    {  
        public Guid StudentID;     
        public string StudentNumber;
        public string Name;
        public string College;          
        public string Faculty;
        public string Class;
        public string Password;
        /// <summary>
        /// Copying the struct copies only this array reference, so edits to the bytes show in every
        /// copy.
        /// </summary>
        public byte[] Photo;
        public string ClassType;  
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
    }
}
