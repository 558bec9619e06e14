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
}
