/*
 * Serializable value type holding one answer's ID, plain and RTF content, a media flag and a
 * correctness flag.
 */
using System;

namespace Question
{
    [Serializable]
    public struct ChangeQuestionAnswerInfo
    {
        public Guid AIS_GUID;
        public string AIS_CONTENT_TEXT;
        public string AIS_CONTENT_RTF;
        public bool AIS_HASMEDIA;
        public bool AIS_ISRIGHT;
    }
}
