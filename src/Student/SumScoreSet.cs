/*
 * Groups a Used flag with three floats, all false or zero by default.
 */
namespace Student
{
    public struct SumScoreSet
    {
        public bool Used;
        public float PSPassScore;
        public float JSPassScore;
        public float SecondScore;
    }
}
