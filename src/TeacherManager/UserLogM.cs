using DataAccessLayer;

namespace TeacherManager
{
    public static class UserLogM
    {
        /// <summary>
        /// This changes the caller's sl: any uEvent it already held is replaced.
        /// </summary>
        public static void LogSync(string InfoString, Systemlog sl)
        {
            // store the entry in the system log, the info string as its event
            sl.uEvent = InfoString;
            DbHelper.Insert(sl);
        }
    }
}
