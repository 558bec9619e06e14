using System;

namespace Student
{
    /// <summary>
    /// 导入错误事件
    /// </summary>
    public class InportErrorEvent:EventArgs
    {
        /// <summary>
        /// 错误信息
        /// </summary>
        public string ErrorInfo;
    }

    /// <summary>
    /// 导入错误事件处理
    /// </summary>
    public delegate void InportErrorEventHadler(object sender, InportErrorEvent e);

    /// <summary>
    /// 导出错误事件处理
    /// </summary>
    public delegate void ExportErrorEventHadler(object sender, InportErrorEvent e);
}
