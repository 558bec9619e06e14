namespace Question
{
    /// <summary>
    ///     枚举题目的题库类型
    /// </summary>
    public enum QuestionGroupType : short
    {
        /// <summary>
        ///     Word操作题库指数
        /// </summary>
        QGT_OFFICE_WORD,

        /// <summary>
        ///     Excel操作题库指数
        /// </summary>
        QGT_OFFICE_EXCEL,

        /// <summary>
        ///     PowerPoint操作题库指数
        /// </summary>
        QGT_OFFICE_POWERPOINT,

        /// <summary>
        ///     Access操作题库指数
        /// </summary>
        QGT_OFFICE_ACCESS,

        /// <summary>
        ///     Windows操作题库指数
        /// </summary>
        QGT_WINDOWS_OPERCTIVE,

        /// <summary>
        ///     模拟考试题库指数
        /// </summary>
        QGT_NET_OPERCTIVE,

        /// <summary>
        ///     计算机基础题库指数
        /// </summary>
        QGT_COMPUTER_BASE,

        /// <summary>
        ///     标准C程序题库指数
        /// </summary>
        QGT_C,

        /// <summary>
        ///     C++程序题库指数
        /// </summary>
        QGT_CPLUS,

        /// <summary>
        ///     C#程序题库指数
        /// </summary>
        QGT_CSHARP,

        /// <summary>
        ///     VC++程序题库指数
        /// </summary>
        QGT_CPLUS_NET,

        /// <summary>
        ///     二级Office操作题库指数
        /// </summary>
        QGT_OFFICELEVELTWO,

        /// <summary>
        /// The explicit 19 leaves 12 to 18 unused. QGT_VISUALBASIC6 and QGT_VISUALBASIC_NET get 20
        /// and 21 only because they follow this member, so moving, removing or renumbering it
        /// shifts their values. Any stored short for them would then read as a different subject.
        /// default(QuestionGroupType) is QGT_OFFICE_WORD, at 0.
        /// </summary>
        QGT_WPSOFFICE = 19,

        /// <summary>
        ///     Visual Basic 6程序题库指数
        /// </summary>
        QGT_VISUALBASIC6,

        /// <summary>
        ///     Visual Basic .net程序题库指数
        /// </summary>
        QGT_VISUALBASIC_NET,

        /// <summary>
        /// Gets 22 from its place after QGT_VISUALBASIC_NET. 23 to 25 are unused and QGT_WINDOWS10
        /// is pinned at 26, so a member inserted here without a value takes 23. Four or more
        /// inserted without values would reach 26 and duplicate QGT_WINDOWS10, which C# accepts for
        /// enums without any warning.
        /// </summary>
        QGT_WPSOFFICEHLEVEL,

        /// <summary>
        ///     Windows 10操作题库指数
        /// </summary>
        QGT_WINDOWS10 = 26,

        /// <summary>
        ///     Visual FoxPro 6程序题库指数
        /// </summary>
        QGT_VISUALFOXPRO6 = 30,

        /// <summary>
        ///     Visual FoxPro 9.0程序题库指数
        /// </summary>
        QGT_VISUALFOXPRO9,

        /// <summary>
        ///     FrontPage操作题库指数
        /// </summary>
        QGT_FRONTPAGE = 40,

        /// <summary>
        ///     dreamWeaver操作题库指数
        /// </summary>
        QGT_DREAMWEAVER,

        /// <summary>
        ///     Java程序题库指数
        /// </summary>
        QGT_JAVA = 50,

        /// <summary>
        ///     高等数学A2题库指数
        /// </summary>
        QGT_ADVANCEDMATH_A2,

        /// <summary>
        ///     高等数学B题库指数
        /// </summary>
        QGT_ADVANCEDMATH_B,

        /// <summary>
        ///     线性代数题库指数
        /// </summary>
        QGT_LINEARALGEBRA,

        /// <summary>
        ///     离散数学题库指数
        /// </summary>
        QGT_DISCRETEMATH,

        /// <summary>
        ///     SQLServer操作题库指数
        /// </summary>
        QGT_MSSQL,

        /// <summary>
        ///     大学物理题库指数
        /// </summary>
        QGT_COLLEGEPHYSICS,

        /// <summary>
        ///     马克思主义基本原理概论题库指数
        /// </summary>
        QGT_MARX,

        /// <summary>
        ///     毛泽东思想和中国特色社会主义理论体系概论题库指数
        /// </summary>
        QGT_THOUGHT,

        /// <summary>
        ///     信息检索与利用题库指数
        /// </summary>
        QGT_INFORMATION = 60,

        /// <summary>
        ///     python程序题库指数
        /// </summary>
        QGT_PYTHON = 66,

        /// <summary>
        ///     PEP Pre-starters 题库指数
        /// </summary>
        QGT_PRESTARTERS = 81,

        /// <summary>
        ///     新概念英语题库指数
        /// </summary>
        QGT_NEWHORIZONENG,

        /// <summary>
        ///     口译题库指数
        /// </summary>
        QGT_INTERPRETATION = 90,

        /// <summary>
        ///     英语一级题库指数
        /// </summary>
        QGT_ENGLEVELONE,

        /// <summary>
        ///     英语二级题库指数
        /// </summary>
        QGT_ENGLEVELTWO,

        /// <summary>
        ///     英语三级题库指数
        /// </summary>
        QGT_ENGLEVELTHREE,

        /// <summary>
        ///     英语四级题库指数
        /// </summary>
        QGT_ENGLEVELFOUR,

        /// <summary>
        ///     英语五级题库指数
        /// </summary>
        QGT_ENGLEVELFIVE,

        /// <summary>
        ///     英语六级题库指数
        /// </summary>
        QGT_ENGLEVELSIX,

        /// <summary>
        ///     英语口语题库指数
        /// </summary>
        QGT_ENGLISTH,

        /// <summary>
        ///     ***健康教育题库指数
        /// </summary>
        QGT_HEALTHEDUCATION,

        /// <summary>
        ///     自定义科目题库
        /// </summary>
        QGT_CUSTOM,

        /// <summary>
        ///     解析几何题库指数
        /// </summary>
        QGT_ANALYTIC_GEOMETRY = 151,

        /// <summary>
        ///     高级通信原理题库指数
        /// </summary>
        QGT_COMMUNICATION_THEORY = 161
    }
}
