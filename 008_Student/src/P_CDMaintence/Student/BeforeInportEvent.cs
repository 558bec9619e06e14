using System;

namespace Student
{
    /// <summary>
    /// 导入前事件数据
    /// </summary>
    public class BeforeInportEvent:EventArgs
    {
        /// <summary>
        /// 记录需要导入的学生个数
        /// </summary>
        public int InportStudentCount;
    }
}
