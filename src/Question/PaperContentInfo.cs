/*
 * Value type for one paper record: its IDs, number, two content strings, QuestionGroupType bank,
 * creation and edit times, creator and shield flag.
 */
using System;


namespace Question
{
    public struct PaperContentInfo
    {
        public Guid PaperID;
        public int PaperNumber;
        public Guid ClassID;
        public string ContentText;
        public string Content;
        public QuestionGroupType Group;
        public string pType;
        public short CustomGroup;
        public DateTime CreateTime;
        public DateTime EditTime;
        public string Creater;
        public bool Shield;
    }
}
