/*
 * Exercises StudentManager against a live database reached through Database.ConString. Rows are
 * seeded either through the manager or through raw inserts with Database.Scalar. Each test builds
 * its own students, solutions and sessions under strings from Database.Unique, then reads them
 * back through query methods and checks counts and fields. Many manager methods take their inputs
 * by ref and fill a DataTable, list or StudentInfo argument in place, so the assertions read those
 * arguments after each call. The tests also pin down lifecycle rules: password storage,
 * re-registration, check state, and which related rows each delete removes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Student;
using Xunit;

namespace Enterprise.Tests
{
    public class StudentExamRecordTests
    {
        /// <summary>
        /// Inserts a SolutionInfo row directly and returns its new id. useMode separates the two
        /// kinds the tests create, 1 for the exam and 0 for the exercise, and GetExerciseOnStudent
        /// later tells them apart by it.
        /// </summary>
        private static Guid AddSolution(string name, int useMode)
        {
            Guid id = Guid.NewGuid();
            Database.Scalar("insert into SolutionInfo (id, SolutionName, UseMode) values (@p0, @p1, @p2)", id, name, useMode);
            return id;
        }

        /// <summary>
        /// Inserts one SessionInfo row whose start time is one hour before end. Only end matters to
        /// the assertions, since LastSolutionTime is later checked against it.
        /// </summary>
        private static void AddSession(string number, Guid solution, long paper, DateTime end, decimal score)
        {
            Database.Scalar("insert into SessionInfo (ID, StudentNumber, ExamSolution, PaperNum, StartTime, EndTime, Score) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                            Guid.NewGuid(), number, solution, paper, end.AddHours(-1), end, score);
        }

        [Fact]
        public void AStudentsExamsAndExercisesAreFound()
        {
            var sm = new StudentManager(Database.ConString);
            string number = Database.Unique("S");
            var si = new StudentInfo { StudentNumber = number, Name = "Li Lei", Class = "C1", Password = "pw" };
            // The ref argument lets the add write back fields such as StudentID into si, which
            // GetStudentHasSolution reuses at the end.
            sm.AddStudent(ref si);
            string examName = Database.Unique("Exam ");
            Guid exam = AddSolution(examName, 1);
            Guid exercise = AddSolution(Database.Unique("Exercise "), 0);
            // The exam session ends at this time and the exercise a day earlier, so the student's
            // latest end is this value, 10:30 on the exam day.
            var last = new DateTime(2026, 6, 2, 10, 30, 0);
            AddSession(number, exam, 1, last, 88.5m);
            AddSession(number, exercise, 2, last.AddDays(-1), 60m);
            // This session reuses the exam but belongs to a number never added as a student. It
            // counts toward GetStudentCount for the exam, yet GetExamStudent is expected to return
            // only the registered student's row.
            AddSession(Database.Unique("S"), exam, 2, last, 70m);

            // Two rows are expected, the exam and the exercise of this student; the third session
            // belongs to another number.
            sm.GetStudentSolution(ref number, out DataTable all);
            Assert.Equal(2, all.Rows.Count);
            sm.GetExerciseOnStudent(ref number, out DataTable exercises);
            // Only the UseMode 0 solution is expected, so the exam session must be left out.
            Assert.Equal(exercise, (Guid)exercises.Rows.Cast<DataRow>().Single()["ExamSolution"]);
            sm.GetExamStudent(ref examName, out DataTable examStudents);
            Assert.Equal(88.5m, (decimal)examStudents.Rows.Cast<DataRow>().Single()["Score"]);

            // Fills the counters on si in place: two sessions, and a latest end time equal to last
            // rather than the exercise's earlier end.
            sm.GetStudentHasSolution(ref si);
            Assert.Equal(2, si.SolutionCount);
            Assert.Equal(last, si.LastSolutionTime);

            var papers = new List<string>();
            // Counts sessions of the exam across all students, 2 here, and appends each paper
            // number as a string to papers, giving 1 and 2 from the two AddSession calls on the
            // exam.
            Assert.Equal(2, sm.GetStudentCount(exam, ref papers));
            Assert.Equal(new[] { "1", "2" }, papers.OrderBy(p => p));
        }
    }
}

namespace Enterprise.Tests
{
    public class StudentManagementTests
    {
        /// <summary>
        /// xUnit creates a new class instance for each fact, so each test gets its own manager.
        /// </summary>
        private readonly StudentManager sm = new StudentManager(Database.ConString);

        /// <summary>
        /// Looks a student up by number. When none exists, the test expects StudentID to stay
        /// Guid.Empty, and the delete checks below rely on that.
        /// </summary>
        private StudentInfo Find(string number)
        {
            var si = new StudentInfo();
            sm.GetStudentInfoFromStudentNumber(number, ref si);
            return si;
        }

        [Fact]
        public void AStudentIsAddedFoundUpdatedGivenAPasswordAndDeleted()
        {
            // The count taken before insertion lets the test check both the add and the later
            // delete as net changes of one.
            int before = sm.GetStudentCount();
            string number = Database.Unique("S");
            var si = new StudentInfo { StudentNumber = number, Name = "Han Meimei", College = "Science", Class = "C2", Password = "123", Photo = new byte[] { 7, 8 } };
            sm.AddStudent(ref si);
            Assert.Equal(before + 1, sm.GetStudentCount());
            StudentInfo found = Find(number);
            Assert.Equal(si.StudentID, found.StudentID);
            Assert.Equal("C2", found.Class);
            // Faculty was never set, yet the stored record is expected to read back as an empty
            // string rather than null.
            Assert.Equal("", found.Faculty);
            // The password is expected to be stored in a form that differs from the plain text
            // given.
            Assert.NotEqual("123", found.Password);
            byte[] photo = null;
            sm.GetStudentPhoto(si.StudentID, ref photo);
            Assert.Equal(new byte[] { 7, 8 }, photo);

            found.Faculty = "Physics";
            // Updates by the StudentID carried in found, so the change is visible through a fresh
            // lookup by number.
            sm.UpdateStudent(ref found);
            Assert.Equal("Physics", Find(number).Faculty);
            var byNumber = new StudentInfo { StudentNumber = number, Name = "Han Meimei", Class = "C3" };
            // Updates by student number. byNumber carries no password, yet the stored password is
            // expected to stay what it was.
            sm.UpdateStudent_StudentNumber(ref byNumber);
            Assert.Equal("C3", Find(number).Class);
            Assert.Equal(found.Password, Find(number).Password);

            string password = "456";
            // The ref argument comes back holding the stored form, which then equals what Find
            // reads and differs from the plain 456.
            sm.EditorPassword(si.StudentID, ref password);
            Assert.Equal(password, Find(number).Password);
            Assert.NotEqual("456", password);

            var again = new StudentInfo { StudentNumber = number, Name = "Han Mei" };
            // With a number already in use and true, registration is expected to reuse the
            // existing StudentID, overwrite the name and leave checkstate true.
            sm.RegisterStudent(ref again, true);
            Assert.Equal(si.StudentID, again.StudentID);
            Assert.Equal("Han Mei", Find(number).Name);
            Assert.True((bool)Database.Scalar("select checkstate from StudentInfo where studentNumber=@p0", number));
            // Sets checkstate for every ID in the list, here to false.
            sm.UpdateStudentCheck(new List<Guid> { si.StudentID }, false);
            Assert.False((bool)Database.Scalar("select checkstate from StudentInfo where studentNumber=@p0", number));

            sm.DeleteStudent(si.StudentID);
            // After the delete, Find leaves StudentID empty and the total count is back to its
            // starting value.
            Assert.Equal(Guid.Empty, Find(number).StudentID);
            Assert.Equal(before, sm.GetStudentCount());
        }

        [Fact]
        public void ANewNumberIsRegisteredAndListsOfStudentsAreDeleted()
        {
            string first = Database.Unique("S"), second = Database.Unique("S");
            var a = new StudentInfo { StudentNumber = first, Name = "A" };
            // A number not yet in use registers as a new student, which Find then reads back.
            sm.RegisterStudent(ref a, false);
            var b = new StudentInfo { StudentNumber = second, Name = "B" };
            sm.AddStudent(ref b);
            var course = new StudentCourseInfo { StudentNumber = second, Name = "B" };
            // The StudentCourseInfo overload adds a course row for the same number, which
            // DeleteInfoAllData is later expected to remove.
            sm.AddStudent(ref course);
            Assert.Equal("A", Find(first).Name);
            // A bare session row for each number shows which delete keeps related sessions and
            // which removes them.
            Database.Scalar("insert into SessionInfo (ID, StudentNumber) values (@p0, @p1)", Guid.NewGuid(), first);
            Database.Scalar("insert into SessionInfo (ID, StudentNumber) values (@p0, @p1)", Guid.NewGuid(), second);

            // Removes the student by number but, with these arguments, keeps its session, so one
            // row stays.
            sm.DeleteStudentList(new List<string> { first }, false, 0);
            Assert.Equal(Guid.Empty, Find(first).StudentID);
            Assert.Equal(1, Convert.ToInt32(Database.Scalar("select count(*) from SessionInfo where StudentNumber=@p0", first)));
            // Takes StudentIDs as strings and removes the student together with its sessions and
            // course rows.
            sm.DeleteInfoAllData(new List<string> { b.StudentID.ToString() });
            Assert.Equal(Guid.Empty, Find(second).StudentID);
            Assert.Equal(0, Convert.ToInt32(Database.Scalar("select count(*) from SessionInfo where StudentNumber=@p0", second)));
            Assert.Equal(0, Convert.ToInt32(Database.Scalar("select count(*) from StudentCourseInfo where studentNumber=@p0", second)));
        }
    }

    public class StudentQueryTests
    {
        private readonly StudentManager sm = new StudentManager(Database.ConString);

        [Fact]
        public void StudentsAreCountedListedAndSearched()
        {
            // The number serves as a prefix for three students, so number plus 1 to 3 identify
            // them, and SearchStudent on the prefix finds all three.
            string college = Database.Unique("College "), number = Database.Unique("Q");
            var students = new[]
            {
                new StudentInfo { StudentNumber = number + "1", Name = "Zhang San", College = college, Faculty = "Maths", Class = "M1", Photo = new byte[] { 1 } },
                new StudentInfo { StudentNumber = number + "2", Name = "Zhang Si", College = college, Faculty = "Maths", Class = "M2" },
                new StudentInfo { StudentNumber = number + "3", Name = "Wang Wu", College = college, Faculty = "Art", Class = "A1" }
            };
            // Indexing into the array lets the ref argument write back into each element rather
            // than into a copy.
            for (int i = 0; i < students.Length; i++) sm.AddStudent(ref students[i]);

            List<string> colleges = null, faculties = null, classes = null;
            // Fills the lists of colleges, faculties and classes. The faculty check expects Maths
            // only once although two students have it, so the values are expected to be distinct.
            sm.GetCFC(ref colleges, ref faculties, ref classes);
            Assert.Contains(college, colleges);
            Assert.Equal(2, faculties.Count(f => f == "Maths" || f == "Art"));
            Assert.Contains("A1", classes);

            var dt = new DataTable();
            // With false the name must match exactly, so Zhang finds no one. With true it is a
            // partial match and finds Zhang San and Zhang Si.
            sm.GetSingleConditionStudentBaseInfo(ref dt, StudentManager.STUDENT_NAME_COLUMN_NAME, false, "Zhang");
            Assert.Empty(dt.Rows);
            sm.GetSingleConditionStudentBaseInfo(ref dt, StudentManager.STUDENT_NAME_COLUMN_NAME, true, "Zhang");
            Assert.Equal(2, dt.Rows.Cast<DataRow>().Count(r => (string)r["college"] == college));
            sm.GetSingleConditionStudentBaseInfo(ref dt, StudentManager.STUDENT_CLASS_COLUMN_NAME, false, "A1");
            Assert.Contains(dt.Rows.Cast<DataRow>(), r => (string)r["name"] == "Wang Wu");
            // The filter text is used as written, with the college value spliced in, and matches
            // the two Maths students of that college.
            sm.GetStudentMutiSearchBaseInfo(ref dt, "college='" + college + "' and faculty='Maths'");
            Assert.Equal(2, dt.Rows.Count);
            sm.SearchStudent(number, ref dt);
            Assert.Equal(3, dt.Rows.Count);
            // With 1, only students that have a photo are expected: the first student appears, and
            // the second, who has none, does not.
            sm.SelectStudentPhoto(ref dt, 1);
            Assert.Contains(dt.Rows.Cast<DataRow>(), r => (string)r["studentNumber"] == number + "1");
            Assert.DoesNotContain(dt.Rows.Cast<DataRow>(), r => (string)r["studentNumber"] == number + "2");

            var si = new StudentInfo();
            // An empty number still lets the lookup find the student by name alone.
            sm.GetStuOnNumName("", "Wang Wu", ref si);
            Assert.Equal(number + "3", si.StudentNumber);
        }

        [Fact]
        public void ATeacherSeesOnlyTheirCourseStudentsAndAnAdminSeesAll()
        {
            Guid teacher = Guid.NewGuid(), other = Guid.NewGuid();
            string number = Database.Unique("C");
            // Only Mine has CourseNo 7, which GetCourseStudentInfo looks up at the end.
            var mine = new StudentCourseInfo { StudentNumber = number + "1", Name = "Mine", coursename = "C Language", CourseNo = 7 };
            var theirs = new StudentCourseInfo { StudentNumber = number + "2", Name = "Theirs", coursename = "C Language" };
            sm.AddStudent(ref mine);
            sm.AddStudent(ref theirs);
            // The teacher column is set by direct updates, one teacher per course row.
            Database.Scalar("update StudentCourseInfo set teacher=@p0 where studentID=@p1", teacher, mine.StudentID);
            Database.Scalar("update StudentCourseInfo set teacher=@p0 where studentID=@p1", other, theirs.StudentID);

            var dt = new DataTable();
            // A non-admin CourseStudentInfo limits results to rows whose teacher matches, so only
            // Mine appears. With isAdmin, both rows under the prefix appear.
            sm.GetStudentSingleCondition(ref dt, StudentManager.STUDENT_NUMBER_COLUMN_NAME, true, number, new CourseStudentInfo { teacher = teacher });
            Assert.Equal(new[] { "Mine" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            sm.GetStudentSingleCondition(ref dt, StudentManager.STUDENT_NUMBER_COLUMN_NAME, true, number, new CourseStudentInfo { teacher = teacher, isAdmin = true });
            Assert.Equal(2, dt.Rows.Count);
            // The raw condition text is combined with the teacher filter, so only the other
            // teacher's row is returned.
            sm.GetStudentMutiSearchCourseInfo(ref dt, "coursename='C Language' and studentNumber like '" + number + "%'", new CourseStudentInfo { teacher = other });
            Assert.Equal(new[] { "Theirs" }, dt.Rows.Cast<DataRow>().Select(r => (string)r["name"]));
            // The full listing is also filtered by teacher.
            sm.GetAllStudentBaseInfo(ref dt, new CourseStudentInfo { teacher = teacher });
            Assert.Contains(dt.Rows.Cast<DataRow>(), r => (string)r["name"] == "Mine");
            Assert.DoesNotContain(dt.Rows.Cast<DataRow>(), r => (string)r["name"] == "Theirs");

            mine.Faculty = "Software";
            // Updating through the course record changes the faculty that a lookup by course
            // number later reads back.
            sm.UpdateStudent(ref mine);
            var si = new StudentInfo();
            sm.GetCourseStudentInfo(7, ref si);
            Assert.Equal("Software", si.Faculty);
        }
    }
}
