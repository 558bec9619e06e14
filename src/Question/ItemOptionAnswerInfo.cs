/*
 * Serializable value type for one option: its number, plain and RTF text, correctness flag, and
 * two further Guid links.
 */
using System;


namespace Question
{
    [Serializable]
    public struct ItemOptionAnswerInfo
    {
        public Guid IOA_GUID;
        public int IOA_OPTION_NUM;
        public string IOA_OPTION_TEXT;
        public string IOA_OPTION_RTF;
        public bool IOA_ISRIGHT;
        public Guid IOA_iID;
        public Guid IOA_qID;
    }
}
