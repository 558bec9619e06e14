/*
 * Tests three data-access areas against a live database: images stored under a short type key,
 * custom subjects scoped to the current user and to time-limited shares, and student commands kept
 * per student and solution. Each test makes its own keys (a random type, new GUIDs, unique student
 * numbers) so that rows left in the shared database by earlier runs don't change the counts it
 * asserts. Results are checked through the library calls and also by direct SQL through
 * Database.Scalar. The custom-subject tests set DataUsers.UserID before each library call, because
 * which subjects are listed or read depends on it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DataAccessLayer;
using Individuation;
using Question;
using StudentCommand;
using Xunit;

namespace Enterprise.Tests
{
    public class IndividuationTests
    {
        [Fact]
        public void AStoredImageIsReadBackAndReplaced()
        {
            // A random type in 1000–30000 makes it unlikely that a row for this key already
            // exists, so the first read can expect nothing.
            short type = (short)new Random().Next(1000, 30000);
            var bitmap = new Bitmap(2, 2);
            bitmap.SetPixel(1, 1, Color.Green);
            // back starts non-null so the Assert.Null below shows that GetIndividuation itself set
            // it to null when no row exists.
            byte[] data = null, back = { 0 };
            VALRELIOIndividuation.GetIndividuation(Database.ConString, type, ref back);
            Assert.Null(back);
            ImageByte.ImageToByteArray(ref data, bitmap);
            VALRELIOIndividuation.SetIndividuation(Database.ConString, type, ref data);

            VALRELIOIndividuation.GetIndividuation(Database.ConString, type, ref back);
            Image image = null;
            ImageByte.ByteArrayToImage(back, ref image);
            Assert.Equal(Color.Green.ToArgb(), ((Bitmap)image).GetPixel(1, 1).ToArgb());
            // A null byte array is expected to turn into a null image rather than throw.
            ImageByte.ByteArrayToImage(null, ref image);
            Assert.Null(image);

            byte[] other = { 1, 2, 3 };
            // Storing a second value under the same type must replace the first: the count below
            // expects exactly one row for the type.
            VALRELIOIndividuation.SetIndividuation(Database.ConString, type, ref other);
            VALRELIOIndividuation.GetIndividuation(Database.ConString, type, ref back);
            Assert.Equal(other, back);
            Assert.Equal(1, Convert.ToInt32(Database.Scalar("select count(*) from HRI_Individuation where IV_Type=@p0", type)));
        }
    }

    public class CustomSubjectTests
    {
        /// <summary>
        /// Every subject shares the course name and course order, so only the subject name and
        /// subject order vary between tests.
        /// </summary>
        private static CustomSubjectInfo Subject(string name, int order)
        {
            return new CustomSubjectInfo { CSSubjectName = name, CSSubjectOrder = order, CSCourseName = "Computing", CSCouresOrder = 1 };
        }

        // closes the message box a duplicate name shows, so that the test does not wait on it
        private static void CloseMessageBoxes(Action action)
        {
            // This is the Windows Forms timer, whose Tick runs on the message loop; a modal
            // message box pumps that loop, so the tick can close it while action() is still
            // blocked.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close(); };
            timer.Start();
            action();
            timer.Stop();
        }

        [Fact]
        public void SubjectsAreStoredEncryptedCountedListedAndRead()
        {
            // A new user ID gives this test its own empty set of subjects, so the counts and list
            // below see only what it creates.
            DataUsers.UserID = Guid.NewGuid();
            var maths = Subject("Advanced Maths", 1);
            var english = Subject("English", 2);
            CustomSubject.CreateCustomSubject(Database.ConString, ref maths);
            CustomSubject.CreateCustomSubject(Database.ConString, ref english);
            // No stored row matches the plain name, so the name is expected to be kept in an
            // encoded form rather than as given.
            Assert.Equal(0, Convert.ToInt32(Database.Scalar("select count(*) from Paper_CustomSubject where Paper_CustomSubjectName=@p0", "English")));

            var duplicate = Subject("English", 3);
            CloseMessageBoxes(() => CustomSubject.CreateCustomSubject(Database.ConString, ref duplicate));
            int count = 0;
            CustomSubject.GetHasCustomSubjectCount(Database.ConString, ref count);
            // Two, not three: the duplicate "English" must not have been stored.
            Assert.Equal(2, count);

            var list = new List<CustomSubjectInfo>();
            CustomSubject.GetHasCustomSubjectList(Database.ConString, ref list, 10);
            // The expected order is English (order 2) before Advanced Maths (order 1), so the list
            // is not in creation order by name; the third argument caps how many come back, and 1
            // keeps only English.
            Assert.Equal(new[] { "English", "Advanced Maths" }, list.Select(s => s.CSSubjectName));
            var top = new List<CustomSubjectInfo>();
            CustomSubject.GetHasCustomSubjectList(Database.ConString, ref top, 1);
            Assert.Equal("English", top.Single().CSSubjectName);

            var got = new CustomSubjectInfo();
            // list[1] is Advanced Maths, so its CSIndex round-trips the stored name and order.
            CustomSubject.GetCustomSubjectInfo(Database.ConString, list[1].CSIndex, ref got);
            Assert.Equal("Advanced Maths", got.CSSubjectName);
            Assert.Equal(1, got.CSSubjectOrder);
        }

        [Fact]
        public void SharedSubjectsAreListedUntilTheShareEnds()
        {
            Guid owner = Guid.NewGuid(), current = Guid.NewGuid(), expired = Guid.NewGuid();
            DataUsers.UserID = owner;
            var physics = Subject("Physics", 1);
            CustomSubject.CreateCustomSubject(Database.ConString, ref physics);
            // One share ends tomorrow and one ended yesterday; both come from the owner, so only
            // EndTime separates the two cases below.
            Database.Scalar("insert into Paper_CustomSubject_Share (User_ID, ToUser_ID, EndTime) values (@p0, @p1, @p2)", owner, current, DateTime.Now.AddDays(1));
            Database.Scalar("insert into Paper_CustomSubject_Share (User_ID, ToUser_ID, EndTime) values (@p0, @p1, @p2)", owner, expired, DateTime.Now.AddDays(-1));

            DataUsers.UserID = current;
            var list = new List<CustomSubjectInfo>();
            CustomSubject.GetHasCustomSubjectList(Database.ConString, ref list, 10);
            Assert.Equal("Physics", list.Single().CSSubjectName);

            // The expired share must hide the owner's subject from both the list and the single
            // read.
            DataUsers.UserID = expired;
            list.Clear();
            CustomSubject.GetHasCustomSubjectList(Database.ConString, ref list, 10);
            Assert.Empty(list);
            var none = new CustomSubjectInfo();
            // With tests run one at a time, the largest ID is the Physics row made above; the
            // expired user must not be able to read it, so the name stays null.
            CustomSubject.GetCustomSubjectInfo(Database.ConString, (short)Convert.ToInt32(Database.Scalar("select max(Paper_CustomSubject_ID) from Paper_CustomSubject")), ref none);
            Assert.Null(none.CSSubjectName);
        }
    }

    public class StudentCommandTests
    {
        [Fact]
        public void CommandsAreAddedSelectedFinishedAndDeleted()
        {
            var manager = new StuCmdManager(Database.ConString);
            // A unique student number keeps this test's rows apart from rows of other runs.
            string number = Database.Unique("S");
            Guid solution = Guid.NewGuid(), q1 = Guid.NewGuid(), q2 = Guid.NewGuid();
            // The third command has another solution ID, so selecting and deleting by number and
            // solution must leave it alone.
            manager.AddStudentCommand(new List<StudentCmd>
            {
                new StudentCmd { SC_StudentNumber = number, SC_SolutionID = solution, SC_QuestionID = q1, SC_CommandName = "Open", SC_CommandArgument = "a.docx" },
                new StudentCmd { SC_StudentNumber = number, SC_SolutionID = solution, SC_QuestionID = q2, SC_CommandName = "Copy" },
                new StudentCmd { SC_StudentNumber = number, SC_SolutionID = Guid.NewGuid(), SC_QuestionID = q1, SC_CommandName = "Other" }
            });
            // Only the q2 command is marked finished, which gives the SC_Finished values 0 and 1
            // checked below.
            manager.UpdateStuCommandFinished(number, solution, q2);

            var list = new List<StudentCmd>();
            manager.SelectStudentCommand(ref list, number, solution);
            Assert.Equal(new[] { "Open", "Copy" }, list.Select(c => c.SC_CommandName));
            Assert.Equal("a.docx", list[0].SC_CommandArgument);
            Assert.Equal(new[] { 0, 1 }, list.Select(c => c.SC_Finished));

            manager.DeleteStudentCommand(number, solution);
            manager.SelectStudentCommand(ref list, number, solution);
            Assert.Empty(list);
            // One row remains for the student: the command under the other solution survives the
            // delete.
            Assert.Equal(1, Convert.ToInt32(Database.Scalar("select count(*) from StudentCmd where SC_StudentNumber=@p0", number)));
        }
    }
}
