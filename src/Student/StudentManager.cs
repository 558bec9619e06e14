/*
 * Manages students in a SQL Server database and moves their data in and out of files. It imports
 * students from the first sheet of an Excel file into StudentInfo or StudentCourseInfo, and
 * exports score sheets to Excel or CSV with a computed total per row. It also writes one RTF paper
 * per student plus optional log files, and can pack them into a password-protected zip. Every
 * query goes through GetTable or Execute, which open a fresh connection from the stored connection
 * string and bind arguments by position as @p0, @p1 and so on. Imports and exports walk rows one
 * by one, raising a before event once, a progress event after each success and an error event for
 * each failed row, so one bad row does not stop the run. Inserts and updates pair StudentColumns
 * with StudentValues and CourseColumns with CourseValues by index, so each array must keep the
 * same order as its value builder.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.SS.UserModel;
using DataAccessLayer;
using Encryption;
using Question;
using Solution;
using Session;

namespace Student
{
    /// <summary>
    /// 学生管理类
    /// </summary>
	public class StudentManager
    {
        /// <summary>
        /// 学生ID列名
        /// </summary>
        public const string STUDENT_ID_COLUMN_NAME = "studentID";

        /// <summary>
        /// 学生姓名列名
        /// </summary>
        public const string STUDENT_NAME_COLUMN_NAME = "name";

        /// <summary>
        /// 学生学号列名
        /// </summary>
        public const string STUDENT_NUMBER_COLUMN_NAME = "studentNumber";
        
        /// <summary>
        /// 学生院列名
        /// </summary>
        public const string STUDENT_COLLEGE_COLUMN_NAME = "college";

        /// <summary>
        /// 学生系列名
        /// </summary>
        public const string STUDENT_FACULTY_COLUMN_NAME = "faculty";
        
        /// <summary>
        /// 学生系列名,本字段只用来识别根据班级导出试题时使用
        /// </summary>
        public const string STUDENT_FAULTY_COLUMN_NAME = "faulty";

        /// <summary>
        /// 学生班级列名
        /// </summary>
        public const string STUDENT_CLASS_COLUMN_NAME = "class";

        /// <summary>
        /// 学生密码列名
        /// </summary>
        public const string STUDENT_PASSWORD_COLUMN_NAME = "password";

        /// <summary>
        /// 学生照片列名
        /// </summary>
        public const string STUDENT_PHOTO_COLUMN_NAME = "photo";

        /// <summary>
        /// 年级
        /// </summary>
        public const string STUDENT_GRADENO_COLUMN_NAME = "gradeno";

        /// <summary>
        /// 学年
        /// </summary>
        public const string STUDENT_ACAYEAR_COLUMN_NAME = "acayear";

        /// <summary>
        /// 学期
        /// </summary>
        public const string STUDENT_EXAMSEM_COLUMN_NAME = "examsem";

        /// <summary>
        /// 教室
        /// </summary>
        public const string STUDENT_ROOMNO_COLUMN_NAME = "roomno";

        /// <summary>
        /// 考试课程编号
        /// </summary>
        public const string STUDENT_COURSENO_COLUMN_NAME = "courseno";

        /// <summary>
        /// 考试课程名称
        /// </summary>
        public const string STUDENT_COURSENAME_COLUMN_NAME = "coursename";

        /// <summary>
        /// 考试课程教师
        /// </summary>
        public const string STUDENT_CTEACHER_COLUMN_NAME = "cteacher";

        /// <summary>
        /// 学生校区
        /// </summary>
        public const string STUDENT_CAMPUS_COLUMN_NAME = "campus";

        /// <summary>
        /// 专运考类型
        /// </summary>
        public const string STUDENT_ACCFOR_COLUMN_NAME = "accfor";

        /// <summary>
        /// 班级类型
        /// </summary>
        public const string STUDENT_CLASSTYPE_COLUMN_NAME = "classtype";

        /// <summary>
        /// 本字段修改为上课班级字段
        /// </summary>
        public const string STUDENT_TECHCLASS_COLUMN_NAME = "teachclass";

        /// <summary>
        /// 任务书编号
        /// </summary>
        public const string STUDENT_TASKNUM_COLUMN_NAME = "tasknum";
        
        /// <summary>
        /// 课程号
        /// </summary>
        public const string STUDENT_COURSENUM_COLUMN_NAME = "coursenum";

        /// <summary>
        /// 考试学期
        /// </summary>
        public const string STUDENT_SEMESTER_COLUMN_NAME = "semester";

        /// <summary>
        /// 试卷标题
        /// </summary>
        public const string PAPER_TITLE = "{\\rtf1\\ansi\\ansicpg936\\deff0\\deflang1033\\deflangfe2052{\\fonttbl{\\f0\\fnil\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}}\r\n" +
                                          "{\\*\\generator Msftedit 5.41.21.2509;}\\viewkind4\\uc1\\pard\\sa200\\sl276\\slmult1\\qc\\lang2052\\b\\f0\\fs22 <SOLUTIONNAME>\\par\r\n" +
                                          "\\'d1\\'a7\\'ba\\'c5\\'a3\\'ba<STUDENTNUMBER>\\tab\\tab\\'d0\\'d5\\'c3\\'fb\\'a3\\'ba<STUDENTNAME>\\tab\\tab\\'b5\\'c3\\'b7\\'d6\\'a3\\'ba<SCORE>\\par\r\n" +
                                          "}";
        
        /// <summary>
        /// 套卷名称关键字
        /// </summary>
        public const string PAPER_TITLE_SOLUTIONNAME = "<SOLUTIONNAME>";

        /// <summary>
        /// 学生姓名关键字
        /// </summary>
        public const string PAPER_TITLE_STUDENTNAME = "<STUDENTNAME>";

        /// <summary>
        /// 学生学号关键字
        /// </summary>
        public const string PAPER_TITLE_STUDENTNUMBER = "<STUDENTNUMBER>";

        /// <summary>
        /// 试卷标题得分关键字
        /// </summary>
        public const string PAPER_TITLE_SCORE = "<SCORE>";

        /// <summary>
        /// 试卷题型
        /// </summary>
        public const string PAPER_QUESTION_TITLE = "\\par \\par {\\fonttbl{\\f0\\fnil\\fcharset134 \\'cb\\'ce\\'cc\\'e5;}}\r\n" +
                                                   "{\\*\\generator Msftedit 5.41.21.2509;}\\viewkind4\\uc1\\pard\\sa200\\sl276\\slmult1\\lang2052\\b\\f0\\fs22 <QUESTIONTYPE>\\b0";

        /// <summary>
        /// 题型关键字
        /// </summary>
        public const string PAPER_QUESTION_QUESTIONTYPE = "<QUESTIONTYPE>";
        
        /// <summary>
        /// 每个题型的试题数量关键字
        /// </summary>
        public const string PAPER_QUESTION_QUESTIONSCORECOUNT = "<QUESTIONSCORECOUNT>";

        /// <summary>
        /// 每个题型得分
        /// </summary>
        public const string PAPER_QUESTION_SCORE = "<SCORE>";

        /// <summary>
        /// 数据库连接语句
        /// </summary>
        private string databaseConString;

        /// <summary>
        /// 存储试卷标题的控件
        /// </summary>
        private RichTextBox infoRichTextBox = new RichTextBox();

        /// <summary>
        /// 存储试题的控件
        /// </summary>
        private RichTextBox questionRichTextBox = new RichTextBox();

        /// <summary>
        /// 导入前触发的事件
        /// </summary>
        public event BeforeInportEventHadler BeforeInport;

        /// <summary>
        /// 导入中触发的事件
        /// </summary>
        public event InportingEventHadler Inporting;

        /// <summary>
        /// 导入错误触发的事件
        /// </summary>
        public event InportErrorEventHadler InportError;

        /// <summary>
        /// 导出前触发的事件
        /// </summary>
        public event BeforeExportEventHadler BeforeExport;

        /// <summary>
        /// 导出中触发的事件
        /// </summary>
        public event ExportingEventHandler Exporting;

        /// <summary>
        /// 导出错误触发的事件
        /// </summary>
        public event ExportErrorEventHadler ExportError;

        /// <summary>
        /// 导出完成触发的事件
        /// </summary>
        public event ExportOverEventHandler ExportOver;

        /// <summary>
        /// 构造质量系统管理对象
        /// </summary>
        /// <param name="infoDBConString">学生库连接字符串</param>
        public StudentManager(string infoDBConString)
        {
            // Only the connection string is kept; no connection stays open between calls.
            // ExportStuExamPackage builds a second instance over another connection string just to
            // reuse GetTable against that database.
            this.databaseConString = infoDBConString;
        }

        /// <summary>
        /// 学生表的列，与 StudentValues 的顺序一致
        /// </summary>
        private static readonly string[] StudentColumns =
        {
            STUDENT_ID_COLUMN_NAME, STUDENT_NUMBER_COLUMN_NAME, STUDENT_NAME_COLUMN_NAME, STUDENT_COLLEGE_COLUMN_NAME, STUDENT_FACULTY_COLUMN_NAME,
            "[" + STUDENT_CLASS_COLUMN_NAME + "]", STUDENT_PASSWORD_COLUMN_NAME, STUDENT_PHOTO_COLUMN_NAME, STUDENT_GRADENO_COLUMN_NAME, STUDENT_ACAYEAR_COLUMN_NAME,
            STUDENT_EXAMSEM_COLUMN_NAME, STUDENT_ROOMNO_COLUMN_NAME, STUDENT_COURSENO_COLUMN_NAME, STUDENT_COURSENAME_COLUMN_NAME, STUDENT_CTEACHER_COLUMN_NAME,
            STUDENT_CAMPUS_COLUMN_NAME, STUDENT_ACCFOR_COLUMN_NAME, STUDENT_CLASSTYPE_COLUMN_NAME, STUDENT_TECHCLASS_COLUMN_NAME, STUDENT_TASKNUM_COLUMN_NAME,
            STUDENT_COURSENUM_COLUMN_NAME, STUDENT_SEMESTER_COLUMN_NAME
        };

        /// <summary>
        /// 课程学生表的列（另有 examsem 与 teacher），与 CourseValues 的顺序一致
        /// </summary>
        private static readonly string[] CourseColumns =
        {
            STUDENT_ID_COLUMN_NAME, STUDENT_NUMBER_COLUMN_NAME, STUDENT_NAME_COLUMN_NAME, STUDENT_COLLEGE_COLUMN_NAME, STUDENT_FACULTY_COLUMN_NAME,
            "[" + STUDENT_CLASS_COLUMN_NAME + "]", STUDENT_PASSWORD_COLUMN_NAME, STUDENT_PHOTO_COLUMN_NAME, STUDENT_CLASSTYPE_COLUMN_NAME, STUDENT_TECHCLASS_COLUMN_NAME,
            STUDENT_CTEACHER_COLUMN_NAME, STUDENT_TASKNUM_COLUMN_NAME, STUDENT_COURSENUM_COLUMN_NAME, STUDENT_COURSENAME_COLUMN_NAME, STUDENT_GRADENO_COLUMN_NAME,
            STUDENT_SEMESTER_COLUMN_NAME, STUDENT_CAMPUS_COLUMN_NAME, STUDENT_ROOMNO_COLUMN_NAME, STUDENT_COURSENO_COLUMN_NAME
        };

        /// <summary>
        /// 学生基本信息列
        /// </summary>
        private const string BaseColumns = STUDENT_ID_COLUMN_NAME + "," + STUDENT_NUMBER_COLUMN_NAME + "," + STUDENT_NAME_COLUMN_NAME + ","
                                           + STUDENT_COLLEGE_COLUMN_NAME + "," + STUDENT_FACULTY_COLUMN_NAME + ",[" + STUDENT_CLASS_COLUMN_NAME + "]";

        /// <summary>
        /// 考试会话及其套卷
        /// </summary>
        private const string SessionSelect = "select s.*, so.SolutionName, so.UseMode from SessionInfo s join SolutionInfo so on so.id=s.ExamSolution";

        private static object[] StudentValues(StudentInfo si)
        {
            return new object[] { si.StudentID, si.StudentNumber, si.Name, si.College, si.Faculty, si.Class, si.Password, Photo(si.Photo), si.GradeNo, si.Acayear,
                                  si.Examsem, si.Roomno, si.Courseno, si.Coursename, si.Cteacher, si.Campus, si.Accfor, si.ClassType, si.techclass, si.tasknum,
                                  si.coursenum, si.semester };
        }

        /// <summary>
        /// Builds the 19 arguments for StudentCourseInfo in the order of CourseColumns. It draws on
        /// the lowercase twin fields (cteacher, coursename, gradeno, campus, roomno) rather than
        /// the capitalised ones used by StudentValues. The integer CourseNo comes last to match
        /// courseno.
        /// </summary>
        private static object[] CourseValues(StudentCourseInfo si)
        {
            return new object[] { si.StudentID, si.StudentNumber, si.Name, si.College, si.Faculty, si.Class, si.Password, Photo(si.Photo), si.ClassType, si.techclass,
                                  si.cteacher, si.tasknum, si.coursenum, si.coursename, si.gradeno, si.semester, si.campus, si.roomno, si.CourseNo };
        }

        private static object Photo(byte[] photo)
        {
            return photo == null ? (object)System.Data.SqlTypes.SqlBinary.Null : photo;
        }

        /// <summary>
        /// 从学生表或课程学生表的一行读出学生信息
        /// </summary>
        private static StudentInfo ReadStudent(DataRow r)
        {
            // Reads a column as text, giving "" when the column is absent or holds DB null. This
            // lets the same reader serve database rows and Excel-derived tables, whose cells are
            // all strings. DataRow lookups use the plain name "class"; brackets appear only in SQL
            // text.
            Func<string, string> s = c => r.Table.Columns.Contains(c) && r[c] != DBNull.Value ? Convert.ToString(r[c]) : "";
            // When a studentID column is present, its value must be a Guid; without the column the
            // ID stays Guid.Empty. Tables built from Excel never get this column from
            // AddMoreInfoColumns, so imported students start with an empty ID. Photo is taken only
            // when the cell actually holds a byte array.
            StudentInfo si = new StudentInfo
            {
                StudentID = r.Table.Columns.Contains(STUDENT_ID_COLUMN_NAME) ? (Guid)r[STUDENT_ID_COLUMN_NAME] : Guid.Empty, StudentNumber = s(STUDENT_NUMBER_COLUMN_NAME), Name = s(STUDENT_NAME_COLUMN_NAME),
                College = s(STUDENT_COLLEGE_COLUMN_NAME), Faculty = s(STUDENT_FACULTY_COLUMN_NAME), Class = s(STUDENT_CLASS_COLUMN_NAME),
                Password = s(STUDENT_PASSWORD_COLUMN_NAME), Photo = r.Table.Columns.Contains(STUDENT_PHOTO_COLUMN_NAME) ? r[STUDENT_PHOTO_COLUMN_NAME] as byte[] : null, GradeNo = s(STUDENT_GRADENO_COLUMN_NAME),
                Acayear = s(STUDENT_ACAYEAR_COLUMN_NAME), Examsem = s(STUDENT_EXAMSEM_COLUMN_NAME), Roomno = s(STUDENT_ROOMNO_COLUMN_NAME),
                Courseno = s(STUDENT_COURSENO_COLUMN_NAME), Coursename = s(STUDENT_COURSENAME_COLUMN_NAME), Cteacher = s(STUDENT_CTEACHER_COLUMN_NAME),
                Campus = s(STUDENT_CAMPUS_COLUMN_NAME), Accfor = s(STUDENT_ACCFOR_COLUMN_NAME), ClassType = s(STUDENT_CLASSTYPE_COLUMN_NAME),
                techclass = s(STUDENT_TECHCLASS_COLUMN_NAME), tasknum = s(STUDENT_TASKNUM_COLUMN_NAME), coursenum = s(STUDENT_COURSENUM_COLUMN_NAME),
                semester = s(STUDENT_SEMESTER_COLUMN_NAME)
            };
            // Copies five values into their lowercase twins. ToCourseStudent and CourseValues read
            // only the twins, so without these copies a student read once would lose teacher,
            // course name, grade, campus and room when stored as a course student.
            si.cteacher = si.Cteacher;
            si.coursename = si.Coursename;
            si.gradeno = si.GradeNo;
            si.campus = si.Campus;
            si.roomno = si.Roomno;
            return si;
        }

        /// <summary>
        /// 学生信息转为课程学生信息
        /// </summary>
        private static StudentCourseInfo ToCourseStudent(StudentInfo si)
        {
            // TryParse leaves courseNo at 0 when Courseno is not a whole number. For example "305"
            // gives 305, while "" or "12a" give 0. No exception reaches the import loop from this
            // step.
            int courseNo;
            int.TryParse(si.Courseno, out courseNo);
            // Fields with no place in StudentCourseInfo are not carried over, such as Acayear,
            // Examsem, Accfor and the capitalised Courseno text. Examsem and teacher are written
            // separately by InportStudentCourseinfo.
            return new StudentCourseInfo
            {
                StudentID = si.StudentID, StudentNumber = si.StudentNumber, Name = si.Name, College = si.College, Faculty = si.Faculty, Class = si.Class,
                Password = si.Password, Photo = si.Photo, ClassType = si.ClassType, techclass = si.techclass, cteacher = si.cteacher, tasknum = si.tasknum,
                coursenum = si.coursenum, coursename = si.coursename, gradeno = si.gradeno, semester = si.semester, campus = si.campus, roomno = si.roomno,
                CourseNo = courseNo
            };
        }

        /// <summary>
        /// 照片文件的扩展名
        /// </summary>
        private static readonly string[] PhotoExtensions = { ".jpg", ".jpeg", ".png", ".bmp", ".gif" };

        /// <summary>
        /// 读取Excel第一个工作表，首行为列名
        /// </summary>
        private static DataSet ReadFirstSheet(string xlsFile)
        {
            // Produces a DataSet with one table whose columns all hold trimmed strings.
            // DataFormatter renders each cell as it would display, using invariant culture, so
            // numbers and dates arrive as text rather than typed values.
            DataSet ds = new DataSet();
            DataTable dt = ds.Tables.Add();
            DataFormatter formatter = new DataFormatter(CultureInfo.InvariantCulture);
            using (FileStream fs = File.OpenRead(xlsFile))
            {
                // Only the first sheet is read; WorkbookFactory picks the xls or xlsx reader from
                // the stream content.
                ISheet sheet = WorkbookFactory.Create(fs).GetSheetAt(0);
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                // The first physical row supplies the column names, and header cells whose text is
                // blank are dropped. The surviving column indexes are kept so every data row is
                // read at the same positions. For example, headers A "studentNumber", B blank and
                // C "name" give indexes [0, 2], and whatever a row holds in column B is ignored.
                // Two headers with the same text make Columns.Add throw, so such a file cannot be
                // read.
                List<int> cells = header.Cells.Where(c => formatter.FormatCellValue(c).Trim() != "").Select(c => c.ColumnIndex).ToList();
                foreach (int c in cells) dt.Columns.Add(formatter.FormatCellValue(header.GetCell(c)).Trim());
                for (int i = sheet.FirstRowNum + 1; i <= sheet.LastRowNum; i++)
                {
                    IRow row = sheet.GetRow(i);
                    // Rows that do not physically exist in the sheet are skipped rather than added
                    // as empty records, so row positions in the table can differ from sheet row
                    // numbers.
                    if (row == null) continue;
                    dt.Rows.Add(cells.Select(c => (object)formatter.FormatCellValue(row.GetCell(c)).Trim()).ToArray());
                }
            }
            return ds;
        }

        /// <summary>
        /// Excel文件是否含有这些列
        /// </summary>
        private static bool HasColumns(string xlsFile, params string[] columns)
        {
            // Reads the whole first sheet only to learn its header names, so checking a large file
            // costs a full read.
            DataColumnCollection fileColumns = ReadFirstSheet(xlsFile).Tables[0].Columns;
            // An empty list of required columns always passes.
            return columns.All(fileColumns.Contains);
        }

        /// <summary>
        /// 逐行导入，触发导入前、导入中与导入错误事件；没有学号的行为错误
        /// </summary>
        private void Inport(DataTable infoDataTable, Action<DataRow> store)
        {
            // BeforeInport reports the full row count once, before any row is stored. Each row
            // must have a non-blank studentNumber; store then writes it. Any exception from the
            // check or from store becomes an InportError with a 1-based data-row number, where row
            // 1 is the first row under the header. Inporting fires only after a success, with
            // InportCount counting successes. For example, with 5 rows where row 3 has no number,
            // the events are: error for row 3, and progress 1, 2, 3, 4 of 5.
            BeforeInport?.Invoke(this, new BeforeInportEvent { InportStudentCount = infoDataTable.Rows.Count });
            int count = 0;
            for (int i = 0; i < infoDataTable.Rows.Count; i++)
            {
                try
                {
                    // Reading the studentNumber column happens inside the try. A table without
                    // that column therefore reports every row as an error instead of failing once;
                    // CheckColumns is the up-front guard.
                    if (Convert.ToString(infoDataTable.Rows[i][STUDENT_NUMBER_COLUMN_NAME]).Trim() == "") throw new InvalidDataException("没有学号");
                    store(infoDataTable.Rows[i]);
                }
                catch (Exception e)
                {
                    InportError?.Invoke(this, new InportErrorEvent { ErrorInfo = "第" + (i + 1) + "行: " + e.Message });
                    // Skips the progress event, so a failed row never advances InportCount.
                    continue;
                }
                Inporting?.Invoke(this, new InportingEvent { ListCount = infoDataTable.Rows.Count, InportCount = ++count });
            }
        }

        /// <summary>
        /// 导出班级形式对应的列，不分班为""
        /// </summary>
        private static string ClassColumn(ExportClassStyle classStyle)
        {
            // Maps an export grouping to the column used for splitting into sheets. An empty
            // string means no split, and GetExportClass then puts everything under a single fixed
            // sheet name. Any enum value not listed also falls to no split.
            switch (classStyle)
            {
                case ExportClassStyle.ECS_COLLEGE: return STUDENT_COLLEGE_COLUMN_NAME;
                case ExportClassStyle.ECS_FACULTY: return STUDENT_FACULTY_COLUMN_NAME;
                case ExportClassStyle.ECS_CLASS: return STUDENT_CLASS_COLUMN_NAME;
                case ExportClassStyle.ECS_COURSENO: return STUDENT_COURSENO_COLUMN_NAME;
                case ExportClassStyle.ECS_COURSENAME: return STUDENT_COURSENAME_COLUMN_NAME;
                case ExportClassStyle.ECS_CTEACHER: return STUDENT_CTEACHER_COLUMN_NAME;
                default: return "";
            }
        }

        /// <summary>
        /// 套卷各试卷的题型（usePSS 时含选做的题型）
        /// </summary>
        private List<string> QuestionTypes(Guid solutionID, bool usePSS)
        {
            // Collects the distinct rule names of every paper in the solution. With usePSS the
            // bool parameter makes @p1=1 true and all rules count; otherwise only rules with
            // MakePaperUse=1 are kept. The SQL orders by qType then name, and LINQ Distinct keeps
            // first occurrences, so that order survives. These names double as score column names
            // in export tables.
            return GetTable("select r.prName from PaperRule r join PaperInfo p on p.RuleID=r.RuleID where p.SolutionID=@p0 and (@p1=1 or r.MakePaperUse=1) order by r.qType, r.prName", solutionID, usePSS)
                   .Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).Distinct().ToList();
        }

        /// <summary>
        /// 总分：机考成绩（scoreIsSum 时为各题型得分之和，否则为 Score 列）按占比 ps（百分数）计入，自定义计算（css.SumScore）时按 css.jkScale；
        /// 融合（scoremerge）时加上各融合套卷成绩乘其比例 scale（百分数）；缺考（没有成绩）记为 js；
        /// 启用选题限制（sss.Used）时，机考成绩低于 JSPassScore 的记为 SecondScore
        /// </summary>
        private static float TotalScore(DataRow r, List<string> qtypes, bool scoreIsSum, float ps, float js, bool scoremerge, List<MergeSolution> mslist, SumScoreSet sss, CustomSumScore css)
        {
            // Collects the raw exam values. With scoreIsSum, these are the question-type columns
            // present in the row; otherwise the single Score column. Absent columns and DB nulls
            // are dropped. If nothing remains, the student counts as absent and js is returned
            // unscaled.
            List<object> scores = (scoreIsSum ? qtypes : new List<string> { "Score" }).Where(r.Table.Columns.Contains).Select(c => r[c]).Where(v => v != DBNull.Value).ToList();
            if (scores.Count == 0) return js;
            // Values are parsed with invariant culture, so a text value such as "30.5" works. A
            // non-numeric value throws, and ExportRows reports the row as an error.
            float exam = scores.Sum(v => Convert.ToSingle(v, CultureInfo.InvariantCulture));
            // The pass check uses the raw exam sum before any scaling. A student under JSPassScore
            // gets SecondScore as the whole total, with no ratio or merge applied. For example,
            // JSPassScore 60 and an exam sum of 50 return SecondScore.
            if (sss.Used && exam < sss.JSPassScore) return sss.SecondScore;
            // ps and jkScale are percentages. Example: type columns 30 and 40 with ps 80 give 70 ×
            // 80 / 100 = 56. When css.SumScore is set, jkScale replaces ps.
            float total = exam * (css.SumScore ? css.jkScale : ps) / 100f;
            // Each merged solution adds its own row column times scale / 100; missing or null
            // columns add nothing. Continuing the example, a merged column of 90 with scale 20
            // adds 18, giving 74. mslist is read only when scoremerge is true, so the CSV export
            // can pass null.
            if (scoremerge)
                total += mslist.Where(ms => r.Table.Columns.Contains(ms.Name) && r[ms.Name] != DBNull.Value)
                               .Sum(ms => Convert.ToSingle(r[ms.Name], CultureInfo.InvariantCulture) * ms.scale / 100f);
            return total;
        }

        /// <summary>
        /// 导出的各行，触发导出前、导出中与导出错误事件；出错的行为 null
        /// </summary>
        private List<object[]> ExportRows(DataTable infoDataTable, Func<DataRow, object[]> row)
        {
            // Returns exactly one entry per input row, in row order, with null for rows whose
            // builder threw. ExportStudentInfo depends on this to match rows[i] with
            // infoDataTable.Rows[i]. Progress counts successes only, so the final InportCount can
            // be below ListCount.
            BeforeExport?.Invoke(this, new BeforeInportEvent { InportStudentCount = infoDataTable.Rows.Count });
            List<object[]> rows = new List<object[]>();
            int count = 0;
            foreach (DataRow r in infoDataTable.Rows)
            {
                try
                {
                    rows.Add(row(r));
                }
                catch (Exception e)
                {
                    rows.Add(null);
                    // rows.Count already includes the null just added, so it equals the 1-based
                    // position of the failing row.
                    ExportError?.Invoke(this, new InportErrorEvent { ErrorInfo = "第" + rows.Count + "行: " + e.Message });
                    continue;
                }
                Exporting?.Invoke(this, new InportingEvent { ListCount = infoDataTable.Rows.Count, InportCount = ++count });
            }
            return rows;
        }

        /// <summary>
        /// CSV字段，含逗号、引号或换行时加引号
        /// </summary>
        private static string CsvField(string value)
        {
            // Applies CSV quoting only when needed. A value holding a comma, quote, CR or LF is
            // wrapped in quotes with inner quotes doubled: a"b,c becomes "a""b,c". Plain values
            // pass through unchanged.
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) < 0 ? value : "\"" + value.Replace("\"", "\"\"") + "\"";
        }

        /// <summary>
        /// 按班级导出答卷时学生所在的文件夹名
        /// </summary>
        private static string PackageClass(DataRow student, DataRow session, ExportPackageClassStyle epcs)
        {
            // Chooses the sub-folder for a student's files when exporting by class. Each case
            // reads that grouping column from the student row, which must exist there. Faculty
            // grouping prefers a "faulty" column when the table has one. Unlisted styles fall back
            // to the session's PaperNum, grouping students by paper. The value is used as a folder
            // name as is.
            switch (epcs)
            {
                case ExportPackageClassStyle.EPCS_COLLEGE: return Convert.ToString(student[STUDENT_COLLEGE_COLUMN_NAME]);
                case ExportPackageClassStyle.EPCS_FACULTY:
                    return Convert.ToString(student[student.Table.Columns.Contains(STUDENT_FAULTY_COLUMN_NAME) ? STUDENT_FAULTY_COLUMN_NAME : STUDENT_FACULTY_COLUMN_NAME]);
                case ExportPackageClassStyle.EPCS_CLASS: return Convert.ToString(student[STUDENT_CLASS_COLUMN_NAME]);
                case ExportPackageClassStyle.EPCS_COURSENO: return Convert.ToString(student[STUDENT_COURSENO_COLUMN_NAME]);
                case ExportPackageClassStyle.EPCS_CTEACHER: return Convert.ToString(student[STUDENT_CTEACHER_COLUMN_NAME]);
                default: return Convert.ToString(session["PaperNum"]);
            }
        }

        /// <summary>
        /// 把空的字符串字段置为""
        /// </summary>
        private static void MaskStrings(object boxed)
        {
            // Replaces every null public string field with "" through reflection; non-string
            // fields and non-null strings are left alone. It works on the object it is given,
            // which is why MaskField passes a box and copies it back.
            foreach (FieldInfo f in boxed.GetType().GetFields())
                if (f.FieldType == typeof(string) && f.GetValue(boxed) == null) f.SetValue(boxed, "");
        }

        /// <summary>
        /// 单个条件：列名精确（=@p0）或模糊（like @p0）匹配
        /// </summary>
        private static string Condition(string colName, bool fuzzy)
        {
            // Only the column name is placed into the SQL, inside brackets; the value is always
            // the @p0 parameter. With fuzzy set, the caller supplies the % wildcards around the
            // value.
            return "[" + colName + "]" + (fuzzy ? " like @p0" : "=@p0");
        }

        private static string Placeholders(int count)
        {
            return string.Join(",", Enumerable.Range(0, count).Select(i => "@p" + i));
        }

        /// <summary>
        /// 从第 first 列起的 "列=@p序号"
        /// </summary>
        private static string SetList(string[] columns, int first)
        {
            // 没有给出照片时保留已存的照片
            return string.Join(",", Enumerable.Range(first, columns.Length - first).Where(i => columns[i] != STUDENT_PASSWORD_COLUMN_NAME)
                                              .Select(i => columns[i] + (columns[i] == STUDENT_PHOTO_COLUMN_NAME ? "=coalesce(@p" + i + "," + columns[i] + ")" : "=@p" + i)));
        }

        /// <summary>
        /// 学生表中某列的不同取值
        /// </summary>
        private List<string> Distinct(string column)
        {
            // The column name is placed into the SQL text, so only the fixed column constants are
            // passed in. Null and empty values are excluded, and results come back sorted by the
            // database.
            return GetTable("select distinct [" + column + "] from StudentInfo where [" + column + "] is not null and [" + column + "]<>'' order by [" + column + "]")
                   .Rows.Cast<DataRow>().Select(r => Convert.ToString(r[0])).ToList();
        }

        /// <summary>
        /// 执行查询，参数为 @p0、@p1 ...
        /// </summary>
        private DataTable GetTable(string sql, params object[] values)
        {
            // SqlDataAdapter.Fill opens and closes the connection itself, so no explicit Open is
            // needed here. The using block disposes the connection once the table is filled.
            DataTable dt = new DataTable();
            using (SqlConnection conn = new SqlConnection(databaseConString))
                new SqlDataAdapter(Command(sql, conn, values)).Fill(dt);
            return dt;
        }

        /// <summary>
        /// 执行命令，参数为 @p0、@p1 ...
        /// </summary>
        private int Execute(string sql, params object[] values)
        {
            using (SqlConnection conn = new SqlConnection(databaseConString))
            {
                // Unlike Fill, ExecuteNonQuery needs an already open connection. The affected-row
                // count is returned, but the callers shown ignore it.
                conn.Open();
                return Command(sql, conn, values).ExecuteNonQuery();
            }
        }

        private static SqlCommand Command(string sql, SqlConnection conn, object[] values)
        {
            // Binds values[i] to @pi, so parameter order in each SQL string must follow argument
            // order. A C# null becomes DBNull.Value. AddWithValue infers the SQL type from the
            // runtime value; for example, a bool becomes bit, which lets callers write @p0=1 for
            // flags.
            SqlCommand cmd = new SqlCommand(sql, conn);
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i] ?? DBNull.Value);
            return cmd;
        }

        /// <summary>
        /// 掩码
        /// </summary>
        /// <param name="info">相应的信息</param>
        private void MaskField(ref StudentInfo info)
        {
            // Passing through object and assigning the result back makes the change reach the
            // caller's variable even if StudentInfo is a value type. For a value type, reflection
            // would otherwise alter only a boxed copy.
            object o = info;
            MaskStrings(o);
            info = (StudentInfo)o;
        }

        /// <summary>
        /// 课程学生掩码
        /// </summary>
        /// <param name="info">相应的信息</param>
        private void MaskField(ref StudentCourseInfo info)
        {
            // Same box, mask and copy-back step as the StudentInfo overload, for course records.
            object o = info;
            MaskStrings(o);
            info = (StudentCourseInfo)o;
        }

        /// <summary>
        /// 添加更多学生列
        /// </summary>
        /// <param name="columnCollection">学生数据表列集合</param>
        private void AddMoreInfoColumns(DataColumnCollection columnCollection)
        {
            // Brackets are stripped so "[class]" becomes the column name "class". Every student
            // column except studentID and photo is added when missing. New columns hold DB null in
            // existing rows, which ReadStudent reads as "". The caller's table is changed in
            // place.
            foreach (string column in StudentColumns.Select(c => c.Trim('[', ']')))
                if (!columnCollection.Contains(column) && column != STUDENT_ID_COLUMN_NAME && column != STUDENT_PHOTO_COLUMN_NAME) columnCollection.Add(column);
        }

        /// <summary>
        /// 添加更多学生列[课程信息]
        /// </summary>
        /// <param name="columnCollection">学生数据表列集合</param>
        private void AddMoreInfoColumns_Course(DataColumnCollection columnCollection)
        {
            // Same as AddMoreInfoColumns but over the course-student column set, so course imports
            // gain columns such as tasknum and teachclass if the sheet lacks them.
            foreach (string column in CourseColumns.Select(c => c.Trim('[', ']')))
                if (!columnCollection.Contains(column) && column != STUDENT_ID_COLUMN_NAME && column != STUDENT_PHOTO_COLUMN_NAME) columnCollection.Add(column);
        }

        /// <summary>
        /// 根据相应类型字节流，返回对应的值
        /// </summary>
        /// <param name="dataType">类型字节流</param>
        /// <returns>对应的值</returns>
        private Object GetValue(ref byte[] dataType)
        {
            return null;
        }

        /// <summary>
        /// 生成新的文件名
        /// </summary>
        /// <param name="fname">原来的文件完整路径</param>
        /// <param name="gID">节点唯一标识符</param>
        /// <param name="ext">扩展名</param>
        /// <returns>原文件路径_唯一标识符.扩展名</returns>
        private string GetFileName(string fname, Guid gID, string ext)
        {
            return null;
        }

        /// <summary>
        /// 查找最后一个点
        /// </summary>
        /// <param name="fname">文件名</param>
        /// <returns>最后一个点的index值</returns>
        private string GetFileExt(string fname)
        {
            return null;
        }

        private string ConvertText(string text)
        {
            System.Text.StringBuilder rtf = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c == '\n') rtf.Append("\\par\r\n");
                else if (c > 127) rtf.Append("\\u").Append((int)(short)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.ToString();
        }

        private string FormatText(string text)
        {
            // Wraps escaped text as one RTF paragraph with the same spacing, language and font
            // settings as the question headings.
            return "\\pard\\sa200\\sl276\\slmult1\\lang2052\\f0\\fs22 " + ConvertText(text) + "\\par\r\n";
        }

        private string CleanText(string text)
        {
            // Prepares stored paper text for ConvertText. null becomes "", CRLF becomes LF, and
            // control characters other than LF and tab are removed, including lone CRs. The result
            // is then trimmed.
            return new string((text ?? "").Replace("\r\n", "\n").Where(c => c == '\n' || c == '\t' || !char.IsControl(c)).ToArray()).Trim();
        }

        /// <summary>
        /// 读取Excel学生信息数据
        /// </summary>
        /// <param name="xlsFile">Excel文件</param>
        /// <returns>Excel中的学生信息</returns>
        public DataSet ReadXlsStudentInfo(string xlsFile)
        {
            // Returns the first sheet as a one-table DataSet of strings, through the shared
            // reader.
            return ReadFirstSheet(xlsFile);
        }

        /// <summary>
        /// 检查导入的学生文件是否合法
        /// </summary>
        /// <param name="xlsFile">导入的学生文件</param>
        /// <returns>合法true,否则false</returns>
        public bool CheckColumns(string xlsFile)
        {
            // A student file is accepted when its header row contains both studentNumber and name;
            // other columns are optional.
            return HasColumns(xlsFile, STUDENT_NUMBER_COLUMN_NAME, STUDENT_NAME_COLUMN_NAME);
        }

        /// <summary>
        /// 读取Excel上课学生数据
        /// </summary>
        /// <param name="xlsFile">Excel文件</param>
        /// <returns>Excel中的学生成绩信息</returns>
        public DataSet ReadXlsExamStudent(string xlsFile)
        {
            // Same first-sheet reading as ReadXlsStudentInfo; the columns are checked separately
            // by CheckExamFileColumns.
            return ReadFirstSheet(xlsFile);
        }

        /// <summary>
        /// 读取Excel学号的考试学生数据
        /// </summary>
        /// <param name="xlsFile">Excel文件</param>
        /// <returns>Excel中的学生成绩信息</returns>
        public DataSet ReadXlsExamStudentNumber(string xlsFile)
        {
            // Same first-sheet reading; CheckExamFileStudentNumberColumns is the matching check.
            return ReadFirstSheet(xlsFile);
        }

        /// <summary>
        /// 检查考试可以导入文件是否合法[上课记录]
        /// </summary>
        /// <param name="xlsFile">导入的成绩文件</param>
        /// <returns>合法true,否则false</returns>
        public bool CheckExamFileColumns(string xlsFile)
        {
            // A course-record file additionally needs a coursename header.
            return HasColumns(xlsFile, STUDENT_NUMBER_COLUMN_NAME, STUDENT_NAME_COLUMN_NAME, STUDENT_COURSENAME_COLUMN_NAME);
        }

        /// <summary>
        /// 检查考试可以导入文件是否合法[学号]
        /// </summary>
        /// <param name="xlsFile">导入的成绩文件</param>
        /// <returns>合法true,否则false</returns>
        public bool CheckExamFileStudentNumberColumns(string xlsFile)
        {
            // A number-only file needs just the studentNumber header.
            return HasColumns(xlsFile, STUDENT_NUMBER_COLUMN_NAME);
        }

        /// <summary>
        /// 将学生数据导入到库中
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        public void InportStudentinfo(DataTable infoDataTable, InportExportStudentSameNumberState iesss)
        {
            // Adds the missing student columns to the caller's table first, so every later
            // ReadStudent finds the full column set.
            AddMoreInfoColumns(infoDataTable.Columns);
            Inport(infoDataTable, r =>
            {
                StudentInfo si = ReadStudent(r);
                StudentInfo stored = new StudentInfo();
                // Looks the student up by number. stored is replaced only when a row matches, so
                // the ID test below tells a new number from an existing one.
                GetStudentInfoFromStudentNumber(si.StudentNumber, ref stored);
                // A new number is inserted with a fresh ID. An existing number is overwritten only
                // under ToCover; otherwise the stored student is left unchanged. That row still
                // counts as imported, because no exception is thrown.
                if (stored.StudentID == Guid.Empty)
                {
                    AddStudent(ref si);
                }
                else if (iesss == InportExportStudentSameNumberState.ToCover)
                {
                    // Keeps the stored ID so the update's WHERE studentID=@p0 hits the existing
                    // row.
                    si.StudentID = stored.StudentID;
                    UpdateStudent(ref si);
                }
            });
        }

        /// <summary>
        /// 将学生成绩数据导入到库中[上课记录]
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        /// <param name="ti">课程信息</param>
        public void InportStudentCourseinfo(DataTable infoDataTable, InportExportStudentSameNumberState iesss, CourseStudentInfo ti)
        {
            // Course imports are keyed by student number and teacher together. The same number
            // under another teacher is inserted as a separate record.
            AddMoreInfoColumns_Course(infoDataTable.Columns);
            Inport(infoDataTable, r =>
            {
                StudentCourseInfo si = ToCourseStudent(ReadStudent(r));
                DataTable stored = GetTable("select " + STUDENT_ID_COLUMN_NAME + " from StudentCourseInfo where " + STUDENT_NUMBER_COLUMN_NAME + "=@p0 and teacher=@p1", si.StudentNumber, ti.teacher);
                if (stored.Rows.Count == 0)
                {
                    AddStudent(ref si);
                    // CourseColumns has no teacher or examsem, so both are set by a second
                    // statement keyed on the ID that AddStudent just assigned. The update does not
                    // set them again for existing rows.
                    Execute("update StudentCourseInfo set teacher=@p0, examsem=@p1 where " + STUDENT_ID_COLUMN_NAME + "=@p2", ti.teacher, ti.examsem, si.StudentID);
                }
                else if (iesss == InportExportStudentSameNumberState.ToCover)
                {
                    // Takes the stored ID of the first match so the update replaces that record;
                    // teacher and examsem stay as stored.
                    si.StudentID = (Guid)stored.Rows[0][0];
                    UpdateStudent(ref si);
                }
            });
        }

        /// <summary>
        /// 将学生数据导入到库中
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        public void InportStudentNumber(DataTable infoDataTable, InportExportStudentSameNumberState iesss)
        {
            // Same import path as InportStudentinfo; a number-only sheet simply leaves the other
            // fields empty.
            InportStudentinfo(infoDataTable, iesss);
        }

        /// <summary>
        /// 将学生成绩数据导入到库中[学号形式]
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        /// <param name="ti">课程信息</param>
        public void InportStudentNumberCourse(DataTable infoDataTable, InportExportStudentSameNumberState iesss, CourseStudentInfo ti)
        {
            // Same import path as InportStudentCourseinfo.
            InportStudentCourseinfo(infoDataTable, iesss, ti);
        }

        /// <summary>
        /// 获取导出班级
        /// </summary>
        /// <param name="infoDataTable">学生数据集</param>
        /// <param name="tableNameList">导出班级集合</param>
        /// <param name="classStyle">导出类型</param>
        /// <param name="classKey">分类关键字</param>
        public void GetExportClass(ref DataTable infoDataTable, ref List<string> tableNameList, ExportClassStyle classStyle, ref string classKey)
        {
            // Fills classKey with the grouping column, or "" for none. With a key, the sheet names
            // are the distinct values of that column across the table, sorted; the column must
            // exist in infoDataTable. Without a key there is one sheet under a fixed name. The
            // table itself is not changed.
            classKey = ClassColumn(classStyle);
            string key = classKey;
            tableNameList = key == "" ? new List<string> { "成绩" }
                            : infoDataTable.Rows.Cast<DataRow>().Select(r => Convert.ToString(r[key])).Distinct().OrderBy(n => n).ToList();
        }

        /// <summary>
        /// 构建数据库列数据
        /// </summary>
        /// <param name="solutionID">套卷唯一标识ID</param>
        /// <param name="columns">存储数据库列数据集合</param>
        /// <param name="excelColumns">存储Excel列数据</param>
        /// <param name="excelCreateColuns">存储Excel创建列</param>
        /// <param name="usePSS">是否使用选做</param>
        /// <param name="qtypeList">题型集合</param>
        public void GetColumnsString(Guid solutionID, ref Dictionary<string, string> columns, ref string excelColumns, ref string excelCreateColuns, bool usePSS, ref List<string> qtypeList)
        {
            // Builds the ordered export column map from data column names to header text: five
            // student columns, then one entry per question type, then Score. ExportStudentInfo
            // reads Keys and Values in parallel, which holds because a Dictionary enumerates both
            // in the same order. A question type with the same name as a fixed key overwrites that
            // entry instead of adding one.
            qtypeList = QuestionTypes(solutionID, usePSS);
            columns = new Dictionary<string, string>
            {
                { STUDENT_NUMBER_COLUMN_NAME, "学号" }, { STUDENT_NAME_COLUMN_NAME, "姓名" }, { STUDENT_COLLEGE_COLUMN_NAME, "院" },
                { STUDENT_FACULTY_COLUMN_NAME, "系" }, { STUDENT_CLASS_COLUMN_NAME, "班级" }
            };
            foreach (string qtype in qtypeList) columns[qtype] = GetExcelRealshortColumns(qtype);
            columns["Score"] = "成绩";
            // Both strings list the header texts in map order, bracketed; the second adds an
            // nvarchar(255) type to each for a table-creation statement.
            excelColumns = string.Join(",", columns.Values.Select(c => "[" + c + "]"));
            excelCreateColuns = string.Join(",", columns.Values.Select(c => "[" + c + "] nvarchar(255)"));
        }

        /// <summary>
        /// 判断当前是否是正常的题型
        /// </summary>
        /// <param name="qtype">题型</param>
        /// <returns>正常者返回true,否则false</returns>
        private bool IsNormalQuestion(string qtype)
        {
            // A type counts as normal when it is non-empty and contains no digits. For example,
            // "Choice" passes and "Part 2" does not.
            return !string.IsNullOrEmpty(qtype) && subStr(qtype) == "";
        }

        /// <summary>
        /// 构建强弱项数据库列数据
        /// </summary>
        /// <param name="solutionID">套卷唯一标识ID</param>
        /// <param name="columns">存储数据库列数据集合</param>
        /// <param name="excelColumns">存储Excel列数据</param>
        /// <param name="excelCreateColumns">存储Excel创建列</param>
        ///  <param name="qTypeList">题型列表</param>
        ///  <param name="merge">融合试卷</param>
        ///  <param name="mslist">融合试卷列表</param>
        public void GetColumnsVarietyString(Guid solutionID, ref Dictionary<string, string> columns, ref string excelColumns, ref string excelCreateColumns, ref string elColumns, ref string ceColumns, ref List<string> qTypeList, bool merge, List<MergeSolution> mslist)
        {
            // Always loads optional question types as well, whatever the caller uses elsewhere.
            GetColumnsString(solutionID, ref columns, ref excelColumns, ref excelCreateColumns, true, ref qTypeList);
            // Adds one rate column per normal question type, named after the type plus a suffix.
            // When merging, it also adds one column per merged solution. Each name is cut to 64
            // characters.
            List<string> variety = qTypeList.Where(IsNormalQuestion).Select(q => GetExcelRealshortColumns(q + "得分率")).ToList();
            if (merge) variety.AddRange(mslist.Select(ms => GetExcelRealshortColumns(ms.Name)));
            elColumns = string.Join(",", variety.Select(c => "[" + c + "]"));
            ceColumns = string.Join(",", variety.Select(c => "[" + c + "] nvarchar(255)"));
        }

        /// <summary>
        /// 获取题干中的题号
        /// </summary>
        /// <param name="strName">题干</param>
        /// <returns>题号</returns>
        public string subStr(string strName)
        {
            // Returns the first run of digits in the text, or "" when there is none or the input
            // is null. For example, "Q12 part 3" gives "12".
            return System.Text.RegularExpressions.Regex.Match(strName ?? "", @"\d+").Value;
        }

        /// <summary>
        /// 对Excel中的列名处理
        /// </summary>
        /// <param name="columnName">原Excel中的列名</param>
        /// <returns>小于65个字符的列名</returns>
        private string GetExcelRealshortColumns(string columnName){
            // Names up to 64 characters pass through unchanged; longer ones keep their first 64.
            // For example, a 70-character name is cut to 64.
            return columnName.Length < 65 ? columnName : columnName.Substring(0, 64);
        }

        /// <summary>
        /// 将试卷记录成绩导出到Excle中
        /// </summary>
        /// <param name="infoDataTable">需要导出的试玩记录</param>
        /// <param name="columns">包含的数据库列</param>
        /// <param name="classStyle">导出班级形式</param>
        /// <param name="xlsFile">导出的文件</param>
        /// <param name="solutionID">套卷ID</param>
        /// <param name="usePSS">是否使用选做</param>
        /// <param name="scoreIsSum">是否使用题号模板计算总分【默认不开启】</param>
        /// <param name="ShowQS">是否导出填涂时间【默认不开启】</param>
        /// <param name="ps">总分计算分数占比【必选】</param>
        /// <param name="js">总分计算缺考比例【必选】</param>
        /// <param name="scoremerge">总分计算融合是否启用新型计算方式</param>
        /// <param name="mslist">融合合集集合【用于票选制扣除对总分影响分数】</param>
        /// <param name="sss">总分计算选题限制【必选】</param>
        /// <param name="css">数学式总分计算方式：运算符及关系【必填】</param>
        public void ExportStudentInfo(DataTable infoDataTable, ref Dictionary<string, string> columns, ExportClassStyle classStyle,
                                      string xlsFile, Guid solutionID, bool usePSS, bool scoreIsSum, bool ShowQS, float ps, float js, bool scoremerge, List<MergeSolution> mslist, SumScoreSet sss, CustomSumScore css)
        {
            // Loads the question types used for summed totals and picks the sheets to create. All
            // rows are built once, then each sheet is filled with the matching rows.
            List<string> classes = null, qtypes = QuestionTypes(solutionID, usePSS);
            string classKey = "";
            GetExportClass(ref infoDataTable, ref classes, classStyle, ref classKey);
            // Headers are the column map's texts plus a total column, and a submit-time column
            // when requested and the table has EndTime. The row values built below follow this
            // order.
            List<string> headers = columns.Values.Concat(new[] { "总分" }).ToList();
            bool showTime = ShowQS && infoDataTable.Columns.Contains("EndTime");
            if (showTime) headers.Add("交卷时间");
            // A name ending in .xls, in any case, gets the legacy binary workbook; any other name
            // gets the xlsx format.
            IWorkbook book = xlsFile.EndsWith(".xls", StringComparison.OrdinalIgnoreCase) ? (IWorkbook)new NPOI.HSSF.UserModel.HSSFWorkbook() : new NPOI.XSSF.UserModel.XSSFWorkbook();
            // Copies the ref parameter into a local because a lambda cannot capture a ref
            // parameter.
            Dictionary<string, string> cols = columns;
            List<object[]> rows = ExportRows(infoDataTable, r =>
            {
                // Takes each mapped column from the row, or null when the table lacks it, then
                // appends the total. Null cells are written later as empty text.
                object[] values = cols.Keys.Select(c => r.Table.Columns.Contains(c) ? r[c] : null)
                                      .Concat(new object[] { TotalScore(r, qtypes, scoreIsSum, ps, js, scoremerge, mslist, sss, css) }).ToArray();
                return showTime ? values.Concat(new[] { r["EndTime"] }).ToArray() : values;
            });
            // Every sheet scans the whole table and keeps rows whose class value equals the sheet
            // name. Rows that failed in ExportRows are skipped in all sheets.
            foreach (string className in classes)
            {
                // A blank class value becomes the sheet name "-".
                ISheet sheet = book.CreateSheet(className == "" ? "-" : className);
                IRow header = sheet.CreateRow(0);
                for (int i = 0; i < headers.Count; i++) header.CreateCell(i).SetCellValue(headers[i]);
                for (int i = 0; i < infoDataTable.Rows.Count; i++)
                {
                    // rows[i] lines up with Rows[i] because ExportRows emits one entry per row,
                    // nulls included.
                    if (rows[i] == null || (classKey != "" && Convert.ToString(infoDataTable.Rows[i][classKey]) != className)) continue;
                    // The header sits at row 0, so LastRowNum + 1 places each data row directly
                    // below the previous one.
                    IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
                    for (int j = 0; j < rows[i].Length; j++)
                    {
                        object v = rows[i][j];
                        // Numeric values become numeric cells; everything else becomes text.
                        // DateTime uses the yyyy-MM-dd HH:mm:ss format, and DB null and null
                        // become "" through Convert.ToString.
                        if (v is float || v is double || v is decimal || v is int || v is long || v is short) row.CreateCell(j).SetCellValue(Convert.ToDouble(v));
                        else row.CreateCell(j).SetCellValue(v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(v));
                    }
                }
            }
            // File.Create overwrites an existing file. An exception here propagates, and
            // ExportOver is then not raised.
            using (FileStream fs = File.Create(xlsFile)) book.Write(fs);
            ExportOver?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 将试卷记录成绩导出到Csv中
        /// </summary>
        /// <param name="infoDataTable">需要导出的试卷记录</param>
        /// <param name="columns">包含的数据库列</param>
        /// <param name="CsvFile">导出的文件</param>
        /// <param name="solutionID">套卷ID</param>
        /// <param name="usePSS">是否使用选做</param>
        /// <param name="scoreIsSum">是否使用题号模板计算总分【默认不开启】</param>
        /// <param name="ps">总分计算分数占比【必选】</param>
        /// <param name="js">总分计算缺考比例【必选】</param>
        /// <param name="sss">总分计算选题限制【必选】</param>
        /// <param name="css">数学式总分计算方式：运算符及关系【必填】</param>
        public void ExportStudentCsvInfo(DataTable infoDataTable, ref Dictionary<string, string> columns,
                                      string CsvFile, Guid solutionID, bool usePSS, bool scoreIsSum, float ps, float js, SumScoreSet sss, CustomSumScore css)
        {
            // The CSV export has no class split and no submit-time column; merging is turned off
            // and mslist is passed as null.
            List<string> qtypes = QuestionTypes(solutionID, usePSS);
            Dictionary<string, string> cols = columns;
            List<object[]> rows = ExportRows(infoDataTable, r => cols.Keys.Select(c => r.Table.Columns.Contains(c) ? r[c] : null)
                                                                 .Concat(new object[] { TotalScore(r, qtypes, scoreIsSum, ps, js, false, null, sss, css) }).ToArray());
            // Encoding.UTF8 makes StreamWriter start the file with a byte-order mark, and an
            // existing file is overwritten.
            using (StreamWriter writer = new StreamWriter(CsvFile, false, System.Text.Encoding.UTF8))
            {
                writer.WriteLine(string.Join(",", columns.Values.Concat(new[] { "总分" }).Select(CsvField)));
                // Failed rows are left out entirely. Values use invariant culture, so a total of
                // 56.5 is written as 56.5 whatever the machine's locale, and dates use the same
                // format as the Excel export.
                foreach (object[] row in rows.Where(r => r != null))
                    writer.WriteLine(string.Join(",", row.Select(v => CsvField(Convert.ToString(v is DateTime ? ((DateTime)v).ToString("yyyy-MM-dd HH:mm:ss") : v, CultureInfo.InvariantCulture)))));
            }
            ExportOver?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 导入学生照片
        /// </summary>
        /// <param name="PhotoFolderPath">导入照片文件夹路径</param>
        /// <param name="prefixLength">照片文件名中不能使用的前n个字符</param>
        /// <param name="iesss">学号相同处理方式</param>
        public void InportStudentPhoto(string PhotoFolderPath, int prefixLength, InportExportStudentSameNumberState iesss)
        {
            // Only files directly in the folder are taken, with an image extension matched
            // case-insensitively, in path order. BeforeInport reports this file count, not a
            // student count.
            string[] photoFiles = Directory.GetFiles(DelPathEndSplitChar(PhotoFolderPath))
                                           .Where(f => PhotoExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f).ToArray();
            BeforeInport?.Invoke(this, new BeforeInportEvent { InportStudentCount = photoFiles.Length });
            int count = 0;
            foreach (string file in photoFiles)
            {
                // The student number is the file name without extension, minus the first
                // prefixLength characters. For example, prefixLength 2 turns "ab12345.jpg" into
                // "12345". A name no longer than the prefix skips the lookup and is reported as
                // having no matching student.
                string name = GetFileNameWithoutExt(Path.GetFileName(file));
                StudentInfo si = new StudentInfo();
                if (name.Length > prefixLength) GetStudentInfoFromStudentNumber(name.Substring(prefixLength), ref si);
                if (si.StudentID == Guid.Empty)
                {
                    InportError?.Invoke(this, new InportErrorEvent { ErrorInfo = Path.GetFileName(file) + ": 没有该学号的学生" });
                    continue;
                }
                // A photo is written when the student has none yet, or always under ToCover.
                // Otherwise the file is skipped silently but still counted as imported.
                if (si.Photo == null || iesss == InportExportStudentSameNumberState.ToCover)
                    Execute("update StudentInfo set " + STUDENT_PHOTO_COLUMN_NAME + "=@p0 where " + STUDENT_ID_COLUMN_NAME + "=@p1", File.ReadAllBytes(file), si.StudentID);
                Inporting?.Invoke(this, new InportingEvent { ListCount = photoFiles.Length, InportCount = ++count });
            }
        }

        /// <summary>
        /// 获得不带后缀名的文件名称
        /// </summary>
        /// <param name="fileNameStringWithExt">带后缀名的文件名称</param>
        /// <returns>文件名</returns>
        private string GetFileNameWithoutExt(string fileNameStringWithExt)
        {
            // Cuts at the last dot, so "a.b.jpg" gives "a.b"; a name with no dot is returned
            // whole.
            int dot = fileNameStringWithExt.LastIndexOf('.');
            return dot < 0 ? fileNameStringWithExt : fileNameStringWithExt.Substring(0, dot);
        }

        /// <summary>
        /// 获得不带后缀名的文件夹绝对路径
        /// </summary>
        /// <param name="path">文件夹绝对路径</param>
        /// <returns>文件夹绝对路径</returns>
        private string DelPathEndSplitChar(string path)
        {
            // Removes every trailing backslash or slash, so "C:\pics\\" becomes "C:\pics". A bare
            // root such as "C:\" becomes "C:".
            return path.TrimEnd('\\', '/');
        }

        /// <summary>
        /// 导出考试学生套卷Excel包
        /// </summary>
        /// <param name="examConnString">保存考试信息的数据库连接字符串</param>
        /// <param name="folderPath">导出包的文件夹路径</param>
        /// <param name="DirName">文件夹名</param>
        /// <param name="sDT">导出学生信息表</param>
        /// <param name="solutionName">套卷名标题</param>
        /// <param name="PaperTitleScore">每套题卷是否填写分数</param>
        /// <param name="PaperQuestionScore">每套题卷题型题量是否填写分数</param>
        /// <param name="TLogOption">是否导出试玩记录</param>
        /// <param name="byclass">是否按照班级导出答卷</param>
        /// <param name="epcs">按班级导出方式</param>
        /// <param name="UnRar">是否加密试卷包</param>
        /// <param name="solutionID">套卷唯一标识ID</param>
        /// <param name="exportPaper">是否导出试卷包</param>
        /// <param name="exportExamDir">是否需要createDir</param>
        public void ExportStuExamPackage(string examConnString, string folderPath, string DirName, ref DataTable sDT,
                     string solutionName, bool PaperTitleScore, bool PaperQuestionScore, bool TLogOption, bool byclass,
                     ExportPackageClassStyle epcs, bool UnRar, Guid solutionID, bool exportPaper, bool exportExamDir)
        {
            // With exportExamDir, files go into a sub-folder named DirName. When packing,
            // everything is first written to a new temp folder, so the zip holds only this export.
            string target = DelPathEndSplitChar(exportExamDir ? Path.Combine(folderPath, DirName) : folderPath);
            // 加密时先导出到新的临时文件夹，只打包、删除本次导出的文件
            string root = UnRar ? Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")) : target;
            Directory.CreateDirectory(root);
            // Queries in the loop run against the exam database through this second instance,
            // while error events are still raised on this manager.
            StudentManager exam = new StudentManager(examConnString);
            foreach (DataRow student in sDT.Rows)
            {
                string number = Convert.ToString(student[STUDENT_NUMBER_COLUMN_NAME]);
                // Only the latest session for this solution is used, ordered by StartTime
                // descending. The left join keeps a session with no matching paper, leaving
                // paperData and RuleID null.
                DataTable sessions = exam.GetTable("select s.ID, s.Score, s.PaperNum, p.paperData, p.RuleID from SessionInfo s left join PaperInfo p on p.SolutionID=s.ExamSolution and p.Sequence=s.PaperNum"
                                                   + " where s.ExamSolution=@p0 and s.StudentNumber=@p1 order by s.StartTime desc", solutionID, number);
                // Students with no session for this solution are skipped without an error event.
                if (sessions.Rows.Count == 0) continue;
                DataRow session = sessions.Rows[0];
                string folder = byclass ? Path.Combine(root, PackageClass(student, session, epcs)) : root;
                Directory.CreateDirectory(folder);
                // All files for a student share the "number_name" base, inside the class folder
                // when exporting by class.
                string baseName = Path.Combine(folder, number + "_" + Convert.ToString(student[STUDENT_NAME_COLUMN_NAME]));
                if (exportPaper)
                {
                    // Fills the RTF title template. Solution name, number and student name are
                    // escaped by ConvertText; the score is plain invariant text, or empty when
                    // scores are not to be shown.
                    string paper = PAPER_TITLE.Replace(PAPER_TITLE_SOLUTIONNAME, ConvertText(solutionName)).Replace(PAPER_TITLE_STUDENTNUMBER, ConvertText(number))
                                              .Replace(PAPER_TITLE_STUDENTNAME, ConvertText(Convert.ToString(student[STUDENT_NAME_COLUMN_NAME])))
                                              .Replace(PAPER_TITLE_SCORE, PaperTitleScore ? Convert.ToString(session["Score"], CultureInfo.InvariantCulture) : "");
                    // Drops the template's final closing brace so headings and paper text can be
                    // added inside the same RTF group. The brace is appended back at the end.
                    System.Text.StringBuilder body = new System.Text.StringBuilder(paper.Substring(0, paper.LastIndexOf('}')));
                    foreach (DataRow rule in exam.GetTable("select prName, qCount, qScore from PaperRule where RuleID=@p0 order by qType, prName", session["RuleID"]).Rows)
                    {
                        string type = Convert.ToString(rule["prName"]);
                        // The count and score placeholders are written into the heading text
                        // before escaping. ConvertText leaves < and > alone, so the two Replace
                        // calls below still find them.
                        if (PaperQuestionScore) type += " (" + PAPER_QUESTION_QUESTIONSCORECOUNT + ", " + PAPER_QUESTION_SCORE + ")";
                        // The heading score is qCount × qScore; for example, 10 questions at 2.5
                        // give 25. The title's score placeholder has already been replaced, so
                        // this Replace only touches the heading.
                        body.Append(PAPER_QUESTION_TITLE.Replace(PAPER_QUESTION_QUESTIONTYPE, ConvertText(type))
                                                        .Replace(PAPER_QUESTION_QUESTIONSCORECOUNT, Convert.ToString(rule["qCount"]))
                                                        .Replace(PAPER_QUESTION_SCORE, Convert.ToString(Convert.ToSingle(rule["qCount"]) * Convert.ToSingle(rule["qScore"]), CultureInfo.InvariantCulture)));
                    }
                    // The stored paper text is cleaned, escaped, added as a final paragraph, and
                    // the RTF group is closed.
                    body.Append("\\par\r\n").Append(FormatText(CleanText(session["paperData"] as string))).Append("}");
                    string paperFile = ChangeFileExtension(baseName, "rtf");
                    // Every piece is either template text or ConvertText output, which is ASCII,
                    // so ASCII encoding keeps the RTF intact. A failed write is reported and the
                    // loop goes on.
                    if (!WriteByteToFile(System.Text.Encoding.ASCII.GetBytes(body.ToString()), paperFile))
                        ExportError?.Invoke(this, new InportErrorEvent { ErrorInfo = paperFile + ": 写入失败" });
                }
                if (!TLogOption) continue;
                // Unlike the paper, logs are exported for every session record of this student and
                // solution, one file each.
                foreach (DataRow log in exam.GetTable("select * from StuTLog where ExamSolution=@p0 and StudentNumber=@p1", solutionID, number).Rows)
                {
                    string ret = "";
                    // The log file is named "number_name_" plus the session GUID with a .log
                    // extension.
                    string logFile = GetFileName(baseName, (Guid)log["SessionID"], "log", ref ret);
                    // Stored log bytes are preferred; when they are missing, the text column is
                    // written as UTF-8.
                    if (!WriteByteToFile(log["LogFile"] as byte[] ?? System.Text.Encoding.UTF8.GetBytes(Convert.ToString(log["LogContent"])), logFile))
                        ExportError?.Invoke(this, new InportErrorEvent { ErrorInfo = logFile + ": 写入失败" });
                }
            }
            if (!UnRar) return;
            string package = root + ".zip";
            // Zips the whole temp folder recursively with no file filter. The password comes from
            // the solution ID. The zip sits next to the temp folder, not inside it, so it does not
            // include itself.
            new ICSharpCode.SharpZipLib.Zip.FastZip { Password = solutionID.ToString("N") }.CreateZip(package, root, true, null);
            // The temp files are removed once zipped, leaving only the archive.
            Directory.Delete(root, true);
            // Makes sure the destination's parent folder exists before the archive is moved there
            // as target plus .zip.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(target)));
            MoveFile(package, target + ".zip");
        }

        /// <summary>
        /// 将byte写入文件
        /// </summary>
        /// <param name="pReadByte">流</param>
        /// <param name="fileName">文件</param>
        /// <returns>成功返回true,否则返回false</returns>
        public static bool WriteByteToFile(byte[] pReadByte, string fileName)
        {
            try
            {
                // Overwrites an existing file. Only IO and access failures turn into false; other
                // exceptions, such as one for an invalid path, reach the caller.
                File.WriteAllBytes(fileName, pReadByte);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// 生成新的文件名
        /// </summary>
        /// <param name="fname">原来的文件完整路径</param>
        /// <param name="gID">节点唯一标识符</param>
        /// <param name="ext">扩展名</param>
        /// <param name="ret">题标识</param>
        /// <returns>原文件路径_唯一标识符.扩展名</returns>
        private string GetFileName(string fname, Guid gID, string ext, ref string ret)
        {
            // ret receives the GUID text in its default hyphenated form, and the same text becomes
            // part of the returned name.
            ret = gID.ToString();
            return fname + "_" + ret + "." + ext;
        }

        /// <summary>
        /// 切换文件扩展名
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="extensionName">新的扩展名</param>
        /// <returns>新的文件名称</returns>
        private string ChangeFileExtension(string fileName, string extensionName)
        {
            // Replaces whatever follows the last dot in the final path segment, or appends the
            // extension when there is none; the dot is added automatically.
            return Path.ChangeExtension(fileName, extensionName);
        }

        private static void MoveFile(string sourceFile, string targetFile)
        {
            // The existing target is deleted first because File.Move does not replace an existing
            // destination and would throw.
            if (File.Exists(targetFile)) File.Delete(targetFile);
            File.Move(sourceFile, targetFile);
        }

        /// <summary>
        /// 添加学生
        /// </summary>
        /// <param name="si">学生信息</param>
        public void AddStudent(ref StudentInfo si)
        {
            // A record arriving with an empty ID gets a new one. The caller's si gets back the
            // assigned ID and the encrypted password, since it is passed by ref. A null password
            // is encrypted as "". MaskField turns the remaining null strings into "" before all 22
            // columns are inserted.
            if (si.StudentID == Guid.Empty) si.StudentID = Guid.NewGuid();
            si.Password = MD5.Encrypt(si.Password ?? "", false);
            MaskField(ref si);
            Execute("insert into StudentInfo (" + string.Join(",", StudentColumns) + ") values (" + Placeholders(StudentColumns.Length) + ")", StudentValues(si));
        }

        /// <summary>
        /// 添加学生
        /// </summary>
        /// <param name="si">学生课程信息</param>
        public void AddStudent(ref StudentCourseInfo si)
        {
            // Same insert steps for StudentCourseInfo: assign an ID if needed, encrypt the
            // password, blank null strings, then insert all 19 course columns.
            if (si.StudentID == Guid.Empty) si.StudentID = Guid.NewGuid();
            si.Password = MD5.Encrypt(si.Password ?? "", false);
            MaskField(ref si);
            Execute("insert into StudentCourseInfo (" + string.Join(",", CourseColumns) + ") values (" + Placeholders(CourseColumns.Length) + ")", CourseValues(si));
        }

        /// <summary>
        /// 录入学生(原来不存在的则添加，存在的则更新)
        /// </summary>
        /// <param name="si">学生信息</param>
        /// <param name="checkState">如果为true则为数据检查开启状态，为false则检查关闭状态</param>
        public void RegisterStudent(ref StudentInfo si, bool checkState)
        {
            // Inserts or updates by student number, then sets the check state for the resulting
            // ID. On the update path the password is neither encrypted nor written, because the
            // SET list skips the password column.
            StudentInfo stored = new StudentInfo();
            GetStudentInfoFromStudentNumber(si.StudentNumber, ref stored);
            if (stored.StudentID == Guid.Empty)
            {
                AddStudent(ref si);
            }
            else
            {
                si.StudentID = stored.StudentID;
                UpdateStudent(ref si);
            }
            UpdateStudentCheck(new List<Guid> { si.StudentID }, checkState);
        }

        /// <summary>
        /// 更新学生
        /// </summary>
        /// <param name="si">学生信息</param>
        public void UpdateStudent(ref StudentInfo si)
        {
            // The SET list starts at column 1 and skips password. With this column order it
            // produces "studentNumber=@p1,name=@p2,...,photo=coalesce(@p7,photo),...", keyed by
            // "studentID=@p0". The stored password never changes here, even though @p6 is still
            // bound, and a null photo keeps the stored one.
            MaskField(ref si);
            Execute("update StudentInfo set " + SetList(StudentColumns, 1) + " where " + STUDENT_ID_COLUMN_NAME + "=@p0", StudentValues(si));
        }

        /// <summary>
        /// 更新学生 [上课记录]
        /// </summary>
        /// <param name="si">学生信息</param>
        public void UpdateStudent(ref StudentCourseInfo si)
        {
            // Course version of the update: the password is kept, photo is coalesced at @p7, and
            // the row is matched by studentID=@p0. Teacher and examsem are not in the SET list.
            MaskField(ref si);
            Execute("update StudentCourseInfo set " + SetList(CourseColumns, 1) + " where " + STUDENT_ID_COLUMN_NAME + "=@p0", CourseValues(si));
        }

        /// <summary>
        /// 更新学生 [上课记录]
        /// </summary>
        /// <param name="si">学生信息</param>
        public void UpdateStudent_StudentNumber(ref StudentInfo si)
        {
            // Starting the SET list at column 2 leaves studentNumber out of it and uses @p1 as the
            // key. si.StudentID is bound as @p0 but not used, so the caller only needs the number
            // to be correct.
            MaskField(ref si);
            Execute("update StudentInfo set " + SetList(StudentColumns, 2) + " where " + STUDENT_NUMBER_COLUMN_NAME + "=@p1", StudentValues(si));
        }

        /// <summary>
        /// 修改学生对应的考试状态
        /// </summary>
        /// <param name="stuIDList">学生id集合</param>
        /// <param name="check">考试状态</param>
        public void UpdateStudentCheck(List<Guid> stuIDList, bool check)
        {
            // Issues one UPDATE per ID, each on its own connection. An empty list does nothing.
            foreach (Guid id in stuIDList)
                Execute("update StudentInfo set checkstate=@p0 where " + STUDENT_ID_COLUMN_NAME + "=@p1", check, id);
        }

        /// <summary>
        /// 获取最后一次答题的时间与次数
        /// </summary>
        /// <param name="si">学生信息</param>
        public void GetStudentHasSolution(ref StudentInfo si)
        {
            // An aggregate without GROUP BY always returns one row. With no sessions the count is
            // 0 and the max is null, which becomes DateTime.MinValue.
            DataTable dt = GetTable("select max(EndTime) as LastTime, count(*) as SolutionCount from SessionInfo where StudentNumber=@p0", si.StudentNumber);
            si.SolutionCount = Convert.ToInt32(dt.Rows[0]["SolutionCount"]);
            si.LastSolutionTime = dt.Rows[0]["LastTime"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dt.Rows[0]["LastTime"], CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 删除学生
        /// </summary>
        /// <param name="studentID">学生ID</param>
        public void DeleteStudent(Guid studentID)
        {
            // Removes only the StudentInfo row; sessions and course records under the same number
            // stay.
            Execute("delete from StudentInfo where " + STUDENT_ID_COLUMN_NAME + "=@p0", studentID);
        }

        /// <summary>
        /// 删除所有学生数据
        /// </summary>
        /// <param name="GuidList">学生唯一标识数据集合</param>
        public void DeleteAllStudent(List<String> GuidList)
        {
            // Each string must parse as a GUID. A bad one throws at that point, and the IDs
            // already processed stay deleted.
            foreach (string id in GuidList)
                DeleteStudent(new Guid(id));
        }

        /// <summary>
        /// 删除信息数据库中所有数据
        /// </summary>
        /// <param name="GuidList">学生唯一标识数据集合</param>
        public void DeleteInfoAllData(List<String> GuidList)
        {
            foreach (string id in GuidList)
            {
                // The number must be read before the student row is deleted, because it is the
                // only link to that student's sessions and course records.
                foreach (DataRow r in GetTable("select " + STUDENT_NUMBER_COLUMN_NAME + " from StudentInfo where " + STUDENT_ID_COLUMN_NAME + "=@p0", new Guid(id)).Rows)
                {
                    Execute("delete from SessionInfo where StudentNumber=@p0", r[0]);
                    Execute("delete from StudentCourseInfo where " + STUDENT_NUMBER_COLUMN_NAME + "=@p0", r[0]);
                }
                DeleteStudent(new Guid(id));
            }
        }
        /// <summary>
        /// 删除学生
        /// </summary>
        /// <param name="studentNumberList">学生学号</param>
        /// <param name="delforce">是否强行删除【删除机考成绩内容,true表示删除】</param>
        /// <param name="group">学生分组标识【1表示按题记录相关数据,0表示按学生记录相关数据】</param>
        public void DeleteStudentList(List<String> studentNumberList, bool delforce, int group)
        {
            foreach (string number in studentNumberList)
            {
                // Deletes by number. Sessions are removed only with delforce, and StudentCmd rows
                // only when group is 1 as well.
                Execute("delete from StudentInfo where " + STUDENT_NUMBER_COLUMN_NAME + "=@p0", number);
                if (!delforce) continue;
                Execute("delete from SessionInfo where StudentNumber=@p0", number);
                if (group == 1) Execute("delete from StudentCmd where SC_StudentNumber=@p0", number);
            }
        }

        /// <summary>
        /// 编辑学生密码
        /// </summary>
        /// <param name="studentID">学生ID</param>
        /// <param name="newPassword">新密码</param>
        public void EditorPassword(Guid studentID, ref string newPassword)
        {
            // The caller's string is replaced with the encrypted value, so the caller sees exactly
            // what was stored.
            newPassword = MD5.Encrypt(newPassword, false);
            Execute("update StudentInfo set " + STUDENT_PASSWORD_COLUMN_NAME + "=@p0 where " + STUDENT_ID_COLUMN_NAME + "=@p1", newPassword, studentID);
        }

        /// <summary>
        /// 编辑多名学生密码
        /// </summary>
        /// <param name="studentIDList">学生ID表</param>
        /// <param name="newPassword">新密码</param>
        public void EditorPassword(List<Guid> studentIDList, string newPassword)
        {
            foreach (Guid id in studentIDList)
            {
                // A fresh copy per ID is needed because the ref call overwrites its argument.
                // Reusing one variable would store an encryption of the previous hash for every ID
                // after the first.
                string password = newPassword;
                EditorPassword(id, ref password);
            }
        }

        /// <summary>
        /// 学生总数量
        /// </summary>
        /// <returns>学生总数量</returns>
        public int GetStudentCount()
        {
            return Convert.ToInt32(GetTable("select count(*) from StudentInfo").Rows[0][0]);
        }

        /// <summary>
        /// 指定套卷的学生总数量
        /// </summary>
        /// <param name="sID">套卷ID</param>
        /// <param name="paperList">试卷列表集合</param>
        /// <returns>学生总数量</returns>
        public int GetStudentCount(Guid sID, ref List<string> paperList)
        {
            // Both results come from the same session rows, de-duplicated in memory. A student
            // with several sessions counts once, and the paper list holds each PaperNum once.
            DataTable dt = GetTable("select StudentNumber, PaperNum from SessionInfo where ExamSolution=@p0", sID);
            paperList = dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["PaperNum"])).Distinct().ToList();
            return dt.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["StudentNumber"])).Distinct().Count();
        }

        /// <summary>
        /// 获取系数据集合
        /// </summary>
        /// <param name="collegeList">系数据集合</param>
        public void GetCollege(ref List<string> collegeList)
        {
            // Distinct college values, sorted, excluding nulls and empty strings.
            collegeList = Distinct(STUDENT_COLLEGE_COLUMN_NAME);
        }

        /// <summary>
        /// 学生级别分布
        /// </summary>
        /// <param name="facultyList">专业列表</param>
        public void GetFaculty(ref List<string> facultyList)
        {
            // Distinct faculty values, sorted, excluding nulls and empty strings.
            facultyList = Distinct(STUDENT_FACULTY_COLUMN_NAME);
        }

        /// <summary>
        /// 获取系班级集合
        /// </summary>
        /// <param name="classList">班级列表</param>
        public void GetClass(ref List<string> classList)
        {
            // Distinct class values, sorted, excluding nulls and empty strings.
            classList = Distinct(STUDENT_CLASS_COLUMN_NAME);
        }

        /// <summary>
        /// 学生系班级集合
        /// </summary>
        /// <param name="collegeList">系表</param>
        /// <param name="facultyList">专业表</param>
        /// <param name="classList">班级表</param>
        public void GetCFC(ref List<string> collegeList, ref List<string> facultyList, ref List<string> classList)
        {
            // Runs three separate queries, each with its own connection.
            GetCollege(ref collegeList);
            GetFaculty(ref facultyList);
            GetClass(ref classList);
        }

        /// <summary>
        /// 查找学生
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="stuDT">学生数据表</param>
        public void SearchStudent(string condition, ref DataTable stuDT)
        {
            // Matches the text anywhere in the number or the name. Any % or _ typed by the user
            // acts as a LIKE wildcard.
            stuDT = GetTable("select * from StudentInfo where " + STUDENT_NUMBER_COLUMN_NAME + " like @p0 or " + STUDENT_NAME_COLUMN_NAME + " like @p0", "%" + condition + "%");
        }

        /// <summary>
        /// 得到学生的做题情况
        /// </summary>
        /// <param name="studentNumber">学号</param>
        /// <param name="dt">数据表</param>
        public void GetStudentSolution(ref string studentNumber, out DataTable dt)
        {
            // The inner join to SolutionInfo drops sessions whose solution no longer exists; rows
            // are ordered oldest first.
            dt = GetTable(SessionSelect + " where s.StudentNumber=@p0 order by s.StartTime", studentNumber);
        }

        /// <summary>
        /// 得到学生的练习情况
        /// </summary>
        /// <param name="studentNumber">学生学号</param>
        /// <param name="dt">数据表</param>
        public void GetExerciseOnStudent(ref string studentNumber, out DataTable dt)
        {
            // The mode is passed as its integer value, matching how UseMode is compared in SQL.
            dt = GetTable(SessionSelect + " where s.StudentNumber=@p0 and so.UseMode=@p1 order by s.StartTime", studentNumber, (int)SolutionUseMode.SUM_EXERCISE);
        }

        /// <summary>
        /// 得到某考试的学生
        /// </summary>
        /// <param name="ExamName">考试名称</param>
        /// <param name="dt">数据表</param>
        public void GetExamStudent(ref string ExamName, out DataTable dt)
        {
            // Returns one row per matching session, so a student with several sessions in that
            // exam appears several times.
            dt = GetTable("select st.*, s.Score, s.StartTime, s.EndTime from StudentInfo st join SessionInfo s on s.StudentNumber=st." + STUDENT_NUMBER_COLUMN_NAME
                          + " join SolutionInfo so on so.id=s.ExamSolution where so.SolutionName=@p0", ExamName);
        }

        /// <summary>
        /// 得到某考试的学生
        /// </summary>
        /// <param name="ExamName">考试名称</param>
        /// <param name="dt">数据表</param>
        /// <param name="ti">课程信息</param>
        public void GetExamStudent(ref string ExamName, out DataTable dt, CourseStudentInfo ti)
        {
            // When isAdmin is true, the bit parameter makes @p1=1 true and every teacher's
            // students are returned; otherwise only rows for ti.teacher are returned.
            dt = GetTable("select st.*, s.Score, s.StartTime, s.EndTime from StudentCourseInfo st join SessionInfo s on s.StudentNumber=st." + STUDENT_NUMBER_COLUMN_NAME
                          + " join SolutionInfo so on so.id=s.ExamSolution where so.SolutionName=@p0 and (@p1=1 or st.teacher=@p2)", ExamName, ti.isAdmin, ti.teacher);
        }
        /// <summary>
        /// 获得正规考试的学生
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetStudentInTasking(out DataTable dt)
        {
            // distinct collapses a student's many task-mode sessions into a single row of student
            // columns.
            dt = GetTable("select distinct st.* from StudentInfo st join SessionInfo s on s.StudentNumber=st." + STUDENT_NUMBER_COLUMN_NAME
                          + " join SolutionInfo so on so.id=s.ExamSolution where so.UseMode=@p0", (int)SolutionUseMode.SUM_TASK);
        }

        /// <summary>
        /// 认证无纸化考试学生
        /// </summary>
        /// <param name="sName">考试名称</param>
        /// <param name="dt">数据表</param>
        public void GetExerciseStudent(ref string sName, out DataTable dt)
        {
            // Same join as GetExamStudent, limited to exercise-mode solutions.
            dt = GetTable("select st.*, s.Score, s.StartTime, s.EndTime from StudentInfo st join SessionInfo s on s.StudentNumber=st." + STUDENT_NUMBER_COLUMN_NAME
                          + " join SolutionInfo so on so.id=s.ExamSolution where so.SolutionName=@p0 and so.UseMode=@p1", sName, (int)SolutionUseMode.SUM_EXERCISE);
        }

        /// <summary>
        /// 得到所有的数据信息
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetAllStudentInfo(ref DataTable dt)
        {
            dt = GetTable("select * from StudentInfo order by " + STUDENT_NUMBER_COLUMN_NAME);
        }

        /// <summary>
        /// 得到所有学生信息
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetAllStudentBaseInfo(ref DataTable dt)
        {
            // Returns only the six basic columns, which keeps the photo column out of the result.
            dt = GetTable("select " + BaseColumns + " from StudentInfo order by " + STUDENT_NUMBER_COLUMN_NAME);
        }

        /// <summary>
        /// 获取除课程学生信息
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="ti">课程信息</param>
        public void GetAllStudentBaseInfo(ref DataTable dt, CourseStudentInfo ti)
        {
            // Returns full course records; admins see all teachers' students.
            dt = GetTable("select * from StudentCourseInfo where (@p0=1 or teacher=@p1) order by " + STUDENT_NUMBER_COLUMN_NAME, ti.isAdmin, ti.teacher);
        }

        /// <summary>
        /// 查询已有照片的学生列表
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="haved">0【无照片】1【有照片】</param>
        public void SelectStudentPhoto(ref DataTable dt, int haved)
        {
            // Any value other than 1 selects students without a photo.
            dt = GetTable("select " + BaseColumns + " from StudentInfo where " + STUDENT_PHOTO_COLUMN_NAME + (haved == 1 ? " is not null" : " is null"));
        }
        /// <summary>
        /// 获得学生集的数据信息
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetAllStudentNumberInfo(ref DataTable dt)
        {
            dt = GetTable("select " + STUDENT_ID_COLUMN_NAME + "," + STUDENT_NUMBER_COLUMN_NAME + "," + STUDENT_NAME_COLUMN_NAME + " from StudentInfo order by " + STUDENT_NUMBER_COLUMN_NAME);
        }

        /// <summary>
        /// 单个条件精确或模糊查找
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="colName">列名</param>
        /// <param name="fuzzy">True为模糊查找，false为精确查找</param>
        /// <param name="colValue">匹配字符串</param>
        public void GetSingleConditionStudentBaseInfo(ref DataTable dt, string colName, bool fuzzy, string colValue)
        {
            // The fuzzy flag decides both the operator and whether the value is wrapped in % for a
            // contains-match.
            dt = GetTable("select * from StudentInfo where " + Condition(colName, fuzzy), fuzzy ? "%" + colValue + "%" : colValue);
        }

        /// <summary>
        /// 多条件精确或模糊查找
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="where">查询条件</param>
        public void GetStudentMutiSearchBaseInfo(ref DataTable dt, string where)
        {
            dt = GetTable("select * from StudentInfo where " + where);
        }

        /// <summary>
        /// 单个条件精确或模糊查找u
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="colName">列名</param>
        /// <param name="fuzzy">True为模糊查找，false为精确查找</param>
        /// <param name="colValue">匹配字符串</param>
        /// <param name="ti">课程信息</param>
        public void GetStudentSingleCondition(ref DataTable dt, string colName, bool fuzzy, string colValue, CourseStudentInfo ti)
        {
            // @p0 and @p1 already carry isAdmin and teacher here, so Condition's value placeholder
            // is renamed to @p2 and the value is passed third. For example, column "name" with
            // fuzzy set gives "[name] like @p2 and (@p0=1 or teacher=@p1)".
            dt = GetTable("select * from StudentCourseInfo where " + Condition(colName, fuzzy).Replace("@p0", "@p2") + " and (@p0=1 or teacher=@p1)",
                          ti.isAdmin, ti.teacher, fuzzy ? "%" + colValue + "%" : colValue);
        }

        /// <summary>
        /// 多条件精确或模糊查找u
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="where">查询条件</param>
        /// <param name="ti">课程信息</param>
        public void GetStudentMutiSearchCourseInfo(ref DataTable dt, string where, CourseStudentInfo ti)
        {
            // The parentheses keep an OR inside the caller's condition from binding looser than
            // the teacher filter.
            dt = GetTable("select * from StudentCourseInfo where (" + where + ") and (@p0=1 or teacher=@p1)", ti.isAdmin, ti.teacher);
        }

        /// <summary>
        /// 得到学生的照片
        /// </summary>
        /// <param name="studentID">学生ID</param>
        /// <param name="photo">学生图像字节流</param>
		public void GetStudentPhoto(Guid studentID, ref byte[] photo)
        {
            DataTable dt = GetTable("select " + STUDENT_PHOTO_COLUMN_NAME + " from StudentInfo where " + STUDENT_ID_COLUMN_NAME + "=@p0", studentID);
            // Returns null both when the student is missing and when the stored photo is null.
            photo = dt.Rows.Count == 0 ? null : dt.Rows[0][0] as byte[];
        }

        /// <summary>
        /// 得到学生的信息
        /// </summary>
        /// <param name="StudentNumber">学生的学号</param>
        /// <param name="si">学生信息</param>
        public void GetStudentInfoFromStudentNumber(string StudentNumber, ref StudentInfo si)
        {
            DataTable dt = GetTable("select * from StudentInfo where " + STUDENT_NUMBER_COLUMN_NAME + "=@p0", StudentNumber);
            // si is replaced only when a row matches. Otherwise it keeps what the caller passed
            // in, which the import and register paths test through StudentID.
            if (dt.Rows.Count > 0) si = ReadStudent(dt.Rows[0]);
        }

        /// <summary>
        /// 得到课程学生的信息
        /// </summary>
        /// <param name="Courseno">学生的课程号</param>
        /// <param name="si">学生信息</param>
        public void GetCourseStudentInfo(int Courseno, ref StudentInfo si)
        {
            DataTable dt = GetTable("select * from StudentCourseInfo where " + STUDENT_COURSENO_COLUMN_NAME + "=@p0", Courseno);
            // Reads a course row into a StudentInfo. Its courseno value lands in the Courseno text
            // field, and fields absent from the course table come back as "".
            if (dt.Rows.Count > 0) si = ReadStudent(dt.Rows[0]);
        }
        /// <summary>
        /// 遍历方法
        /// </summary>
        /// <param name="kvl">列集字典</param>
        public void CycleSelect(ref Dictionary<string, string> kvl)
        {
            // Constants are returned by reflection as public static fields, so each
            // STUDENT_*_COLUMN_NAME constant is added under its field name. For example, the key
            // STUDENT_NAME_COLUMN_NAME maps to "name". Existing keys with those names are
            // overwritten.
            foreach (FieldInfo f in typeof(StudentManager).GetFields(BindingFlags.Public | BindingFlags.Static))
                if (f.Name.StartsWith("STUDENT_") && f.Name.EndsWith("_COLUMN_NAME")) kvl[f.Name] = (string)f.GetValue(null);
        }

        /// <summary>
        /// 得到学生数据信息【以学号或姓名查询】
        /// </summary>
        /// <param name="studentNumber">学号</param>
        /// <param name="stuName">姓名</param>
        /// <param name="si">学生信息集</param>
        public void GetStuOnNumName(string studentNumber, string stuName, ref StudentInfo si)
        {
            // Matches on either value, and only the first returned row is used. A name shared by
            // another student can therefore fill si with that student when the number finds
            // nothing.
            DataTable dt = GetTable("select * from StudentInfo where " + STUDENT_NUMBER_COLUMN_NAME + "=@p0 or " + STUDENT_NAME_COLUMN_NAME + "=@p1", studentNumber, stuName);
            if (dt.Rows.Count > 0) si = ReadStudent(dt.Rows[0]);
        }
    }
}
