/*
 * Reuses one SqlConnection for several commands: each call opens it only when it is not already
 * open and attaches the command, and Dispose closes it.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace DataAccessLayer
{
    /// <summary>
    /// 数据库访问对象：一个连接，执行调用者构建的命令
    /// </summary>
    public class SqlData : IDisposable
    {
        private SqlConnection connection;

        public SqlData(string conString)
        {
            connection = new SqlConnection(conString);
        }

        /// <summary>
        /// 执行查询，返回打开的读取器
        /// </summary>
        public SqlDataReader GetSqlDataReader(SqlCommand cmd)
        {
            Open(cmd);
            // The returned reader reads over this object's connection, so it is usable only until
            // Dispose closes it.
            return cmd.ExecuteReader();
        }

        /// <summary>
        /// 执行命令，返回受影响的行数
        /// </summary>
        public int MyExecuteNonQuery(SqlCommand cmd)
        {
            Open(cmd);
            return cmd.ExecuteNonQuery();
        }

        public void Dispose()
        {
            connection.Dispose();
        }

        private void Open(SqlCommand cmd)
        {
            if (connection.State != ConnectionState.Open) connection.Open();
            cmd.Connection = connection;
        }
    }
}
