/*
 * A serializable struct of public fields with no methods; assignment copies it, and unset fields
 * default to zero, null or Guid.Empty.
 */
using System;
using DataAccessLayer;

namespace StudentCommand
{
    [Serializable] public struct StudentCmd
    {
        public int SC_Num;
        public string SC_StudentNumber;
        public Guid SC_SolutionID;
        public Guid SC_QuestionID;
        public string SC_Destination;
        public string SC_CommandName;
        public string SC_CommandArgument;
        public int SC_Finished;
    }
}
