/*
 * Mutable value type grouping one session's scores, reports, paper and answer; assigning or
 * passing it copies every field.
 */
using System;

namespace Session
{
    public struct HandleSessionInfo
    {
        public Guid SolutionID;
        public Guid SessionID;
        public Decimal Score;
        public Decimal HandleScore;
        public string HandleReport; // 逻辑阅卷详细报告
        public string GridReport;
        public Int64 PaperNumber;
        public string PaperData;
        public string StudentAnswer;
    }
}
