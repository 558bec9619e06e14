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

    /// <summary>
    /// 导入前事件处理
    /// </summary>
    public delegate void BeforeInportEventHadler(object sender, BeforeInportEvent e);

    /// <summary>
    /// 导出前事件处理（InportStudentCount 为需要导出的学生个数）
    /// </summary>
    public delegate void BeforeExportEventHadler(object sender, BeforeInportEvent e);
}
