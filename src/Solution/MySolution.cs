/*
 * Declares the plain data types for an exam solution and its papers. They are value-type structs
 * for settings, paper rules, stored files and login sequences, plus enums with explicitly numbered
 * members for choices such as IDE, Office or database version and how a paper is picked.
 * SolutionInfo is the root: it embeds the base, login, drawoff, answer, submit, safe and net
 * option structs by value, and those hold the enums. None of the types has methods or checks, so a
 * new instance simply has every field zeroed, false, null or set to its enum's zero member.
 */
using System;

namespace Solution
{
    /// <summary>
    /// Min and Max are independent ints, and this type keeps no ordering between them or between
    /// the three bands; a default instance has all six bounds at zero.
    /// </summary>
    public struct DifficultRange
    {
        public int EasyMin;  // 简单题最小值
        public int EasyMax;  // 简单题最大值
        public int MiddleMin; // 中等题最小值
        public int MiddleMax; // 中等题最大值
        public int DiffMin;  // 先进题最小值
        public int DiffMax;  // 先进题最大值
    }

    // 整理成卷结果
    public struct MergeSolution
    {
        /// <summary>
        /// Guid.Empty until assigned, as with every Guid field in these structs.
        /// </summary>
        public Guid ID;		 // 卷子编号
        public string Name;   // 名字
        public string mode;	 // 显示方式
        public float scale;   // 比例
        public float score;	 // 卷子总分
    }

    /// <summary>
    /// RuleID and SolutionID hold Guids of other records, while paperData keeps the whole paper as
    /// one string rather than as structured fields.
    /// </summary>
    public struct PaperInfo
    {
        public Guid ID;			// 编号
        public Guid RuleID;
        //卷子编号
        public Guid SolutionID;
        //存储的试卷
        public string paperData;
        //是否锁定
        public bool locked;
        //试卷类型
        public string ABPaper;
        public string Sequence;

        public string PaperName;

    }

    public struct PaperPolicy
    {
        public Guid ID;			// 编号
        // 组卷规则编号
        public string PaperRule;
        /// <summary>
        /// This is an int here while SolutionInfo.IsStarted is a bool, so values moved between the
        /// two need an explicit conversion.
        /// </summary>
        public int IsStarted;
    }

    /// <summary>
    /// One string per question category, all null in a default instance; the set of categories is
    /// fixed by the fields, so a new category needs a new field.
    /// </summary>
    public struct PaperQuestionTypeName
    {
        public string RadioName;
        public string CheckName;
        public string FillName;
        public string YesNoName;
        public string WindowsFileName;
        public string WindowsDisplayName;
        public string WindowsLocalConnectionName;
        public string WindowsTaskBarName;
        public string WindowsPrintSettingName;
        public string WindowsIMEName;
        public string TypingName;
        public string CTypingName;
        public string CETypingName;
        public string OutLookName;
        public string IEName;
        public string WordOperctiveName;
        public string ExcelOperctiveName;
        public string PPTOperctiveName;
        public string AccessOperctiveName;
    }

    /// <summary>
    /// qScore and qDiff are floats while qCount is an int; MakePaperUse starts false in a rule
    /// built with new PaperRule(), so the flag must be set explicitly.
    /// </summary>
    public struct PaperRule
    {
        public string prName;       // 题型名称 题型(0) + 考核(1)
        public Question.QuestionType qType;   // 题型   0
        public Question.QuestionGroupType qgType;   // 题型(1)
        public short cqgType;			// 考核（2)
        public int BloomMain;        // 考核(8)布鲁姆主
        public int BloomSub;         // 考核(9)布鲁姆辅
        public float qScore;        // 分值(2)
        public int qCount;          // 题数
        public float qDiff;         // 难度(3)
        public Guid ClassID;
        public bool MakePaperUse;       // 组卷是否使用该规则
        public Question.QuestionContentType qct;	// 习题内容类型
    }

