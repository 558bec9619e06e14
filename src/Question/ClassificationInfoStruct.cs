/*
 * Value type describing one classification node: its ID, name, parent ID, QuestionGroupType bank,
 * owner and privacy flag, copied whole on every assignment.
 */
using System;

namespace Question
{
    public struct ClassificationInfoStruct
    {
        public Guid classID;
        public string name;
        public Guid parentID;
        public QuestionGroupType qGroup;
        public int qcGroup;
        public DateTime cTime;
        public bool isPrivate;
        public Guid nodeowner;
        public string creater;
        public int type;
    }
}
