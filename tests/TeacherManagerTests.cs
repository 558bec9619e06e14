/*
 * Covers two parts of TeacherManager. FacultyMajor stores faculties and their majors, and returns
 * the existing record when a name is added again. AllotTeacher on UserLoginManager splits a list
 * of grading items among teachers in consecutive runs. The first test uses the database; the
 * allotment tests check the teacher IDs set on the items and the run size written back through the
 * ref count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TeacherManager;
using Xunit;

namespace Enterprise.Tests
{
    public class FacultyMajorTests
    {
        [Fact]
        public void FacultiesAndMajorsAreAddedOnceFoundAndUpdated()
        {
            var fm = new FacultyMajor(Database.ConString);
            string name = Database.Unique("Faculty ");
            var first = new Faculty { FacultyName = name, SortNum = 1 };
            fm.AddFaculty(ref first);
            var again = new Faculty { FacultyName = name, SortNum = 9 };
            // A second add under the same name returns the first faculty's ID and SortNum 1, so
            // the stored record wins over the new SortNum 9.
            fm.AddFaculty(ref again);
            Assert.Equal(first.ID, again.ID);
            Assert.Equal(1, again.SortNum);

            again.Tele = "0731-1234";
            fm.UpdateFaculty(ref again);
            var got = new Faculty { ID = first.ID };
            // Reads the faculty by the ID set on got and fills the rest of its fields in place.
            fm.FacultyGet(ref got);
            Assert.Equal("0731-1234", got.Tele);
            var all = new List<Faculty>();
            fm.FacultyGetAll(ref all);
            Assert.Single(all, f => f.FacultyName == name);

            var major = new Major { FacultyID = first.ID, MajorName = "Software" };
            fm.AddMajor(ref major);
            var sameMajor = new Major { FacultyID = first.ID, MajorName = "Software" };
            // The same major name within one faculty is expected to return the existing ID, so
            // only two majors are listed afterwards.
            fm.AddMajor(ref sameMajor);
            var other = new Major { FacultyID = first.ID, MajorName = "Networks" };
            fm.AddMajor(ref other);
            Assert.Equal(major.ID, sameMajor.ID);

            other.MajorName = "Networking";
            fm.UpdateMajor(ref other);
            var majors = new List<Major>();
            fm.FacultyMajorGet(ref majors, first.ID);
            Assert.Equal(new[] { "Networking", "Software" }, majors.Select(m => m.MajorName).OrderBy(n => n));
            var gotMajor = new Major { ID = other.ID };
            fm.MajorGet(ref gotMajor);
            Assert.Equal("Networking", gotMajor.MajorName);
        }
    }

    public class AllotTeacherTests
    {
        [Fact]
        public void GradingWorkIsSharedInEqualRunsInOrder()
        {
            var grades = Enumerable.Range(0, 6).Select(i => new TeacherGrade { ID = Guid.NewGuid() }).ToList();
            var teachers = new List<Guid> { Guid.NewGuid(), Guid.NewGuid() };
            int count = 0;
            // Six items over two teachers give runs of 3: the first three items go to the first
            // teacher and the rest to the second.
            new UserLoginManager(Database.ConString).AllotTeacher(grades, teachers, ref count);
            Assert.Equal(3, count);
            Assert.All(grades.Take(3), g => Assert.Equal(teachers[0], g.UserloginID));
            Assert.All(grades.Skip(3), g => Assert.Equal(teachers[1], g.UserloginID));

            grades.Add(new TeacherGrade());
            // Seven items round up to runs of 4, so items from index 4 on go to the second
            // teacher.
            new UserLoginManager(Database.ConString).AllotTeacher(grades, teachers, ref count);
            Assert.Equal(4, count);
            Assert.All(grades.Skip(4), g => Assert.Equal(teachers[1], g.UserloginID));
        }

        [Fact]
        public void NoTeachersLeavesTheWorkAsItIs()
        {
            var grades = new List<TeacherGrade> { new TeacherGrade() };
            int count = -1;
            // With no teachers, count keeps its -1 and the item stays unassigned with Guid.Empty.
            new UserLoginManager(Database.ConString).AllotTeacher(grades, new List<Guid>(), ref count);
            Assert.Equal(-1, count);
            Assert.Equal(Guid.Empty, grades[0].UserloginID);
        }
    }
}
