using System;
using System.Collections.Generic;

namespace StudentCommand
{
    /// <summary>
    /// Thin wrapper that builds a fresh StudentCmdManager from the stored connection string on
    /// every call, so no manager state carries between calls.
    /// </summary>
    public class StuCmdManager
    {
        #region Fields and constructor
        private string infoDBConString;
        public StuCmdManager(string infoDBConString)
        { this.infoDBConString = infoDBConString; }
        #endregion
        #region Methods

        /// <summary>
        ///  Add the student's commands.
        /// </summary>
        /// <param name="sclist"></param>
        public void AddStudentCommand(List<StudentCmd> sclist)
        {
            // A null list throws and an empty list creates nothing. If Create throws, the loop
            // stops, and the commands before it have already been passed to Create.
            foreach (StudentCmd sc in sclist)
            {
                StudentCmdManager stuCmd = new StudentCmdManager(infoDBConString);
                stuCmd.Create(sc);
            }
        }

        /// <summary>
        ///  Get the whole data of the student according to studentNumber.
        /// </summary>
        /// <param name="studentNumber"></param>
        public void SelectStudentCommand(ref List<StudentCmd> sclist, string studentNumber, Guid solutionID)
        {
            StudentCmdManager stuCmd = new StudentCmdManager(infoDBConString);
            // The caller's list is replaced by the result, not appended to, so anything it held is
            // discarded.
            sclist = stuCmd.Retrieve(studentNumber,solutionID);
        }
        
        /// <summary>
        ///  Delete the student's command.
        /// </summary>
        /// <param name="studentNumber"></param>
        public void DeleteStudentCommand(string studentNumber, Guid solutionID)
        {
            StudentCmdManager stuCmd = new StudentCmdManager(infoDBConString);
            stuCmd.Delete(studentNumber,solutionID);
        }

        /// <summary>
        ///  Mark the student's command for the question as finished.
        /// </summary>
        /// <param name="studentNumber"></param>
        public void UpdateStuCommandFinished(string studentNumber, Guid solutionID, Guid questionID)
        {
            StudentCmdManager stuCmd = new StudentCmdManager(infoDBConString);
            stuCmd.Update(studentNumber,solutionID,questionID);
        }
        #endregion
    }
}
