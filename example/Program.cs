/*
 * Builds every manager from the one connection string and runs the steps in an order where later
 * calls read what earlier ones leave behind. faculty.ID is read after AddFaculty takes the faculty
 * by ref, so the major is filed under, and the majors are fetched by, whatever ID that call leaves
 * in it. All results go only to the console.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Question;
using Student;
using TeacherManager;

// An example caller of the library: given a connection string, it logs in as the built-in admin, adds a
// faculty and a major, adds two students and searches them, creates a custom subject and lists the subjects.
class Program
{
    static void Main(string[] args)
    {
        // With no command-line argument, this indexing throws IndexOutOfRangeException before any
        // connection is made.
        string conString = args[0];

        var login = new UserLoginManager(conString);
        var admin = new UserLoginStruct { LoginName = UserLoginManager.AdminLoginName, Password = UserLoginManager.AdminPassword };
        // The login result is printed but never checked, so every later step runs whether or not
        // it succeeded.
        Console.WriteLine("admin login: " + login.UserLogin(ref admin));

        var fm = new FacultyMajor(conString);
        var faculty = new Faculty { FacultyName = "Computer Science" };
        fm.AddFaculty(ref faculty);
        var major = new Major { FacultyID = faculty.ID, MajorName = "Software Engineering" };
        fm.AddMajor(ref major);
        var majors = new List<Major>();
        fm.FacultyMajorGet(ref majors, faculty.ID);
        Console.WriteLine("faculty " + faculty.FacultyName + ", majors: " + string.Join(", ", majors.ConvertAll(m => m.MajorName)));

        var sm = new StudentManager(conString);
        var first = new StudentInfo { StudentNumber = "2026001", Name = "Li Lei", College = "Computer Science", Class = "CS1", Password = "1234" };
        var second = new StudentInfo { StudentNumber = "2026002", Name = "Han Meimei", College = "Computer Science", Class = "CS2", Password = "1234" };
        sm.RegisterStudent(ref first, true);
        sm.RegisterStudent(ref second, true);
        var found = new DataTable();
        // Both numbers just registered contain "2026", so both are candidates for found, whose
        // rows are read back through the same column-name constants.
        sm.GetSingleConditionStudentBaseInfo(ref found, StudentManager.STUDENT_NUMBER_COLUMN_NAME, true, "2026");
        Console.WriteLine("students: " + sm.GetStudentCount());
        foreach (DataRow r in found.Rows)
            Console.WriteLine("  " + r[StudentManager.STUDENT_NUMBER_COLUMN_NAME] + " " + r[StudentManager.STUDENT_NAME_COLUMN_NAME] + " " + r[StudentManager.STUDENT_CLASS_COLUMN_NAME]);

        // Appending DateTime.Now.Ticks makes the subject name differ on every run.
        var subject = new CustomSubjectInfo { CSSubjectName = "Programming " + DateTime.Now.Ticks, CSSubjectOrder = 1, CSCourseName = "C Language" };
        CustomSubject.CreateCustomSubject(conString, ref subject);
        var subjects = new List<CustomSubjectInfo>();
        CustomSubject.GetHasCustomSubjectList(conString, ref subjects, 10);
        Console.WriteLine("custom subjects: " + string.Join(", ", subjects.ConvertAll(s => s.CSSubjectName)));
    }
}