    /// <summary>
    /// StartTime and EndTime are strings rather than DateTime, so their format and parsing are left
    /// to the code that reads them; limitCount and currentCount carry no bound in this type.
    /// </summary>
    public struct SequenceOption
    {
        public int SequenceNO;
        public string StartTime;
        public string EndTime;
        public int limitCount;
        public int currentCount;
        public string ExamRoom;
    }

    /// <summary>
    /// Only this struct carries the Serializable attribute, so serializers that require it accept
    /// this type; FileContent is an array reference, so copying the struct shares the same bytes
    /// rather than duplicating them.
    /// </summary>
    [Serializable]
    public struct SignFileInfo
    {
        public Guid FileID;
        public Guid SolutionID;
        public string FileName;
        public DateTime FileAddTime;
        public Question.FileCategory FileType;
        public Question.MediaCategory MediaType;
        public byte[] FileContent;
        public string FileMD5;
        public string FileMemo;
    }

    /// <summary>
    /// Each enum field here defaults to its zero member, for example CIDE to SCIDE_VC6, PWIDE to
    /// PWIDE_IDLE and OfficeCondition to SOFFICE_DEFAULT.
    /// </summary>
    public struct SolutionAnswerOption
    {
        public int TypeTime;
        public int TypeSpeed;
        public bool TypeNoTime;
        public bool TypeNoErrorChar;
        public bool WindowStick;
        public SolutionCIDE CIDE;
        public SolutionPwIDE PWIDE;
        public bool AllowPyEnv;

        public SolutionOfficeCondition OfficeCondition;
        public SolutionMSSQLCondition MssqlCondition;
        public SolutionVBNETCondition VbNetCondition;
        public SolutionFrontPageIDE FrontPageIDE;
        public SolutionDreamweaverIDE DreamweaverIDE;
        public SolutionJavaCondition JavaIDE;
        public string JavaPath;
        public string JavaPackageName;
        public int EngPlayCount;// 英语听力播放次数	
        public bool EngPlayNoLimit;// 英语听力连续播放
        public bool ForbidWinCtrl;
        public int InterpretationTime;// 口译考试播放次开始时间
        public bool CaptureImage;// 抓拍功能标记

        //表单设计添加置顶标志
        public bool MainTopMost;
    }

    //考试基本设置
    public struct SolutionBaseOption
    {
        public int ExamTime;
        public string InvigilatePassword;
        public string ExamPath;
        public string Notice;
        public int EndNoticeTime;
        public bool KeySign;
    }

    /// <summary>
    /// Members have fixed numbers, so stored or transmitted ints keep their meaning only while
    /// these numbers stay unchanged.
    /// </summary>
    public enum SolutionCIDE
    {
        SCIDE_VC6 = 0,
        SCIDE_DEVCPLUS = 1,
        SCIDE_CODEBLOCKS = 2,
        SCIDE_CPP2010EXPRESS = 3,
        SCIDE_CFREE = 4,
        SCIDE_VISUALSTUDIO = 5
    }

    /// <summary>
    /// SelectPaperMethod defaults to SSPM_RANDOM, the zero member; PaperA, PaperB, PaperStuNum and
    /// PaperNumber are plain strings with no format defined here.
    /// </summary>
    public struct SolutionDrawoffOption
    {
        public SolutionSelectPaperMethod SelectPaperMethod;
        public bool OptionalPaper;
        public bool PaperContent;
        public string PaperNumber;
        public string PaperA;
        public string PaperB;
        public string PaperStuNum;
        public bool PaperNoSort;
        public bool OptionDisOrder;

        //允许提前交卷
        public bool WorkHigh;
        //防止重新开考
        public bool ContinueAnswer;
        public bool FileUnique;
        public bool ReportIn;

        public bool OfficeBtn;
        public bool ExcelBtn;

        public string UniqueInfo;
    }

