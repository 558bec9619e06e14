/*
 * Value type pairing a custom subject's name and order with a course name and its order.
 */
using System;


namespace Question
{
    public struct CustomSubjectInfo
    {
        public Guid CSI_ID;
        public short CSIndex;
        public string CSSubjectName;
        public string CSI_Show;
        public int CSSubjectOrder;
        public string CSCourseName;
        public int CSCouresOrder;
    }
}
