/*
 * Covers how StudentManager exports score tables, to Excel with a sheet for each class and to CSV.
 * It also covers how the final score column is derived from the score-rule settings. The
 * constructor seeds one paper whose rule has two question types, of which only Radio has
 * MakePaperUse 1, and records each export event in order. GetColumnsString supplies the column map
 * that both exporters need, so each export first fetches it for the solution.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using NPOI.SS.UserModel;
using Solution;
using Student;
using Xunit;

namespace Enterprise.Tests
{
    public class StudentExportTests
    {
        private readonly StudentManager sm = new StudentManager(Database.ConString);
        private readonly Guid solution = Guid.NewGuid();
        private readonly List<string> events = new List<string>();

        public StudentExportTests()
        {
            Guid rule = Guid.NewGuid();
            Database.Scalar("insert into PaperInfo (ID, RuleID, SolutionID) values (@p0, @p1, @p2)", Guid.NewGuid(), rule, solution);
            Database.Scalar("insert into PaperRule (RuleID, prName, qScore, qCount, MakePaperUse) values (@p0, 'Radio', 2, 10, 1)", rule);
            Database.Scalar("insert into PaperRule (RuleID, prName, qScore, qCount, MakePaperUse) values (@p0, 'Program 2', 40, 2, 0)", rule);
            sm.BeforeExport += (s, e) => events.Add("before " + e.InportStudentCount);
            sm.Exporting += (s, e) => events.Add("exporting " + e.InportCount);
            sm.ExportError += (s, e) => events.Add("error");
            sm.ExportOver += (s, e) => events.Add("over");
        }

        private static DataTable Records(params object[][] rows)
        {
            var dt = new DataTable();
            // Radio, Score and the longer names are typed float; the string values in the rows are
            // converted by DataTable when they are added.
            foreach (string c in new[] { "studentNumber", "name", "class", "Radio", "Program 2", "Score" }) dt.Columns.Add(c, c.Length > 6 || c == "Radio" || c == "Score" ? typeof(float) : typeof(string));
            foreach (object[] r in rows) dt.Rows.Add(r);
            return dt;
        }

        private Dictionary<string, string> Columns(bool usePSS, out List<string> qtypes)
        {
            Dictionary<string, string> columns = null;
            string list = null, create = null;
            qtypes = null;
            sm.GetColumnsString(solution, ref columns, ref list, ref create, usePSS, ref qtypes);
            return columns;
        }

        private string[] Csv(DataTable records, bool scoreIsSum, float ps, float js, SumScoreSet sss, CustomSumScore css)
        {
            string file = Path.GetTempFileName();
            Dictionary<string, string> columns = Columns(true, out _);
            sm.ExportStudentCsvInfo(records, ref columns, file, solution, true, scoreIsSum, ps, js, sss, css);
            // Keeps only the last field of each data row, the final score, and skips the header
            // row.
            return File.ReadAllLines(file).Skip(1).Select(l => l.Split(',').Last()).ToArray();
        }

        [Fact]
        public void ScoresAreExportedToExcelOneSheetAClass()
        {
            DataTable records = Records(new object[] { "1", "Li", "C1", 18f, 70f, 88f }, new object[] { "2", "Wu", "C2", 20f, 80f, 100f }, new object[] { "3", "Ma", "C1", 10f, 40f, 50f });
            Dictionary<string, string> columns = Columns(true, out List<string> qtypes);
            // With usePSS true both question types are returned, Program 2 listed before Radio;
            // with false only Radio, the rule with MakePaperUse 1.
            Assert.Equal(new[] { "Program 2", "Radio" }, qtypes);
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xlsx");
            // The 50 passed here scales the score: Ma's Score of 50 is expected as 25 in the last
            // column.
            sm.ExportStudentInfo(records, ref columns, ExportClassStyle.ECS_CLASS, file, solution, true, false, false, 50, 0, false, null, new SumScoreSet(), new CustomSumScore());

            IWorkbook book;
            using (var fs = File.OpenRead(file)) book = WorkbookFactory.Create(fs);
            Assert.Equal(new[] { "C1", "C2" }, new[] { book.GetSheetAt(0).SheetName, book.GetSheetAt(1).SheetName });
            ISheet c1 = book.GetSheetAt(0);
            Assert.Equal(new[] { "学号", "姓名", "院", "系", "班级", "Program 2", "Radio", "成绩", "总分" }, c1.GetRow(0).Cells.Select(c => c.StringCellValue));
            // Sheet C1 holds a header row and the two C1 students, so the last row index is 2.
            Assert.Equal(2, c1.LastRowNum);
            Assert.Equal("Ma", c1.GetRow(2).GetCell(1).StringCellValue);
            Assert.Equal(25, c1.GetRow(2).GetCell(8).NumericCellValue);
            // The before event carries the record count, and each exporting event carries a
            // running count of 1, 2, 3.
            Assert.Equal(new[] { "before 3", "exporting 1", "exporting 2", "exporting 3", "over" }, events);
        }

        [Fact]
        public void TheTotalScoreFollowsTheScoreRules()
        {
            // Wu's null scores are expected to come out as -1 in every case below.
            DataTable records = Records(new object[] { "1", "Li", "C1", 18f, 70f, 80f }, new object[] { "2", "Wu", "C1", DBNull.Value, DBNull.Value, DBNull.Value },
                                        new object[] { "3", "Ma", "C1", 10f, 20f, 30f });
            // Expected totals are Score × ps / 100: 80 × 50 / 100 = 40 and 30 × 50 / 100 = 15.
            Assert.Equal(new[] { "40", "-1", "15" }, Csv(records, false, 50, -1, new SumScoreSet(), new CustomSumScore()));
            // With scoreIsSum the expected total is the sum of the question columns: 18 + 70 = 88
            // and 10 + 20 = 30, with ps 100.
            Assert.Equal(new[] { "88", "-1", "30" }, Csv(records, true, 100, -1, new SumScoreSet(), new CustomSumScore()));
            // With a custom sum the expected total is Score × jkScale / 100: 80 × 0.7 = 56 and 30
            // × 0.7 = 21, even though ps is 50.
            Assert.Equal(new[] { "56", "-1", "21" }, Csv(records, false, 50, -1, new SumScoreSet(), new CustomSumScore { SumScore = true, jkScale = 70 }));
            // With the pass rule on, 80 passes the 60 mark and is kept, while 30 falls below it
            // and becomes SecondScore, 0.
            Assert.Equal(new[] { "80", "-1", "0" }, Csv(records, false, 100, -1, new SumScoreSet { Used = true, JSPassScore = 60, SecondScore = 0 }, new CustomSumScore()));
        }

        [Fact]
        public void ClassesColumnsAndQuestionNumbersAreFound()
        {
            DataTable records = Records(new object[] { "1", "Li", "C2", 1f, 1f, 1f }, new object[] { "2", "Wu", "C1", 1f, 1f, 1f }, new object[] { "3", "Ma", "C2", 1f, 1f, 1f });
            List<string> classes = null;
            string key = null;
            sm.GetExportClass(ref records, ref classes, ExportClassStyle.ECS_CLASS, ref key);
            Assert.Equal("class", key);
            // Classes are expected in sorted order, and ECS_NONE collapses them into a single
            // entry.
            Assert.Equal(new[] { "C1", "C2" }, classes);
            sm.GetExportClass(ref records, ref classes, ExportClassStyle.ECS_NONE, ref key);
            Assert.Single(classes);

            Columns(false, out List<string> used);
            Assert.Equal(new[] { "Radio" }, used);
            Dictionary<string, string> columns = null;
            string list = null, create = null, variety = null, varietyCreate = null;
            List<string> qtypes = null;
            // The variety string is expected to hold a rate column for the used question type,
            // followed by one column per merged solution, named after it.
            sm.GetColumnsVarietyString(solution, ref columns, ref list, ref create, ref variety, ref varietyCreate, ref qtypes, true, new List<MergeSolution> { new MergeSolution { Name = "Mid-term" } });
            Assert.Equal("[Radio得分率],[Mid-term]", variety);
            // subStr is expected to return only the digits from the question label.
            Assert.Equal("12", sm.subStr("第12题 C语言"));
        }
    }
}
