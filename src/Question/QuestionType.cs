namespace Question
{
    /// <summary>
    ///     操作题题目style
    /// </summary>
    public enum QuestionType : short
    {
        /// <summary>
        ///     填空题
        /// </summary>
        QT_FILL,

        /// <summary>
        ///     单项选择题
        /// </summary>
        QT_RADIO,

        /// <summary>
        ///     多选选择题
        /// </summary>
        QT_CHECK,

        /// <summary>
        ///     判断选择题
        /// </summary>
        QT_YESNO,

        /// <summary>
        ///     Windows/文件管理
        /// </summary>
        QT_WINDOWS_FILE,

        /// <summary>
        ///     Windows/系统设置/显示
        /// </summary>
        QT_WINDOWS_DISPLAY_SETTING,

        /// <summary>
        ///     Windows/系统设置/本地连接
        /// </summary>
        QT_WINDOWS_LOCAL_CONNECTION,

        /// <summary>
        ///     操作题/汉字录入
        /// </summary>
        QT_TYPING,

        /// <summary>
        ///     操作题/C语言程序录入
        /// </summary>
        QT_C_TYPING,

        /// <summary>
        ///     操作题/C++实验题录入
        /// </summary>
        QT_CE_TYPING,

        /// <summary>
        ///     Office操作题
        /// </summary>
        QT_OFFICE_OPERCTIVE,

        /// <summary>
        ///     Outlook设置
        /// </summary>
        QT_OUTLOOK,

        /// <summary>
        ///     Internet Explorer题
        /// </summary>
        QT_INTERNET_EXPLORER,

        /// <summary>
        ///     Windows/任务栏和开始菜单/属性窗口
        /// </summary>
        QT_WINDOWS_TASK_BAR,

        /// <summary>
        ///     Windows/设备与打印机
        /// </summary>
        QT_WINDOWS_PRINTER_SETTING,

        /// <summary>
        ///     Windows/语言栏/首选项
        /// </summary>
        QT_WINDOWS_IME_SETTING,

        /// <summary>
        ///     Internet Explorer设置
        /// </summary>
        QT_INTERNET_EXPLORER_SETTING,

        /// <summary>
        ///     HTML设计
        /// </summary>
        QT_HTML_OPERCTIVE,

        /// <summary>
        ///     Windows区域和语言选项
        /// </summary>
        QT_WINDOWS_AREA_LANGUAGE,

        /// <summary>
        ///     三级和二级 - 配对选择 - 复选
        /// </summary>
        QT_PEIDUICHECK,

        /// <summary>
        ///     三级和二级 - 配对选择 - 单选
        /// </summary>
        QT_PEIDUIRADIO,

        /// <summary>
        ///     Windows程序与功能
        /// </summary>
        QT_WINDOWS_PROGRAM_FUNCTION,

        /// <summary>
        ///     Windows操作题
        /// </summary>
        QT_WINDOWS_OPERATION,

        /// <summary>
        ///     IE浏览器操作题
        /// </summary>
        QT_IE_WEB_OPERATION = 25,

        /// <summary>
        ///     计算机网络操作题
        /// </summary>
        QT_NETWORK_OPERATION,

        /// <summary>
        ///     程序改错题
        /// </summary>
        QT_PROCEDURE = 30,

        /// <summary>
        ///     程序改错退部分
        /// </summary>
        QT_PROCEDURE_ERROR,

        /// <summary>
        ///     程序填空
        /// </summary>
        QT_PROCEDURE_FILL,

        /// <summary>
        ///     综合应用 (窗体布局)
        /// </summary>
        QT_PROCEDURE_FORM_LAYOUT,

        /// <summary>
        ///     综合应用-main方法
        /// </summary>
        QT_PROCEDURE_APPLY,

        /// <summary>
        ///     综合应用-类定义
        /// </summary>
        QT_CPLUS_APPLY,

        /// <summary>
        ///     小程序
        /// </summary>
        QT_PROGRAM,

        /// <summary>
        ///     小程序描述题
        /// </summary>
        QT_PROGRAM_ERROR,

        /// <summary>
        ///     英语配对
        /// </summary>
        QT_E_PEIDUI,

        /// <summary>
        ///     英语快速阅读
        /// </summary>
        QT_E_KSYD,

        /// <summary>
        ///     英语阅读理解
        /// </summary>
        QT_E_YDLJ,

        /// <summary>
        ///     一级英语完形答阅读
        /// </summary>
        QT_E_CLOZE,

        /// <summary>
        ///     一级英语英译汉
        /// </summary>
        QT_E_YYH,

        /// <summary>
        ///     一级英语汉译英
        /// </summary>
        QT_E_HYY,

        /// <summary>
        ///     一级英语写出下列单词的相应形式
        /// </summary>
        QT_E_XCTK,

        /// <summary>
        ///     一级英语听力考试卷
        /// </summary>
        QT_E_LISTEN,

        /// <summary>
        /// Every member without an explicit value is one more than the member declared before it.
        /// QT_PROCEDURE is pinned at 30, which makes this 46, QT_E_WORDS 47, QT_E_DLPP 48 and
        /// QT_E_WRITE 49. Moving or inserting a member anywhere after QT_PROCEDURE shifts all of
        /// these.
        /// </summary>
        QT_E_TBYD,

        QT_E_WORDS,

        QT_E_DLPP,

        QT_E_WRITE,

        /// <summary>
        /// Implicitly 50, the last value before the jump to 70. The members that use 51 onward are
        /// declared further down, after QT_PY_APPLY. A member inserted here without a value would
        /// therefore take 51 and duplicate QT_E_NEWSITEMSLISTEN, and C# accepts duplicate enum
        /// values silently.
        /// </summary>
        QT_PROGRAMING,

        /// <summary>
        /// Declared ahead of the 51 to 62 block, so declaration order here is not numeric order.
        /// Enum.GetValues returns members sorted by value, which places this block after
        /// QT_E_WRITING.
        /// </summary>
        QT_PYWPTA = 70,

        QT_PY_ERROR,

        QT_PY_FILL,

        /// <summary>
        /// Implicitly 73. 63 to 69 are unused, lying between QT_E_WRITING at 62 and QT_PYWPTA at
        /// 70.
        /// </summary>
        QT_PY_APPLY,

        /// <summary>
        ///     一级英语听力(新闻)
        /// </summary>
        QT_E_NEWSITEMSLISTEN = 51,

        /// <summary>
        ///     一级英语长对话
        /// </summary>
        QT_E_LONGLISTEN,

        /// <summary>
        ///     一级英语听力(短文)
        /// </summary>
        QT_E_PASSAGELISTEN,

        /// <summary>
        ///     一级英语深度阅读
        /// </summary>
        QT_E_READINGDEPTH = 55,

        /// <summary>
        ///     一级英语阅读 - 阅读理解
        /// </summary>
        QT_E_READCOMPREHENSION,

        /// <summary>
        ///     一级英语选词填空
        /// </summary>
        QT_E_BANKEDCLOZE,

        /// <summary>
        ///     一级英语阅读题
        /// </summary>
        QT_E_READCHOOSE,

        /// <summary>
        ///     一级英语匹配
        /// </summary>
        QT_E_MATCHING,

        /// <summary>
        ///     一级英语段落翻译
        /// </summary>
        QT_E_PARAGRAPHTRANS,

        /// <summary>
        ///     一级英语短语汉译英
        /// </summary>
        QT_E_PHRASETRANSTOENG,

        /// <summary>
        ///     一级英语写作
        /// </summary>
        QT_E_WRITING,

        /// <summary>
        ///     ***题库简答填空题
        /// </summary>
        QT_C_SAQFILL = 81,

        /// <summary>
        ///     ***题库学 - 节目点播题
        /// </summary>
        QT_C_VIDEO = 90,

        /// <summary>
        ///     ***题库综合题
        /// </summary>
        QT_C_DEVELOP = 93,

        /// <summary>
        ///     ***题库问答题
        /// </summary>
        QT_C_ANALYZE,

        /// <summary>
        ///     ***题库章节理解
        /// </summary>
        QT_C_ZHLS,

        /// <summary>
        ///     ***题库词汇题
        /// </summary>
        QT_C_GLOSSARY,

        /// <summary>
        ///     ***题库简答题
        /// </summary>
        QT_C_SAQS,

        /// <summary>
        ///     ***题库复合题
        /// </summary>
        QT_C_FUHETI,

        /// <summary>
        ///     自定义题库的自定义操作题
        /// </summary>
        QT_CUSTOM_OPERCTIVE = 99,

        /// <summary>
        ///     站长OFFICE题库Word类型
        /// </summary>
        QT_WORD_OPERCTIVE = 100,

        /// <summary>
        ///     站长OFFICE题库Excel类型
        /// </summary>
        QT_EXCEL_OPERCTIVE,

        /// <summary>
        ///     站长OFFICE题库PowerPoint类型
        /// </summary>
        QT_PPT_OPERCTIVE,

        /// <summary>
        ///     站长OFFICE题库Access类型
        /// </summary>
        QT_ACCESS_OPERCTIVE,

        /// <summary>
        ///     WPSOFFICE题库WPS文字
        /// </summary>
        QT_WPSWORD = 106,

        /// <summary>
        ///     WPSOFFICE题库WPS表格
        /// </summary>
        QT_WPSEXCEL,

        /// <summary>
        ///     WPSOFFICE题库WPS演示
        /// </summary>
        QT_WPSPPT,

        /// <summary>
        ///     C++程序题库程序改错
        /// </summary>
        QT_CPPPROCEDURE = 110,

        /// <summary>
        ///     C++程序题库程序改错退部分
        /// </summary>
        QT_CPP_ERROR,

        /// <summary>
        ///     C++程序题库程序填空
        /// </summary>
        QT_CPP_FILL,

        /// <summary>
        ///     Visual C++ .NET题库综合应用
        /// </summary>
        QT_CPP_APPLY,

        /// <summary>
        ///     C++程序题库小程序
        /// </summary>
        QT_CPPPROGRAM,

        /// <summary>
        ///     C++程序题库小程序描述题
        /// </summary>
        QT_CPPPROGRAM_ERROR,

        /// <summary>
        ///     Visual Basic程序题库程序改错
        /// </summary>
        QT_VBPROCEDURE = 120,

        /// <summary>
        ///     Visual Basic程序题库程序改错退部分
        /// </summary>
        QT_VB_ERROR,

        /// <summary>
        ///     Visual Basic程序题库程序填空
        /// </summary>
        QT_VB_FILL,

        /// <summary>
        ///     Visual Basic程序题库综合应用
        /// </summary>
        QT_VB_APPLY,

        /// <summary>
        ///     Java程序题库程序改错
        /// </summary>
        QT_JAVAPROCEDURE = 130,

        /// <summary>
        ///     Java程序题库程序改错退部分
        /// </summary>
        QT_JAVA_ERROR,

        /// <summary>
        ///     Java程序题库程序填空
        /// </summary>
        QT_JAVA_FILL,

        /// <summary>
        ///     Java程序题库综合应用
        /// </summary>
        QT_JAVA_APPLY,

        /// <summary>
        ///     Visual Basic .net程序题库程序改错
        /// </summary>
        QT_VBNET_PROCEDURE = 136,

        /// <summary>
        ///     Visual Basic .net程序题库程序改错退部分
        /// </summary>
        QT_VBNET_ERROR,

        /// <summary>
        ///     Visual Basic .net程序题库程序填空
        /// </summary>
        QT_VBNET_FILL,

        /// <summary>
        ///     Visual Basic .net程序题库综合应用
        /// </summary>
        QT_VBNET_APPLY,

        /// <summary>
        ///     Visual Basic .net程序题库综合应用窗体布局
        /// </summary>
        QT_VBNET_FORM_LAYOUT,

        /// <summary>
        ///     机考小卷_单选
        /// </summary>
        QT_M_RADIO = 151,

        /// <summary>
        ///     机考小卷_填空
        /// </summary>
        QT_M_BLANK,

        /// <summary>
        ///     机考小卷_判断
        /// </summary>
        QT_M_TOF,

        /// <summary>
        /// The explicit 156 leaves 154 and 155 unused after QT_M_TOF at 153. QT_MS_CALCULATION and
        /// QT_MS_PROOF get 157 and 158 only because they follow this member.
        /// </summary>
        QT_M_SHORTANSWER = 156,

        QT_MS_CALCULATION,

        QT_MS_PROOF,

        /// <summary>
        /// 159 is unused. QT_MA_NOUNS, QT_MA_ESSAY and QT_MA_ANALYZE follow as 161 to 163, so
        /// renumbering this member moves all three.
        /// </summary>
        QT_MS_PROBLEM = 160,

        QT_MA_NOUNS,

        QT_MA_ESSAY,

        QT_MA_ANALYZE,

        /// <summary>
        /// 164 and 165 are unused. This is the only member between 163 and QT_BI_INSIDECLASS at
        /// 181.
        /// </summary>
        QT_MSSQL_APPLY = 166,

        /// <summary>
        ///     课内拓展类
        /// </summary>
        QT_BI_INSIDECLASS = 181,

        /// <summary>
        ///     课外延伸类
        /// </summary>
        QT_BI_OUTSIDECLASS,

        /// <summary>
        ///     Windows系统特性 - 系统
        /// </summary>
        QT_WIN_SYSTEM = 191,

        /// <summary>
        ///     Windows系统特性 - 设备
        /// </summary>
        QT_WIN_DEVICE,

        /// <summary>
        ///     Windows系统特性 - 网络和Internet
        /// </summary>
        QT_WIN_NETWORK,

        /// <summary>
        ///     Windows系统特性 - 个性化
        /// </summary>
        QT_WIN_PERSONALIZE,

        /// <summary>
        ///     Windows系统特性 - 应用
        /// </summary>
        QT_WIN_APPLICATION,

        /// <summary>
        ///     Windows系统特性 - 时间和语言
        /// </summary>
        QT_WIN_TIMELANGUAGE,

        /// <summary>
        ///     Windows系统特性 - 轻松使用
        /// </summary>
        QT_WIN_EASYTOUSE,

        /// <summary>
        ///     Windows系统特性 - 隐私
        /// </summary>
        QT_WIN_PRIVACY,

        /// <summary>
        ///     Windows系统特性 - 更新和安全
        /// </summary>
        QT_WIN_UPDATESECURITY
    }
}
