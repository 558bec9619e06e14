using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DataAccessLayer;
using FileSystem;
using Encryption;
using Question;
using Solution;
using Solution.Mark;
using Solution.PrintScanMark;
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
            this.databaseConString = infoDBConString;
        }

        /// <summary>
        /// 掩码
        /// </summary>
        /// <param name="info">相应的信息</param>
        private void MaskField(ref StudentInfo info)
        {
        }

        /// <summary>
        /// 课程学生掩码
        /// </summary>
        /// <param name="info">相应的信息</param>
        private void MaskField(ref StudentCourseInfo info)
        {
        }

        /// <summary>
        /// 添加更多学生列
        /// </summary>
        /// <param name="columnCollection">学生数据表列集合</param>
        private void AddMoreInfoColumns(DataColumnCollection columnCollection)
        {
        }

        /// <summary>
        /// 添加更多学生列[课程信息]
        /// </summary>
        /// <param name="columnCollection">学生数据表列集合</param>
        private void AddMoreInfoColumns_Course(DataColumnCollection columnCollection)
        {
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
            return null;
        }

        private string FormatText(string text)
        {
            return null;
        }

        private string CleanText(string text)
        {
            return null;
        }

        /// <summary>
        /// 读取Excel学生信息数据
        /// </summary>
        /// <param name="xlsFile">Excel文件</param>
        /// <returns>Excel中的学生信息</returns>
        public DataSet ReadXlsStudentInfo(string xlsFile)
        {
            return null;
        }

        /// <summary>
        /// 检查导入的学生文件是否合法
        /// </summary>
        /// <param name="xlsFile">导入的学生文件</param>
        /// <returns>合法true,否则false</returns>
        public bool CheckColumns(string xlsFile)
        {
            return true;
        }

        /// <summary>
        /// 读取Excel上课学生数据
        /// </summary>
        /// <param name="xlsFile">Excel文件</param>
        /// <returns>Excel中的学生成绩信息</returns>
        public DataSet ReadXlsExamStudent(string xlsFile)
        {
            return null;
        }

        /// <summary>
        /// 读取Excel学号的考试学生数据
        /// </summary>
        /// <param name="xlsFile">Excel文件</param>
        /// <returns>Excel中的学生成绩信息</returns>
        public DataSet ReadXlsExamStudentNumber(string xlsFile)
        {
            return null;
        }

        /// <summary>
        /// 检查考试可以导入文件是否合法[上课记录]
        /// </summary>
        /// <param name="xlsFile">导入的成绩文件</param>
        /// <returns>合法true,否则false</returns>
        public bool CheckExamFileColumns(string xlsFile)
        {
            return true;
        }

        /// <summary>
        /// 检查考试可以导入文件是否合法[学号]
        /// </summary>
        /// <param name="xlsFile">导入的成绩文件</param>
        /// <returns>合法true,否则false</returns>
        public bool CheckExamFileStudentNumberColumns(string xlsFile)
        {
            return true;
        }

        /// <summary>
        /// 将学生数据导入到库中
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        public void InportStudentinfo(DataTable infoDataTable, InportExportStudentSameNumberState iesss)
        {
        }

        /// <summary>
        /// 将学生成绩数据导入到库中[上课记录]
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        /// <param name="ti">课程信息</param>
        public void InportStudentCourseinfo(DataTable infoDataTable, InportExportStudentSameNumberState iesss, CourseStudentInfo ti)
        {
        }

        /// <summary>
        /// 将学生数据导入到库中
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        public void InportStudentNumber(DataTable infoDataTable, InportExportStudentSameNumberState iesss)
        {
        }

        /// <summary>
        /// 将学生成绩数据导入到库中[学号形式]
        /// </summary>
        /// <param name="infoDataTable">学生数据表</param>
        /// <param name="iesss">学号相同处理方式</param>
        /// <param name="ti">课程信息</param>
        public void InportStudentNumberCourse(DataTable infoDataTable, InportExportStudentSameNumberState iesss, CourseStudentInfo ti)
        {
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
        }

        /// <summary>
        /// 判断当前是否是正常的题型
        /// </summary>
        /// <param name="qtype">题型</param>
        /// <returns>正常者返回true,否则false</returns>
        private bool IsNormalQuestion(string qtype)
        {
            return true;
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
        }

        /// <summary>
        /// 获取题干中的题号
        /// </summary>
        /// <param name="strName">题干</param>
        /// <returns>题号</returns>
        public string subStr(string strName)
        {
            return null;
        }

        /// <summary>
        /// 对Excel中的列名处理
        /// </summary>
        /// <param name="columnName">原Excel中的列名</param>
        /// <returns>小于65个字符的列名</returns>
        private string GetExcelRealshortColumns(string columnName){
            return null;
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
        }

        /// <summary>
        /// 导入学生照片
        /// </summary>
        /// <param name="PhotoFolderPath">导入照片文件夹路径</param>
        /// <param name="prefixLength">照片文件名中不能使用的前n个字符</param>
        /// <param name="iesss">学号相同处理方式</param>
        public void InportStudentPhoto(string PhotoFolderPath, int prefixLength, InportExportStudentSameNumberState iesss)
        {
        }

        /// <summary>
        /// 获得不带后缀名的文件名称
        /// </summary>
        /// <param name="fileNameStringWithExt">带后缀名的文件名称</param>
        /// <returns>文件名</returns>
        private string GetFileNameWithoutExt(string fileNameStringWithExt)
        {
            return null;
        }

        /// <summary>
        /// 获得不带后缀名的文件夹绝对路径
        /// </summary>
        /// <param name="path">文件夹绝对路径</param>
        /// <returns>文件夹绝对路径</returns>
        private string DelPathEndSplitChar(string path)
        {
            return null;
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
        }

        /// <summary>
        /// 将byte写入文件
        /// </summary>
        /// <param name="pReadByte">流</param>
        /// <param name="fileName">文件</param>
        /// <returns>成功返回true,否则返回false</returns>
        public static bool WriteByteToFile(byte[] pReadByte, string fileName)
        {
            return true;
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
            return null;
        }

        /// <summary>
        /// 切换文件扩展名
        /// </summary>
        /// <param name="fileName">文件名称</param>
        /// <param name="extensionName">新的扩展名</param>
        /// <returns>新的文件名称</returns>
        private string ChangeFileExtension(string fileName, string extensionName)
        {
            return null;
        }

        private static void MoveFile(string sourceFile, string targetFile)
        {
        }

        /// <summary>
        /// 添加学生
        /// </summary>
        /// <param name="si">学生信息</param>
        public void AddStudent(ref StudentInfo si)
        {
        }

        /// <summary>
        /// 添加学生
        /// </summary>
        /// <param name="si">学生课程信息</param>
        public void AddStudent(ref StudentCourseInfo si)
        {
        }

        /// <summary>
        /// 录入学生(原来不存在的则添加，存在的则更新)
        /// </summary>
        /// <param name="si">学生信息</param>
        /// <param name="checkState">如果为true则为数据检查开启状态，为false则检查关闭状态</param>
        public void RegisterStudent(ref StudentInfo si, bool checkState)
        {
        }

        /// <summary>
        /// 更新学生
        /// </summary>
        /// <param name="si">学生信息</param>
        public void UpdateStudent(ref StudentInfo si)
        {
        }

        /// <summary>
        /// 更新学生 [上课记录]
        /// </summary>
        /// <param name="si">学生信息</param>
        public void UpdateStudent(ref StudentCourseInfo si)
        {
        }

        /// <summary>
        /// 更新学生 [上课记录]
        /// </summary>
        /// <param name="si">学生信息</param>
        public void UpdateStudent_StudentNumber(ref StudentInfo si)
        {
        }

        /// <summary>
        /// 修改学生对应的考试状态
        /// </summary>
        /// <param name="stuIDList">学生id集合</param>
        /// <param name="check">考试状态</param>
        public void UpdateStudentCheck(List<Guid> stuIDList, bool check)
        {
        }

        /// <summary>
        /// 获取最后一次答题的时间与次数
        /// </summary>
        /// <param name="si">学生信息</param>
        public void GetStudentHasSolution(ref StudentInfo si)
        {
        }

        /// <summary>
        /// 删除学生
        /// </summary>
        /// <param name="studentID">学生ID</param>
        public void DeleteStudent(Guid studentID)
        {
        }

        /// <summary>
        /// 删除所有学生数据
        /// </summary>
        /// <param name="GuidList">学生唯一标识数据集合</param>
        public void DeleteAllStudent(List<String> GuidList)
        {
        }

        /// <summary>
        /// 删除信息数据库中所有数据
        /// </summary>
        /// <param name="GuidList">学生唯一标识数据集合</param>
        public void DeleteInfoAllData(List<String> GuidList)
        {
        }
        /// <summary>
        /// 删除学生
        /// </summary>
        /// <param name="studentNumberList">学生学号</param>
        /// <param name="delforce">是否强行删除【删除机考成绩内容,true表示删除】</param>
        /// <param name="group">学生分组标识【1表示按题记录相关数据,0表示按学生记录相关数据】</param>
        public void DeleteStudentList(List<String> studentNumberList, bool delforce, int group)
        {
        }

        /// <summary>
        /// 编辑学生密码
        /// </summary>
        /// <param name="studentID">学生ID</param>
        /// <param name="newPassword">新密码</param>
        public void EditorPassword(Guid studentID, ref string newPassword)
        {
        }

        /// <summary>
        /// 编辑多名学生密码
        /// </summary>
        /// <param name="studentIDList">学生ID表</param>
        /// <param name="newPassword">新密码</param>
        public void EditorPassword(List<Guid> studentIDList, string newPassword)
        {
        }

        /// <summary>
        /// 学生总数量
        /// </summary>
        /// <returns>学生总数量</returns>
        public int GetStudentCount()
        {
            return 0;
        }

        /// <summary>
        /// 指定套卷的学生总数量
        /// </summary>
        /// <param name="sID">套卷ID</param>
        /// <param name="paperList">试卷列表集合</param>
        /// <returns>学生总数量</returns>
        public int GetStudentCount(Guid sID, ref List<string> paperList)
        {
            return 0;
        }

        /// <summary>
        /// 获取系数据集合
        /// </summary>
        /// <param name="collegeList">系数据集合</param>
        public void GetCollege(ref List<string> collegeList)
        {
        }

        /// <summary>
        /// 学生级别分布
        /// </summary>
        /// <param name="facultyList">专业列表</param>
        public void GetFaculty(ref List<string> facultyList)
        {
        }

        /// <summary>
        /// 获取系班级集合
        /// </summary>
        /// <param name="classList">班级列表</param>
        public void GetClass(ref List<string> classList)
        {
        }

        /// <summary>
        /// 学生系班级集合
        /// </summary>
        /// <param name="collegeList">系表</param>
        /// <param name="facultyList">专业表</param>
        /// <param name="classList">班级表</param>
        public void GetCFC(ref List<string> collegeList, ref List<string> facultyList, ref List<string> classList)
        {
        }

        /// <summary>
        /// 查找学生
        /// </summary>
        /// <param name="condition">查询条件</param>
        /// <param name="stuDT">学生数据表</param>
        public void SearchStudent(string condition, ref DataTable stuDT)
        {
        }

        /// <summary>
        /// 得到学生的做题情况
        /// </summary>
        /// <param name="studentNumber">学号</param>
        /// <param name="dt">数据表</param>
        public void GetStudentSolution(ref string studentNumber, out DataTable dt)
        {
        }

        /// <summary>
        /// 得到学生的练习情况
        /// </summary>
        /// <param name="studentNumber">学生学号</param>
        /// <param name="dt">数据表</param>
        public void GetExerciseOnStudent(ref string studentNumber, out DataTable dt)
        {
        }

        /// <summary>
        /// 得到某考试的学生
        /// </summary>
        /// <param name="ExamName">考试名称</param>
        /// <param name="dt">数据表</param>
        public void GetExamStudent(ref string ExamName, out DataTable dt)
        {
        }

        /// <summary>
        /// 得到某考试的学生
        /// </summary>
        /// <param name="ExamName">考试名称</param>
        /// <param name="dt">数据表</param>
        /// <param name="ti">课程信息</param>
        public void GetExamStudent(ref string ExamName, out DataTable dt, CourseStudentInfo ti)
        {
        }
        /// <summary>
        /// 获得正规考试的学生
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetStudentInTasking(out DataTable dt)
        {
        }

        /// <summary>
        /// 认证无纸化考试学生
        /// </summary>
        /// <param name="sName">考试名称</param>
        /// <param name="dt">数据表</param>
        public void GetExerciseStudent(ref string sName, out DataTable dt)
        {
        }

        /// <summary>
        /// 得到所有的数据信息
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetAllStudentInfo(ref DataTable dt)
        {
        }

        /// <summary>
        /// 得到所有学生信息
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetAllStudentBaseInfo(ref DataTable dt)
        {
        }

        /// <summary>
        /// 获取除课程学生信息
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="ti">课程信息</param>
        public void GetAllStudentBaseInfo(ref DataTable dt, CourseStudentInfo ti)
        {
        }

        /// <summary>
        /// 查询已有照片的学生列表
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="haved">0【无照片】1【有照片】</param>
        public void SelectStudentPhoto(ref DataTable dt, int haved)
        {
        }
        /// <summary>
        /// 获得学生集的数据信息
        /// </summary>
        /// <param name="dt">数据表</param>
        public void GetAllStudentNumberInfo(ref DataTable dt)
        {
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
        }

        /// <summary>
        /// 多条件精确或模糊查找
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="where">查询条件</param>
        public void GetStudentMutiSearchBaseInfo(ref DataTable dt, string where)
        {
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
        }

        /// <summary>
        /// 多条件精确或模糊查找u
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <param name="where">查询条件</param>
        /// <param name="ti">课程信息</param>
        public void GetStudentMutiSearchCourseInfo(ref DataTable dt, string where, CourseStudentInfo ti)
        {
        }

        /// <summary>
        /// 得到学生的照片
        /// </summary>
        /// <param name="studentID">学生ID</param>
        /// <param name="photo">学生图像字节流</param>
		public void GetStudentPhoto(Guid studentID, ref byte[] photo)
        {
        }

        /// <summary>
        /// 得到学生的信息
        /// </summary>
        /// <param name="StudentNumber">学生的学号</param>
        /// <param name="si">学生信息</param>
        public void GetStudentInfoFromStudentNumber(string StudentNumber, ref StudentInfo si)
        {
        }

        /// <summary>
        /// 得到课程学生的信息
        /// </summary>
        /// <param name="Courseno">学生的课程号</param>
        /// <param name="si">学生信息</param>
        public void GetCourseStudentInfo(int Courseno, ref StudentInfo si)
        {
        }
        /// <summary>
        /// 遍历方法
        /// </summary>
        /// <param name="kvl">列集字典</param>
        public void CycleSelect(ref Dictionary<string, string> kvl)
        {
        }

        /// <summary>
        /// 得到学生数据信息【以学号或姓名查询】
        /// </summary>
        /// <param name="studentNumber">学号</param>
        /// <param name="stuName">姓名</param>
        /// <param name="si">学生信息集</param>
        public void GetStuOnNumName(string studentNumber, string stuName, ref StudentInfo si)
        {
        }
    }
}
