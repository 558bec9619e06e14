using System;

namespace Student
{
    /// <summary>
    /// 导入中事件数据
    /// </summary>
    public class InportingEvent : EventArgs
    {
        /// <summary>
        /// 将要导入的个数
        /// </summary>
        public int ListCount;

        /// <summary>
        /// 已导入个数
        /// </summary>
        public int InportCount;
    }

    /// <summary>
    /// 导入中事件处理
    /// </summary>
    public delegate void InportingEventHadler(object sender, InportingEvent e);

    /// <summary>
    /// 导出中事件处理（InportCount 为已导出个数）
    /// </summary>
    public delegate void ExportingEventHandler(object sender, InportingEvent e);

    /// <summary>
    /// 导出完成事件处理
    /// </summary>
    public delegate void ExportOverEventHandler(object sender, EventArgs e);
}
