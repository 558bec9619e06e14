/*
 * Exercises UserLoginManager's login, user tree, log and settings operations against the database,
 * checking results through the manager and directly through DbHelper queries. Helpers add a
 * faculty teacher and log it in, and count log rows by a column value. A login fills the passed
 * UserLoginStruct by ref and sets DataUsers.UserID. Log rows hold the user ID as text in their
 * Username column, which ties the login and log checks together. The settings test changes the
 * shared Preferences.system_global_XML and restores it in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using DataAccessLayer;
using TeacherManager;
using Xunit;

namespace Enterprise.Tests
{
    public class UserLoginTests
    {
        private readonly UserLoginManager manager = new UserLoginManager(Database.ConString);

        /// <summary>
        /// Returns only whether UserLogin accepted the pair; the filled struct is discarded.
        /// </summary>
        private bool Login(string name, string password)
        {
            var uls = new UserLoginStruct { LoginName = name, Password = password };
            return manager.UserLogin(ref uls);
        }

        /// <summary>
        /// Adds a faculty teacher whose login name equals its name, then ServerLogin fills the
        /// returned struct with the stored ID.
        /// </summary>
        private UserLoginStruct AddTeacher(string name, string password)
        {
            manager.AddTeacherUser(new UserLoginStruct { Name = name, LoginName = name, Password = password, Group = (int)LoginType.FACULTY });
            var uls = new UserLoginStruct { LoginName = name, Password = password };
            Assert.True(manager.ServerLogin(ref uls));
            return uls;
        }

        /// <summary>
        /// Counts log rows whose given column equals the value, using a manager of its own so that
        /// it can be static.
        /// </summary>
        private static int LogCount(string colName, string colValue)
        {
            var dt = new DataTable();
            new UserLoginManager(Database.ConString).GetLogList(ref dt, colName, colValue);
            return dt.Rows.Count;
        }

        [Fact]
        public void AdminAndStoredUsersLogInAndEachLoginIsLogged()
        {
            // The built-in admin credentials are expected to log in and return AdminID.
            var admin = new UserLoginStruct { LoginName = UserLoginManager.AdminLoginName, Password = UserLoginManager.AdminPassword };
            Assert.True(manager.UserLogin(ref admin));
            Assert.Equal(UserLoginManager.AdminID, admin.ID);

            string name = Database.Unique("teacher");
            UserLoginStruct teacher = AddTeacher(name, "secret");
            // Adding the same name again must not create a second user row.
            AddTeacher(name, "secret");
            Assert.Single(DbHelper.Where<UserLoginStruct>(x => x.ID == teacher.ID || x.Name == name));

            var uls = new UserLoginStruct { LoginName = name, Password = "secret" };
            Assert.True(manager.UserLogin(ref uls));
            Assert.Equal(teacher.ID, uls.ID);
            // A successful login also records the user's ID in DataUsers.UserID.
            Assert.Equal(teacher.ID, DataUsers.UserID);
            Assert.False(Login(name, "wrong"));
            // After two ServerLogin calls, one good UserLogin and one failed UserLogin, exactly
            // one log row holds this user's ID, with the event User Login.
            Assert.Equal(1, LogCount("Username", teacher.ID.ToString()));
            Assert.Equal(0, LogCount("Username", "Wang"));
            Assert.Equal("User Login", Database.Scalar("select uEvent from Systemlog where Username=@p0", teacher.ID.ToString()));
        }

        [Fact]
        public void ANewPasswordReplacesTheOld()
        {
            string name = Database.Unique("teacher");
            UserLoginStruct teacher = AddTeacher(name, "old");
            string password = "new";
            // The ref argument comes back as the stored form rather than the plain text.
            // Afterwards only the new password logs in.
            manager.EditPassword(teacher.ID, ref password);
            Assert.NotEqual("new", password);
            Assert.True(Login(name, "new"));
            Assert.False(Login(name, "old"));
        }

        [Fact]
        public void UsersAreAddedUpdatedMovedAndDeletedWithTheirChildren()
        {
            UserLoginStruct parent = AddTeacher(Database.Unique("dean"), "pw");
            // Both users are added under the parent. The part-time user's Assistant title is
            // expected to read back as null.
            manager.AddUser(new UserLoginStruct { Name = "Wang", Group = (int)LoginType.FACULTY, Title = "Lecturer" }, parent.ID);
            manager.AddUser(new UserLoginStruct { Name = "Zhao", Group = (int)LoginType.PARTTIME, Title = "Assistant" }, parent.ID);
            var children = new List<UserLoginStruct>();
            manager.GetAllUser(ref children, parent.ID);
            Assert.Equal(new[] { "Wang", "Zhao" }, children.Select(c => c.Name).OrderBy(n => n));
            Assert.Equal("Lecturer", children.Single(c => c.Name == "Wang").Title);
            Assert.Null(children.Single(c => c.Name == "Zhao").Title);

            UserLoginStruct wang = children.Single(c => c.Name == "Wang");
            wang.Title = "Professor";
            manager.UpdateUser(wang);
            // Sun has a fresh ID that was never added; MoveUser is expected to store it under
            // Wang.
            var moved = new UserLoginStruct { ID = Guid.NewGuid(), Name = "Sun", Parent = wang.ID };
            manager.MoveUser(moved);
            UserLoginStruct zhao = children.Single(c => c.Name == "Zhao");
            zhao.Parent = wang.ID;
            manager.MoveUser(zhao);
            manager.GetAllUser(ref children, parent.ID);
            // After Zhao moves, Wang is the parent's only child and carries the updated title.
            Assert.Equal("Professor", children.Single().Title);
            manager.GetAllUser(ref children, wang.ID);
            Assert.Equal(new[] { "Sun", "Zhao" }, children.Select(c => c.Name).OrderBy(n => n));

            // Deleting the parent is expected to remove its children and grandchildren as well, so
            // Sun, two levels down, is gone too.
            manager.UserDelete(parent.ID);
            manager.GetAllUser(ref children, parent.ID);
            Assert.Empty(children);
            Assert.Empty(DbHelper.Where<UserLoginStruct>(x => x.ID == moved.ID || x.ID == parent.ID));
            Assert.False(Login(parent.Name, "pw"));
        }

        [Fact]
        public void LogEntriesAreStoredAndFoundByAColumn()
        {
            string user = Guid.NewGuid().ToString();
            // Writes a Systemlog row under the event Backup. The username is a GUID string so that
            // it can also serve as the user ID in the next entry.
            UserLoginManager.LogRecords("Backup", new Systemlog { Username = user, Date = DateTime.Now, Infor = "Backup done" });
            var utl = new UserTlog { UName = "Wang", Userlogin = new UserLoginStruct { ID = new Guid(user) } };
            // Stores the UserTlog and adds a Systemlog entry under the user's ID whose Infor
            // contains the new entry's ID.
            UserLoginManager.UserTLogRecords("Edit User", utl);

            var dt = new DataTable();
            manager.GetLogList(ref dt, "Username", user);
            Assert.Equal(new[] { "Backup", "Edit User" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["uEvent"]).OrderBy(e => e));
            Assert.Contains(utl.ID.ToString(), dt.Rows.Cast<DataRow>().Select(r => (string)r["Infor"]).Single(i => i != "Backup done"));
            Assert.Single(DbHelper.Where<UserTlog>(x => x.ID == utl.ID));
        }

        [Fact]
        public void TheBuiltInAdminIsStoredOnce()
        {
            // Called twice: only one admin row is expected to exist, and it has AdminID.
            manager.CheckAdminUser();
            manager.CheckAdminUser();
            Assert.Equal(UserLoginManager.AdminID, Assert.Single(DbHelper.Where<UserLoginStruct>(x => x.Name == UserLoginManager.AdminLoginName)).ID);
            Assert.True(Login(UserLoginManager.AdminLoginName, UserLoginManager.AdminPassword));
        }

        [Fact]
        public void UsersOfTheNextManagerRoleThatHasAnyAreFound()
        {
            // Two role-2 users are inserted directly, so the test deletes them itself at the end.
            var first = new UserLoginStruct { ID = Guid.NewGuid(), Name = "Dean A", ManagerRole = 2, Grade = 22 };
            var second = new UserLoginStruct { ID = Guid.NewGuid(), Name = "Dean B", ManagerRole = 2, Grade = 22 };
            DbHelper.Insert(first);
            DbHelper.Insert(second);
            var found = new List<UserLoginStruct>();
            // Starting from role 0, the call is expected to find the role-2 users but leave out
            // the ID passed as text, here first, so only second is returned.
            manager.GetUserByMR(ref found, 0, Guid.Empty, first.ID.ToString());
            Assert.Equal(second.ID, found.Single().ID);
            DbHelper.Delete(first);
            DbHelper.Delete(second);
        }
    }

    public class SettingsTests
    {
        [Fact]
        public void EditSettingChangesAStoredSettingAndKeepsIt()
        {
            var manager = new UserLoginManager(Database.ConString);
            // Saves the current value so that the finally block can put it back.
            string before = Preferences.system_global_XML["System"]["Exam"]["ExamTime"];
            try
            {
                // Known keys are updated; a key absent from the settings is not added anywhere.
                manager.EditSetting(new Dictionary<string, string> { { "ExamTime", "90" }, { "NoSuchKey", "1" } });
                Assert.Equal("90", Preferences.system_global_XML["System"]["Exam"]["ExamTime"]);
                // Clearing the property makes the next read load the settings again, which shows
                // the new value was stored and not only held in memory.
                Preferences.system_global_XML = null;
                Assert.Equal("90", Preferences.system_global_XML["System"]["Exam"]["ExamTime"]);
                Assert.DoesNotContain(Preferences.system_global_XML.Values.SelectMany(s => s.Values), g => g.ContainsKey("NoSuchKey"));
            }
            finally
            {
                manager.EditSetting(new Dictionary<string, string> { { "ExamTime", before } });
            }
        }
    }
}
