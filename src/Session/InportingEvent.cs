/*
 * Event argument classes: one carries two integer counters, the other an error string.
 */
using System;

namespace Session
{
    public class InportingEvent : EventArgs
    {
        public int ListCount = 0; //关于导入服务中可能会要用到的计数变量

        public int InportCount = 0; 
    }
 
    public class InportErrorEvent : EventArgs
    {
        /// <summary>
        /// No initializer, so this stays null unless set.
        /// </summary>
        public string ErrorInfo;
    }
}
