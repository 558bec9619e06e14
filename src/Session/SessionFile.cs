/*
 * Value type linking a file's number, remark and last edit time to its session, student, solution
 * and question.
 */
using System;

namespace Session
{
    public struct SessionFile
    {
        public Guid sessionID;
        public string studentNumber;
        public Guid solutionID;
        public Guid questionID;
        public string questionType;
        public string fileNumber;
        public DateTime lastEditTime;
        public string fileRemark;
    }
}
