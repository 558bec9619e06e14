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
}
