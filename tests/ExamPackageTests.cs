/*
 * Checks that StudentManager.ExportStuExamPackage writes one RTF paper file and one log file for
 * each student who sat the exam. It can also split the files into class folders, and can pack them
 * into a password-protected zip. The constructor seeds a paper and its rule, two students who each
 * have a session and a log entry, and a third student who has no session. xUnit creates a new
 * instance for every test, so each test gets its own solution ID, output folder and seeded rows.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Student;
using Xunit;

namespace Enterprise.Tests
{
    public class ExamPackageTests
    {
        private readonly StudentManager sm = new StudentManager(Database.ConString);
        private readonly Guid solution = Guid.NewGuid();
        /// <summary>
        /// Output goes under a fresh temp folder; the zip case writes folder + ".zip" next to it.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        private readonly DataTable students = new DataTable();

        public ExamPackageTests()
        {
            Guid rule = Guid.NewGuid();
            // The paper text has two numbered lines, and the first holds braces, so the RTF check
            // below can see them escaped.
            Database.Scalar("insert into PaperInfo (ID, RuleID, SolutionID, Sequence, paperData) values (@p0, @p1, @p2, '1', @p3)", Guid.NewGuid(), rule, solution, "1. int main() {}\n2. 选择");
            // A rule of 10 questions at 2 points each, which the paper is expected to show as
            // "Radio (10, 20)", i.e. 10 × 2 = 20 in total.
            Database.Scalar("insert into PaperRule (RuleID, prName, qCount, qScore) values (@p0, 'Radio', 10, 2)", rule);
            foreach (string c in new[] { "studentNumber", "name", "class" }) students.Columns.Add(c);
            foreach (var s in new[] { new { Number = Database.Unique("K"), Name = "李雷", Class = "C1" }, new { Number = Database.Unique("K"), Name = "Lucy", Class = "C2" } })
            {
                students.Rows.Add(s.Number, s.Name, s.Class);
                Guid session = Guid.NewGuid();
                Database.Scalar("insert into SessionInfo (ID, StudentNumber, ExamSolution, PaperNum, Score) values (@p0, @p1, @p2, 1, 86.5)", session, s.Number, solution);
                Database.Scalar("insert into StuTLog (SessionID, StudentNumber, ExamSolution, LogContent) values (@p0, @p1, @p2, 'opened a.c')", session, s.Number, solution);
            }
            // This student has no session row, so no paper should be written for them; that is why
            // two RTF files are expected, not three.
            students.Rows.Add(Database.Unique("K"), "Absent", "C1");
        }

        private void Export(bool byclass, bool unRar, bool examDir = true)
        {
            DataTable sDT = students;
            // The DataTable is passed by ref, so it goes through a local; examDir defaults to
            // true, and only the zip case passes false.
            sm.ExportStuExamPackage(Database.ConString, folder, "Package", ref sDT, "Final Exam", true, true, true, byclass, ExportPackageClassStyle.EPCS_CLASS, unRar, solution, true, examDir);
        }

        [Fact]
        public void EachStudentsPaperIsWrittenAsRtfWithTheirLog()
        {
            Export(false, false);
            string dir = Path.Combine(folder, "Package");
            // Two files: one for each student who has a session.
            Assert.Equal(2, Directory.GetFiles(dir, "*.rtf").Length);
            string first = students.Rows[0]["studentNumber"] + "_李雷";
            string rtf = File.ReadAllText(Path.Combine(dir, first + ".rtf"));
            Assert.StartsWith("{\\rtf1", rtf);
            Assert.Contains("Final Exam\\par", rtf);
            Assert.Contains(students.Rows[0]["studentNumber"] + "\\tab", rtf);
            Assert.Contains("\\u26446?\\u-26889?", rtf);
            Assert.Contains("86.5", rtf);
            Assert.Contains("Radio (10, 20)", rtf);
            // Braces in the paper text must be escaped as \{ \} so that they don't open RTF
            // groups.
            Assert.Contains("int main() \\{\\}\\par", rtf);
            Assert.Contains("opened a.c", File.ReadAllText(Directory.GetFiles(dir, first + "_*.log").Single()));
        }

        [Fact]
        public void ByClassAFolderAClassAndUnRarAProtectedPackage()
        {
            Export(true, false);
            Assert.Single(Directory.GetFiles(Path.Combine(folder, "Package", "C1"), "*.rtf"));
            Assert.Single(Directory.GetFiles(Path.Combine(folder, "Package", "C2"), "*.rtf"));

            // Exports again into the same folder, now zipped and with examDir false; the class
            // folders still exist afterwards, and zip entry paths begin with the class name.
            Export(true, true, false);
            Assert.True(Directory.Exists(Path.Combine(folder, "Package", "C1")));
            using (var zip = new ZipFile(folder + ".zip"))
            {
                Assert.All(zip.Cast<ZipEntry>(), e => Assert.Matches("^C[12]/", e.Name));
                ZipEntry entry = zip.Cast<ZipEntry>().Single(e => e.Name.StartsWith("C2/") && e.Name.EndsWith(".rtf"));
                Assert.True(entry.IsCrypted);
                // The password is the solution GUID in "N" format, 32 hex digits with no dashes.
                zip.Password = solution.ToString("N");
                using (var reader = new StreamReader(zip.GetInputStream(entry))) Assert.Contains("Lucy", reader.ReadToEnd());
            }
        }
    }
}
