/*
 * Value type holding one exam session's record: student, client machine, timing, state, scores,
 * answers and manual grading data.
 */
using System;

namespace Session
{
    /// <summary>
    /// 考试会话信息
    /// </summary>
    public struct SessionInfo
    {
        public Guid ID;
        public string StudentNumber;
        public Guid ExamSolution;
        public Int64 PaperNum;
        public DateTime StartTime;
        public DateTime EndTime;
        public Int64 LeftTime;
        public Int16 State;
        public Decimal Score;
        public Decimal HandleScore;// Score浮动后的分值
        public string ClientIP;
        public string Mac;
        public string ClientName;
        public Int64 ExamTime;
        public string StudentAnswer;
        /// <summary>
        /// The array is a reference, so copying the struct leaves both copies sharing the same
        /// bytes; it defaults to null.
        /// </summary>
        public Byte[] StudentContent;
        public string GridReport;
        public Guid TeacherID;
        public Int16 HandleState;// 手工阅卷状态
        public string Sequence;
        public string Remark;
        public string ClientVersion;
        public string Addition;
    }
}
