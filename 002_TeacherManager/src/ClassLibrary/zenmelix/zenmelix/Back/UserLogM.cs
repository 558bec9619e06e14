namespace TeacherManager
{
    public static class UserLogM
    {
        public static void LogSync(string InfoString, Systemlog sl)
        {
        }
    }
}
