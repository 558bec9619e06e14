/*
 * Keeps the StudentCmd rows of one student and one solution. Command builds each statement with
 * @SN and @SID bound, and callers add any other parameters. Each statement runs on a new SqlData
 * that is disposed right after, so no connection outlives a call.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using DataAccessLayer;

namespace StudentCommand
{
    /// <summary>
    ///  The student commands in the StudentCmd table.
    /// </summary>
    public class StudentCmdManager
    {
        private string conString;

        public StudentCmdManager(string conString)
        { this.conString = conString; }

        /// <summary>
        ///  Store a command.
        /// </summary>
        public void Create(StudentCmd sc)
        {
            // SC_Num is not inserted; Retrieve reads it back and orders by it.
            SqlCommand cmd = Command("insert into StudentCmd (SC_StudentNumber,SC_SolutionID,SC_QuestionID,SC_Destination,SC_CommandName,SC_CommandArgument,SC_Finished) values (@SN,@SID,@QID,@Dest,@Name,@Arg,@Finished)", sc.SC_StudentNumber, sc.SC_SolutionID);
            cmd.Parameters.AddWithValue("@QID", sc.SC_QuestionID);
            // Null strings become DBNull.Value because a parameter whose value is null counts as
            // not supplied, and the command fails.
            cmd.Parameters.AddWithValue("@Dest", (object)sc.SC_Destination ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Name", (object)sc.SC_CommandName ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Arg", (object)sc.SC_CommandArgument ?? DBNull.Value);
            cmd.Parameters.AddWithValue("@Finished", sc.SC_Finished);
            Execute(cmd);
        }

        /// <summary>
        ///  The commands of a student for a solution.
        /// </summary>
        public List<StudentCmd> Retrieve(string studentNumber, Guid solutionID)
        {
            List<StudentCmd> sclist = new List<StudentCmd>();
            using (SqlData sqlData = new SqlData(conString))
            {
                // Rows come in SC_Num order, and the reader is closed before the using block
                // disposes the connection it reads from.
                SqlDataReader reader = sqlData.GetSqlDataReader(Command("select * from StudentCmd where SC_StudentNumber=@SN and SC_SolutionID=@SID order by SC_Num", studentNumber, solutionID));
                while (reader.Read())
                {
                    // Convert.ToString turns a NULL text column into an empty string, so a command
                    // stored with a null destination, name or argument reads back with an empty
                    // one.
                    sclist.Add(new StudentCmd
                    {
                        SC_Num = Convert.ToInt32(reader["SC_Num"]),
                        SC_StudentNumber = Convert.ToString(reader["SC_StudentNumber"]),
                        SC_SolutionID = (Guid)reader["SC_SolutionID"],
                        SC_QuestionID = (Guid)reader["SC_QuestionID"],
                        SC_Destination = Convert.ToString(reader["SC_Destination"]),
                        SC_CommandName = Convert.ToString(reader["SC_CommandName"]),
                        SC_CommandArgument = Convert.ToString(reader["SC_CommandArgument"]),
                        SC_Finished = Convert.ToInt32(reader["SC_Finished"])
                    });
                }
                reader.Close();
            }
            return sclist;
        }

        /// <summary>
        ///  Delete the commands of a student for a solution.
        /// </summary>
        public void Delete(string studentNumber, Guid solutionID)
        {
            // Removes every row for the pair, whatever its question or finished state.
            Execute(Command("delete from StudentCmd where SC_StudentNumber=@SN and SC_SolutionID=@SID", studentNumber, solutionID));
        }

        /// <summary>
        ///  Mark the command of a student for a question as finished.
        /// </summary>
        public void Update(string studentNumber, Guid solutionID, Guid questionID)
        {
            // Every row for the student, solution and question gets SC_Finished 1; if none
            // matches, nothing changes and no error is raised.
            SqlCommand cmd = Command("update StudentCmd set SC_Finished=1 where SC_StudentNumber=@SN and SC_SolutionID=@SID and SC_QuestionID=@QID", studentNumber, solutionID);
            cmd.Parameters.AddWithValue("@QID", questionID);
            Execute(cmd);
        }

        private static SqlCommand Command(string sql, string studentNumber, Guid solutionID)
        {
            // The command has no connection here; SqlData attaches its own when it runs it.
            SqlCommand cmd = new SqlCommand(sql);
            cmd.Parameters.AddWithValue("@SN", studentNumber);
            cmd.Parameters.AddWithValue("@SID", solutionID);
            return cmd;
        }

        private void Execute(SqlCommand cmd)
        {
            using (SqlData sqlData = new SqlData(conString))
                sqlData.MyExecuteNonQuery(cmd);
        }
    }
}
