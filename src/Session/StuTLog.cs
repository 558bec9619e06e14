/*
 * Value type pairing a session's log text with raw log file bytes.
 */
using System;

namespace Session
{
    public struct StuTLog
    {
        public Guid SessionID;
        public string StudentNumber;
        public Guid ExamSolution;
        public string LogContent;
        public byte[] LogFile;
    }
}
