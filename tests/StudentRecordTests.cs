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
        private static Guid AddSolution(string name, int useMode)
        {
            Guid id = Guid.NewGuid();
            Database.Scalar("insert into SolutionInfo (id, SolutionName, UseMode) values (@p0, @p1, @p2)", id, name, useMode);
            return id;
        }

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
            sm.AddStudent(ref si);
            string examName = Database.Unique("Exam ");
            Guid exam = AddSolution(examName, 1);
            Guid exercise = AddSolution(Database.Unique("Exercise "), 0);
            var last = new DateTime(2026, 6, 2, 10, 30, 0);
            AddSession(number, exam, 1, last, 88.5m);
            AddSession(number, exercise, 2, last.AddDays(-1), 60m);
            AddSession(Database.Unique("S"), exam, 2, last, 70m);

            sm.GetStudentSolution(ref number, out DataTable all);
            Assert.Equal(2, all.Rows.Count);
            sm.GetExerciseOnStudent(ref number, out DataTable exercises);
            Assert.Equal(exercise, (Guid)exercises.Rows.Cast<DataRow>().Single()["ExamSolution"]);
            sm.GetExamStudent(ref examName, out DataTable examStudents);
            Assert.Equal(88.5m, (decimal)examStudents.Rows.Cast<DataRow>().Single()["Score"]);

            sm.GetStudentHasSolution(ref si);
            Assert.Equal(2, si.SolutionCount);
            Assert.Equal(last, si.LastSolutionTime);

            var papers = new List<string>();
            Assert.Equal(2, sm.GetStudentCount(exam, ref papers));
            Assert.Equal(new[] { "1", "2" }, papers.OrderBy(p => p));
        }
    }
}
