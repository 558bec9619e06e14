/*
 * Manages user accounts: seeding the built-in administrator, login checks, adding, editing, moving
 * and deleting users, spreading teacher grades over users, reading the system log and editing
 * global settings. Login names are stored through the sha1 helper and passwords through the md5
 * helper. Because of this, every lookup by credentials transforms the input the same way before
 * comparing. Logins, moves and deletions are recorded by passing a Systemlog entry to
 * UserLogM.LogSync. The constructor sets the static DbHelper connection string that every other
 * method relies on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

using DataAccessLayer;
using Encryption;

namespace TeacherManager
{
    public class UserLoginManager
    {
        private string tableUser = "userlogin";
        private string tableLog = "systemlog";

        public UserLoginManager(string infoDBConString)
        {
            DbHelper.ConString = infoDBConString;
        }

        // gen admin login
        private void newAdminLogin(ref UserLoginStruct o)
        {
            // Fills the in-memory record for the built-in administrator with the fixed AdminID,
            // the current time and zeroed counters, group and parent. It does not touch the
            // database.
            o.ID = AdminID;
            o.LoginDate = DateTime.Now;
            o.LoginCount = 0;
            o.ScrenNumber = 0;
            o.Group = 0;
            o.Parent = Guid.Empty;
        }

        // add user
        private void addUser(string o)
        {
            
        }

        // md5
        private string md5(string o)
        {
            return MD5.Encrypt(o, false);
        }

        // sha 1
        private string sha1(string o)
        {
            return SHA1.Encrypt(o);
        }

        // id of admin
        public static Guid AdminID
        {
            get
            {
                return Guid.Empty;
            }
        }

        // id of parttime
        public static Guid PartTimeID
        {
            get
            {
                return new Guid("ed55f54a-1997-433a-8e27-81343d579cd5");
            }
        }

        // admin login name
        public static string AdminLoginName
        {
            get
            {
                return "sysop";
            }
        }

        // admin password
        public static string AdminPassword
        {
            get
            {
                return "<ADMIN_PASSWORD>";
            }
        }

        // check admin user
        public void CheckAdminUser()
        {
            // store the built-in admin once
            string loginName = sha1(AdminLoginName);
            // The admin is found by its hashed login name, so repeated calls insert it at most
            // once per database.
            if (DbHelper.Where<UserLoginStruct>(x => x.LoginName == loginName).Count > 0) return;
            // Name keeps the plain login name, while LoginName and Password hold the hashed forms
            // that UserLogin searches for.
            UserLoginStruct admin = new UserLoginStruct() { Name = AdminLoginName, LoginName = loginName, Password = md5(AdminPassword) };
            newAdminLogin(ref admin);
            DbHelper.Insert(admin, false);
        }

        // get all user
        public void GetAllUser(ref List<UserLoginStruct> uls, Guid parent)
        {
            uls = DbHelper.Where<UserLoginStruct>(x => x.Parent == parent).ToList();
        }

        // add user
        public void AddUser(UserLoginStruct uls, Guid parent)
        {
            UserLoginStruct usls = null;
            int rl = UserRolesM.UserRole(parent);
            UserGroup ugp = UserRolesM.GroupGen(uls.Group);
            // Groups at or above the GROUP level are built with UserRolesM.UserReset, and lower
            // ones with UserRolesM.UserClone.
            if (ugp.UserLevel >= (int)LoginType.GROUP)
            {
                usls = UserRolesM.UserReset(uls);
            }
            else
            {
                usls = UserRolesM.UserClone(uls);
            }
            // Whatever the copy carried, the new record starts with empty credentials, no login
            // history and the given parent.
            usls.ID = Guid.Empty;
            usls.LoginCount = 0;
            usls.LoginDate = DateTime.MinValue;
            usls.LoginName = "";
            usls.Password = "";
            usls.ScrenNumber = 0;
            usls.Parent = parent;
            DbHelper.Insert(usls);
        }

        // user t log records
        public static void UserTLogRecords(string InfoString, UserTlog utl)
        {
            // The teacher log row is inserted first. A system log entry follows, whose Username is
            // the user's ID and whose Infor is a fixed prefix plus the teacher log's ID, so the
            // two entries can be tied together.
            DbHelper.Insert(utl);

            Systemlog slog_ = new Systemlog() { Username = utl.Userlogin.ID.ToString(), Date = DateTime.Now, ID = Guid.NewGuid().ToString(), Infor = "用户信息修改编号：" + utl.ID };
            
            UserLogM.LogSync(InfoString, slog_);
        }

        // log records
        public static void LogRecords(string InfoString, Systemlog sl)
        {
            UserLogM.LogSync(InfoString, sl);
        }

        // edit password
        public void EditPassword(Guid uID, ref string password)
        {
            UserLoginStruct uls_ = DbHelper.Where<UserLoginStruct>(x => x.ID == uID).FirstOrDefault(); 
            if (uls_ == null) return;

            // The database keeps the md5 form, while the caller's string is replaced with its
            // BlowFish form. For an unknown user nothing is saved and password stays as passed in.
            uls_.Password = md5(password);
            password = BlowFish.Encrypt(password);

            uls_ = DbHelper.Update(uls_);
        }

        // check the do
        private void checkTheDo(string LoginState, string theLogInState)
        {
            
        }

        // user login
        public bool UserLogin(ref UserLoginStruct uls)
        {
            // The built-in admin is checked against the plain constants with no database lookup,
            // so it can sign in even if CheckAdminUser never ran.
            if (uls.LoginName == AdminLoginName && uls.Password == AdminPassword)
                newAdminLogin(ref uls);
            else
            {
                // uls is a ref argument, so the caller's LoginName and Password are overwritten
                // with their hashed forms even when the login fails and false is returned.
                uls.LoginName = sha1(uls.LoginName);
                uls.Password = md5(uls.Password);
                UserLoginStruct u = uls;
                // The local copy u is needed because a lambda cannot capture a ref parameter.
                UserLoginStruct uls_ = DbHelper.Where<UserLoginStruct>(x => x.LoginName == u.LoginName && x.Password == u.Password).FirstOrDefault();
                if (uls_ == null) return false;
                else uls = uls_.Clone();
            }
            // Only UserLogin records the signed-in user in DataUsers.UserID and writes a login log
            // entry. ServerLogin below does the same credential check without either step.
            DataUsers.UserID = uls.ID;
            UserLogM.LogSync("User Login", new Systemlog() { Username = uls.ID.ToString(), Date = DateTime.Now, ID = Guid.NewGuid().ToString(), Infor = "User Login" });
            return true;
        }

        // server login
        public bool ServerLogin(ref UserLoginStruct uls)
        {
            if (uls.LoginName == AdminLoginName && uls.Password == AdminPassword)
                newAdminLogin(ref uls);
            else
            {
                uls.LoginName = sha1(uls.LoginName);
                uls.Password = md5(uls.Password);
                UserLoginStruct u = uls;
                var uls_ = DbHelper.Where<UserLoginStruct>(x => x.LoginName == u.LoginName && x.Password == u.Password).FirstOrDefault();
                if (uls_ == null) return false;
                else uls = uls_.Clone();
            }

            return true;

        }

        // assig teacher
        public void AllotTeacher(List<TeacherGrade> tgl, List<Guid> uIDl, ref int count)
        {
            if (uIDl.Count == 0) return;
            // Ceiling division gives each user an equal block of grades, with the last block
            // shorter. For example, 10 grades over 3 users gives count = (10 + 3 - 1) / 3 = 4, so
            // the users get grades 0–3, 4–7 and 8–9. With 2 grades over 3 users, count is 1 and
            // the third user gets none. The ref count is left untouched when uIDl is empty.
            count = (tgl.Count + uIDl.Count - 1) / uIDl.Count;
            for (int i = 0; i < uIDl.Count; i++)
            {
                // Grades are changed in place inside tgl; nothing is saved to the database here.
                var tgl2 = tgl.Skip(i * count).Take(count);
                foreach (TeacherGrade tg in tgl2)
                {
                    tg.UserloginID = uIDl[i];
                }
            }
        }

        // get user by manager role
        public void GetUserByMR(ref List<UserLoginStruct> ulsl, int rk, Guid mgID, string excName)
        {
            int mr = rk;
            int tries = 0;
            // Starting after role rk, the loop tries each other manager role in turn, wrapping to
            // 0 after the last, and finally rk itself. It stops at the first role that has users
            // of grade 22. With 4 roles and rk = 2, the order is 3, 0, 1, 2. If rk is not below
            // the role count, the loop never runs and ulsl keeps what the caller passed in.
            while (mr < UserRolesM.ManagerRoles_.Length && tries++ < UserRolesM.ManagerRoles_.Length)
            {
                mr++;
                mr %= UserRolesM.ManagerRoles_.Length;

                ulsl = DbHelper.Where<UserLoginStruct>(x => x.ManagerRole == mr && x.Grade == 22).ToList();

                if (ulsl.Count == 0) continue;
                break;
            }
            // excName must be GUID text, since new Guid throws FormatException for anything else.
            // The user with that ID is removed from the result.
            ulsl = ulsl.FindAll(x => x.ID != new Guid(excName)).ToList();
        }

        // add teacher user
        public void AddTeacherUser(UserLoginStruct uls)
        {
            // Both fields are hashed before the duplicate check. A taken login name ends the call
            // without inserting, and the caller's object keeps the hashed values either way.
            uls.LoginName = sha1(uls.LoginName);
            uls.Password = md5(uls.Password);
            UserLoginStruct uls_ = DbHelper.Where<UserLoginStruct>(x => x.LoginName == uls.LoginName).FirstOrDefault();
            
            if (uls_ != null) return;
            // uls is a by-value parameter here, so the record returned by Insert does not reach
            // the caller.
            uls = DbHelper.Insert(uls);
        }

        // update user
        public void UpdateUser(UserLoginStruct uls)
        {
            if (uls == null) return;

            UserLoginStruct uls_ = DbHelper.Where<UserLoginStruct>(x => x.ID == uls.ID).FirstOrDefault();
            if(uls_ == null) return;

            // Values from uls are copied onto the stored record by CloneTo and written back. An
            // unknown ID or a null uls changes nothing.
            uls_ = uls.CloneTo(uls_);
            uls_ = DbHelper.Update(uls_);
            
        }

        // move user
        public void MoveUser(UserLoginStruct uls)
        {
            // A move is stored as an insert of the given record, followed by a "Move User" log
            // entry.
            DbHelper.Insert(uls);
            UserLogM.LogSync("Move User", new Systemlog() { Username = uls.ID.ToString(), Date = DateTime.Now, ID = Guid.NewGuid().ToString(), Infor = "User Move" });
        }

        // user delete
        public void UserDelete(Guid uID)
        {
            UserLoginStruct uls_ = DbHelper.Where<UserLoginStruct>(x => x.ID == uID).FirstOrDefault(); 
            
            if (uls_ == null) return;

            {
                // The deletion is logged before the record is removed, and the log entry stays
                // afterward.
                var msLog_ = new Systemlog() { Username = uID.ToString(), Date = DateTime.Now, ID = Guid.NewGuid().ToString(), Infor = "User Deleted" };
                UserLogM.LogSync("Delete User", msLog_);
            }
            DbHelper.Delete(uls_);
            // Children are the users whose Parent is the deleted ID. Each goes through this same
            // method, so the whole subtree below uID is removed depth first, with one log entry
            // per user.
            List<UserLoginStruct> uls = DbHelper.Where<UserLoginStruct>(x => x.Parent == uID).ToList();
            foreach (UserLoginStruct child in uls)
            {
                UserDelete(child.ID);
            }
        }

        // get log 
        public void GetLogList(ref DataTable dt, string colName, string colValue)
        {
            DataSet ds = new DataSet();
            // The whole log table is loaded and then filtered in memory.
            new SqlDataAdapter("select * from " + tableLog, DbHelper.ConString).Fill(ds);
            {
                DataTable dt_ = ds.Tables[0];
                // dt gets the log table's columns only when it has none yet, so repeated calls can
                // append rows to the same table.
                if (dt.Columns.Count == 0)
                    foreach (DataColumn c in dt_.Columns) dt.Columns.Add(c.ColumnName, c.DataType);
                foreach (DataRow r in dt_.Rows)
                {
                    // Values of ten or more characters match when their first ten characters equal
                    // the first ten of colValue. For example, a stored "abcdefghij-123" matches
                    // colValue "abcdefghij". A colValue shorter than ten characters never matches
                    // them.
                    if (r[colName].ToString().Length >= 10)
                    {
                        if (colValue.Length >= 10 && r[colName].ToString().Substring(0, 10) == colValue.Substring(0, 10))
                            dt.Rows.Add(r.ItemArray);
                    }
                    else if (!colValue.Contains("%"))
                    {
                        if (r[colName].ToString().Length >= 10 && colValue.Length == 10)
                        {
                            if (r[colName].ToString() == colValue)
                                dt.Rows.Add(r.ItemArray);
                        }
                    }
                    else
                    {
                        // Values shorter than ten characters are added only when colValue contains
                        // '%' and the value equals colValue exactly.
                        if (r[colName].ToString().Equals(colValue))
                            dt.Rows.Add(r.ItemArray);
                    }
                }
            }

        }

        // edit setting
        public void EditSetting(Dictionary<string, string> kvl)
        {
            Dictionary<string, Dictionary<string, Dictionary<string, string>>> dic = Preferences.system_global_XML;
            if (dic != null)
            {
                // Edits go into the copy returned by Clone, which replaces
                // Preferences.system_global_XML only after every pair has been applied. Nothing
                // happens when system_global_XML is null.
                Dictionary<string, Dictionary<string, Dictionary<string, string>>> tdic = Preferences.system_global_XML.Clone();
                foreach (KeyValuePair<string, string> kv in kvl)
                {
                    string pkn = "", pk = null;
                    // Settings are nested as section, group and key. For each incoming key, the
                    // search records the section and group that hold it. The break leaves only the
                    // group loop, so if several sections hold the key, the last one searched wins.
                    foreach (KeyValuePair<string, Dictionary<string, Dictionary<string, string>>> tkd in tdic)
                    {
                        foreach (KeyValuePair<string, Dictionary<string, string>> tkeyd in tkd.Value)
                        {
                            if (!tkeyd.Value.ContainsKey(kv.Key)) continue;
                            pkn = tkd.Key;
                            pk = tkeyd.Key;
                            break;
                        }
                    }
                    // Keys found in no group are skipped rather than added.
                    if (pk == null) continue;
                    tdic[pkn][pk][kv.Key] = kv.Value;
                }
                Preferences.system_global_XML = tdic.Clone();
                // The same settings are also saved through MemoryXmlHelper to the connection
                // returned by MemoryStreamXmlHelper.GetAppdata().
                MemoryXmlHelper.SaveXmlDictionaryToXmlDocument(MemoryStreamXmlHelper.GetAppdata().GetConnection(),tdic.Clone());
            }
        }
    }
}
