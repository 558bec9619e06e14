/*
 * Holds a report string and two float scores, with no behaviour.
 */
namespace Student
{
    public struct StudentExamInfo
    {  
        public string Report;

        public float qScore;
        public float sScore;
    }
}
