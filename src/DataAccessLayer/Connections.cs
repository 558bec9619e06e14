/*
 * Keeps one SqlConnection and one SqlCommand on it for the object's whole life: callers set
 * SqlText and CmdParameters, call open, then exec, and close. Parameters stay on the command
 * between statements until the caller removes them.
 */
using System.Data;
using System.Data.SqlClient;

namespace DataAccessLayer
{
    /// <summary>
    /// 数据库连接：一个连接和一条带参数的命令
    /// </summary>
    public class Connections
    {
        private SqlConnection connection;
        private SqlCommand command;

        public Connections(string conString)
        {
            connection = new SqlConnection(conString);
            command = new SqlCommand("", connection);
        }

        /// <summary>
        /// 命令的参数
        /// </summary>
        public SqlParameterCollection CmdParameters
        {
            get { return command.Parameters; }
        }

        /// <summary>
        /// exec 执行的语句
        /// </summary>
        public string SqlText
        {
            get { return command.CommandText; }
            set { command.CommandText = value; }
        }

        public void open()
        {
            connection.Open();
        }

        public void close()
        {
            connection.Close();
        }

        public int exec()
        {
            return command.ExecuteNonQuery();
        }

        /// <summary>
        /// 以当前参数执行查询，返回结果表
        /// </summary>
        public DataTable GetDataTable(string sql)
        {
            // Overwrites SqlText, so a later exec runs this query unless SqlText is set again;
            // Fill opens a closed connection itself and closes it afterwards.
            command.CommandText = sql;
            DataTable dt = new DataTable();
            new SqlDataAdapter(command).Fill(dt);
            return dt;
        }
    }
}
