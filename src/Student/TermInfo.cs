/*
 * Pairs an integer ID with a term name and a boolean status.
 */
namespace Student
{
    public struct TermInfo
    {
        public int ID;
        public string TermName;
        public bool Status;
    }
}
