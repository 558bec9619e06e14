/*
 * Imports students, course enrolments, bare student numbers and photos through StudentManager, and
 * checks the rows that result and the events raised. Test data is written to temporary Excel files
 * by the Excel helper, checked for the required columns, read into a DataSet, and the first table
 * is passed to the matching import method. Each test uses student numbers built from a unique
 * prefix, so repeated runs don't run into the same-number handling by accident.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Student;
using Xunit;

namespace Enterprise.Tests
{
    public class StudentImportTests
    {
        private readonly StudentManager sm = new StudentManager(Database.ConString);
        private readonly List<string> events = new List<string>();

        public StudentImportTests()
        {
            sm.BeforeInport += (s, e) => events.Add("before " + e.InportStudentCount);
            sm.Inporting += (s, e) => events.Add("importing " + e.InportCount + "/" + e.ListCount);
            sm.InportError += (s, e) => events.Add("error " + e.ErrorInfo);
        }

        // an Excel file (.xls or .xlsx by its name) whose first row holds the column names
        private static string Excel(string name, params string[][] rows)
        {
            // The workbook format follows the file extension: HSSF for .xls, XSSF otherwise.
            IWorkbook book = name.EndsWith(".xls") ? (IWorkbook)new HSSFWorkbook() : new XSSFWorkbook();
            ISheet sheet = book.CreateSheet("Students");
            for (int i = 0; i < rows.Length; i++)
                for (int j = 0; j < rows[i].Length; j++) sheet.CreateRow(i).CreateCell(j);
            // CREATE_NULL_AS_BLANK makes any cell that does not exist yet before the value is set.
            for (int i = 0; i < rows.Length; i++)
                for (int j = 0; j < rows[i].Length; j++) sheet.GetRow(i).GetCell(j, MissingCellPolicy.CREATE_NULL_AS_BLANK).SetCellValue(rows[i][j]);
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + name);
            using (var fs = File.Create(path)) book.Write(fs);
            return path;
        }

        private StudentInfo Find(string number)
        {
            var si = new StudentInfo();
            sm.GetStudentInfoFromStudentNumber(number, ref si);
            return si;
        }

        [Fact]
        public void StudentsAreImportedFromAnExcelFile()
        {
            string n = Database.Unique("X");
            // The second student has an empty password, and the import must still accept the row.
            string file = Excel("students.xlsx", new[] { "studentNumber", "name", "class", "password" }, new[] { n + "1", "Zhou", "E1", "pw" }, new[] { n + "2", "Wu", "E2", "" });
            Assert.True(sm.CheckColumns(file));
            sm.InportStudentinfo(sm.ReadXlsStudentInfo(file).Tables[0], InportExportStudentSameNumberState.None);
            // Progress events carry the current row and the total, 1/2 then 2/2.
            Assert.Equal(new[] { "before 2", "importing 1/2", "importing 2/2" }, events);
            Assert.Equal("E2", Find(n + "2").Class);
            // The stored password is expected to be the MD5.Encrypt form of "pw", not the plain
            // text.
            Assert.Equal(Encryption.MD5.Encrypt("pw", false), Find(n + "1").Password);
        }

        [Fact]
        public void CourseStudentsAreImportedForTheirTeacher()
        {
            string n = Database.Unique("Y");
            // Course rows are imported for this teacher and exam term; GetAllStudentBaseInfo then
            // lists only that teacher's students, so a single row is expected.
            var ti = new CourseStudentInfo { teacher = Guid.NewGuid(), examsem = 2 };
            string file = Excel("course.xls", new[] { "studentNumber", "name", "coursename" }, new[] { n + "1", "Qian", "Java" });
            Assert.True(sm.CheckExamFileColumns(file));
            sm.InportStudentCourseinfo(sm.ReadXlsExamStudent(file).Tables[0], InportExportStudentSameNumberState.None, ti);
            var dt = new DataTable();
            sm.GetAllStudentBaseInfo(ref dt, ti);
            DataRow row = dt.Rows.Cast<DataRow>().Single();
            Assert.Equal("Java", row["coursename"]);
            Assert.Equal(2, row["examsem"]);

            string numbers = Excel("numbers.xlsx", new[] { "studentNumber" }, new[] { n + "2" });
            Assert.True(sm.CheckExamFileStudentNumberColumns(numbers));
            // A file with only studentNumber passes the number-only check but fails the full
            // course check, which also needs name and coursename.
            Assert.False(sm.CheckExamFileColumns(numbers));
            DataTable list = sm.ReadXlsExamStudentNumber(numbers).Tables[0];
            sm.InportStudentNumberCourse(list, InportExportStudentSameNumberState.None, ti);
            sm.GetAllStudentBaseInfo(ref dt, ti);
            // Enrolling by number adds a second course row for the teacher.
            Assert.Equal(2, dt.Rows.Count);
            // Importing the same number list as plain students must create a student record with a
            // real ID.
            sm.InportStudentNumber(list, InportExportStudentSameNumberState.None);
            Assert.NotEqual(Guid.Empty, Find(n + "2").StudentID);
        }

        [Fact]
        public void BadFilesAndRowsAreReportedAndASameNumberIsOverwrittenOnlyWithToCover()
        {
            string n = Database.Unique("Z");
            // The column is called number, not studentNumber, so the check fails.
            Assert.False(sm.CheckColumns(Excel("bad.xlsx", new[] { "number", "name" }, new[] { n, "Zheng" })));
            DataTable rows = sm.ReadXlsStudentInfo(Excel("rows.xlsx", new[] { "studentNumber", "name" }, new[] { n, "Zheng" }, new[] { "", "Nobody" })).Tables[0];
            sm.InportStudentinfo(rows, InportExportStudentSameNumberState.None);
            // The error names the row as 2, counting data rows from 1 after the header.
            Assert.Equal("error 第2行: 没有学号", events.Last());

            rows.Rows[0]["name"] = "Zheng He";
            // Without ToCover an existing number keeps its stored name; only ToCover replaces it
            // with "Zheng He".
            sm.InportStudentinfo(rows, InportExportStudentSameNumberState.None);
            Assert.Equal("Zheng", Find(n).Name);
            sm.InportStudentinfo(rows, InportExportStudentSameNumberState.ToCover);
            Assert.Equal("Zheng He", Find(n).Name);
        }

        [Fact]
        public void PhotosAreImportedByTheNumberInTheirFileName()
        {
            string n = Database.Unique("P");
            var si = new StudentInfo { StudentNumber = n, Name = "Feng" };
            sm.AddStudent(ref si);
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            // Photo files are named "ph" + number; the 2 passed below is the length of that
            // prefix, so the number is read from after it.
            new Bitmap(2, 2).Save(Path.Combine(folder, "ph" + n + ".png"), ImageFormat.Png);
            // The .txt file is not counted: the before event reports 2, which matches the two .png
            // files.
            File.WriteAllText(Path.Combine(folder, "ph" + n + ".txt"), "not a photo");
            new Bitmap(1, 1).Save(Path.Combine(folder, "phNOBODY.png"), ImageFormat.Png);

            sm.InportStudentPhoto(folder + "/", 2, InportExportStudentSameNumberState.None);
            var again = new StudentInfo { StudentNumber = n, Name = "Feng Yu" };
            // Registering the same number again must keep the photo that was imported before.
            sm.RegisterStudent(ref again, false);
            byte[] photo = null;
            sm.GetStudentPhoto(si.StudentID, ref photo);
            Assert.Equal(File.ReadAllBytes(Path.Combine(folder, "ph" + n + ".png")), photo);
            // The unknown number gives an error event, and the one match gives importing 1/2.
            Assert.Equal(new[] { "before 2", "error phNOBODY.png: 没有该学号的学生", "importing 1/2" }, events);
        }
    }
}