    public enum SolutionDreamweaverIDE
    {
        DRRIDE_DEFAULT = 0,
        DRRIDE_2007 = 1
    }

    public enum SolutionFrontPageIDE
    {
        FPIDE_2003 = 0,
        FPIDE_2007 = 1,
        SHAREPOINT_2010 = 2
    }

    /// <summary>
    /// All option groups are embedded by value, so assigning a SolutionInfo or passing it to a
    /// method copies every nested struct. Changing LoginOption on a copy leaves the source
    /// untouched, except for reference fields such as LoginOption.SequenceInfoList, which both
    /// copies share. UseMode defaults to SUM_EXERCISE.
    /// </summary>
    public struct SolutionInfo
    {
        public Guid id;
        public string SolutionName;
        public SolutionUseMode UseMode;
        public string Creater;
        public DateTime CreateTime;
        public DateTime LasteditTime;
        public int LimitTime;
        public DateTime StartTime;
        public DateTime FinishTime;

        //考试基础设置
        public SolutionBaseOption BaseOption;
        public SolutionLoginOption LoginOption;
        public SolutionDrawoffOption DrawoffOption;
        public SolutionAnswerOption AnswerOption;
        public SolutionSubmitOption SubmitOption;
        public SolutionSafeOption SafeOption;
        public SolutionNetOption NetOption;
        public bool IsStarted;
        public bool IsPrivate;
        public bool IsPublic;
        public int CourseNum;
    }

    public enum SolutionJavaCondition
    {
        JAVA_DEFAULT = 0,
        JAVA_ECLIPSE = 1,
        MYECLIPSE = 2,
        IDLE = 3
    }

    public struct SolutionLoginOption
    {
        public bool SecondLoginPassword;
        public bool FixLogin;
        public bool IgnoreMac;
        public bool SecondsLogin;
        public int iSecondsInput;
        public bool NeedStartPassword;
        public string StartPassword;
        public bool SessionPassword;
        public bool OnlyProgram;
        public bool ShowStudentPhoto;

        //顺序登录
        public bool SequenceLogin;
        public bool BookSequence;
        public bool CancelSequence;
        public bool UseSequencePaper;
        public bool DateVerifyWeek;
        public int iBefore;
        public int iAfter;
        public int iSubmit;
        public string SequenceInfo;
        /// <summary>
        /// Null in a default instance, so the list must be created before items are added; it is
        /// independent of the SequenceInfo string above.
        /// </summary>
        public System.Collections.Generic.List<SequenceOption> SequenceInfoList;
        //开始登录考试时间
        public bool AllowLoginTimeSolt;
        public string LoginStartTime;
        public string LoginEndTime;
        public bool NeedValidCode;
        public bool AutoSequence;
        //最大次数
        public bool UseMaxTimes;
        public int MaxTime;
        public bool UseEverySpace;
        public int EverySpaceDays;
    }

    /// <summary>
    /// The numbers do not follow release years. MSSQL_2005 is 5 and MSSQL_2000 is 6, both above
    /// MSSQL_2017 at 4, so comparing values numerically does not compare versions; the zero default
    /// is MSSQL_2008.
    /// </summary>
    public enum SolutionMSSQLCondition
    {
        MSSQL_2008 = 0,
        MSSQL_2012 = 1,
        MSSQL_2014 = 2,
        MSSQL_2016 = 3,
        MSSQL_2017 = 4,
        MSSQL_2005 = 5,
        MSSQL_2000 = 6
    }

    /// <summary>
    /// IP, host and MAC limits each have a Use flag and paired No/Yes list strings; the list format
    /// is not defined in this type.
    /// </summary>
    public struct SolutionNetOption
    {
        public bool UseIPLimit;
        public string NoIPList;
        public string YesIPList;

        public bool UseHostLimit;
        public string NoHostList;
        public string YesHostList;

        public bool UseMacLimit;
        public string NoMacList;
        public string YesMacList;
    }

