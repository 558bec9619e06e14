using System;
using System.Linq;

using DataAccessLayer;

namespace TeacherManager
{
    // user group
    public class UserGroup
    {
        // level: the group number, a LoginType
        public int UserLevel;
    }

    // user roles
    public static class UserRolesM
    {
        // manager roles, by ManagerRole number
        public static readonly string[] ManagerRoles_ = { "Teacher", "Director", "Dean" };

        // role (group) of a parent user; the admin when it is no stored user
        public static int UserRole(Guid parent)
        {
            UserLoginStruct p = DbHelper.Where<UserLoginStruct>(x => x.ID == parent).FirstOrDefault();
            // An ID with no stored user counts as ADMIN (1).
            return p == null ? (int)LoginType.ADMIN : p.Group;
        }

        // group of a group number
        public static UserGroup GroupGen(int group)
        {
            // The number is not checked against LoginType.
            return new UserGroup() { UserLevel = group };
        }

        // a new user with only the name and the group of the given one
        public static UserLoginStruct UserReset(UserLoginStruct uls)
        {
            // Every other field keeps its default, including ID and Parent.
            return new UserLoginStruct() { Name = uls.Name, Group = uls.Group };
        }

        // a copy of the user
        public static UserLoginStruct UserClone(UserLoginStruct uls)
        {
            return uls.Clone();
        }
    }
}
