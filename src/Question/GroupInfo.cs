/*
 * Value type pairing a course number with its course name.
 */
namespace Question
{
    public struct GroupInfo
    {
        public int courseNum;
        public string courseName;
    }
}