    /// <summary>
    /// Unlike the SQL Server and VB.NET enums, these values rise with the year after
    /// SOFFICE_DEFAULT, from 1 for 2003 to 6 for 2019.
    /// </summary>
    public enum SolutionOfficeCondition
    {
        SOFFICE_DEFAULT = 0,
        SOFFICE_2003 = 1,
        SOFFICE_2007 = 2,
        SOFFICE_2010 = 3,
        SOFFICE_2013 = 4,
        SOFFICE_2016 = 5,
        SOFFICE_2019 = 6
    }

    public enum SolutionPwIDE
    {
        PWIDE_IDLE = 0,
        JUPYTER_NOTEBOOK = 1,
        PY2IDE_IDLE = 2
    }

    public struct SolutionSafeOption
    {
        public bool CloseShare;
        public bool CloseUSB;
        public bool CloseSoft;
        public string CloseSoftList;
        public bool OKSoft;
        public string OKSoftList;
        public bool HideRenWuLan;
        public bool ShowStuInfo;
        public bool ChangeSaveFile;
        public bool TickSaveFile;

    }

    public enum SolutionSelectPaperMethod
    {
        SSPM_RANDOM = 0,
        SSPM_AB = 1,
        SSPM_STUNUM = 2,
        SSPM_FIXED = 3
    }

    public enum SolutionSubmitContent
    {
        SSC_ONLYSCORE = 0,
        SSC_SCORE_PAPER = 1
    }

    /// <summary>
    /// psScale, czScale and jkScale are ints while PsPass, JsPass and ScoreSet are floats;
    /// SubmitContent defaults to SSC_ONLYSCORE and SystemControl to SSC_RETURN_LOGIN.
    /// </summary>
    public struct SolutionSubmitOption
    {
        public SolutionSubmitContent SubmitContent;
        public bool SumScore;
        public int psScale;
        public int czScale;
        public int jkScale;
        public bool CustomState;
        public float PsPass;
        public float JsPass;
        public float ScoreSet;
        public bool SubmitNeedPwd;
        public string SubmitTxtPwd;
        public bool MutiScore;
        public bool JZMutiScore;
        public bool NumberUnShowed;
        public bool NoAnswerNotice;
        public bool SkipOffice;
        public bool ShowScoreDetail;
        public bool ShowPSFinalScore;
        public bool ShowEvalDetail;
        public bool ShowPaper;
        public bool ShowQAnalyze;
        public bool ShowRightAnswer;
        //隐藏目标报表
        public bool HideObjReport;
        //考试结束清理考试盘
        public bool ClearExamPath;
        public bool SaveExamDir;
        public string ExamSavePwd;
        public bool AutoSystemControl;
        public SolutionSystemControl SystemControl;
        public bool ExerciseBuildResult;
        public bool AppointScore; //指定分数
    }

    public enum SolutionSystemControl
    {
        SSC_RETURN_LOGIN = 0,
        SSC_CLOSE_COMPUTER = 1,
        SSC_RESTER_COMPUTER = 2,
        SSC_LOCK_COMPUTER = 3,
        SSC_CANCEL_COMPUTER = 4
    }

    public enum SolutionUseMode
    {
        SUM_EXERCISE = 0,
        SUM_EXAM = 1,
        SUM_TASK = 2,
        SUM_TEST = 3
    }

    /// <summary>
    /// Values are out of year order: VBNET_2019 is 1 and the later numbers run back to VBNET_2005
    /// at 7, with VBNET_2010 as the zero default.
    /// </summary>
    public enum SolutionVBNETCondition
    {
        VBNET_2010 = 0,
        VBNET_2019 = 1,
        VBNET_2017 = 2,
        VBNET_2015 = 3,
        VBNET_2013 = 4,
        VBNET_2012 = 5,
        VBNET_2008 = 6,
        VBNET_2005 = 7
    }
}
