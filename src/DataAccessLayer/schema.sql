-- Tables of the exam system's class libraries (Microsoft SQL Server, T-SQL).
-- A data class stored through DbHelper has a table of its name with its public fields as columns.

create table Faculty (ID uniqueidentifier primary key, FacultyName nvarchar(100), ShortName nvarchar(50), NameFor nvarchar(100), SortNum int,
    CTime datetime, ETime datetime, Tele nvarchar(50), Location nvarchar(200), Explain nvarchar(max), Remark nvarchar(max));

create table Major (ID uniqueidentifier primary key, FacultyID uniqueidentifier, SortNum int, MajorName nvarchar(100), ShortName nvarchar(50),
    NameFor nvarchar(100), CTime datetime, ETime datetime, Explain nvarchar(max), Remark nvarchar(max));

create table UserLoginStruct (ID uniqueidentifier primary key, Name nvarchar(50), LoginName nvarchar(100), Password nvarchar(100), Content nvarchar(max),
    Parent uniqueidentifier, Rank int, GroupID uniqueidentifier, Title nvarchar(50), Tele nvarchar(50), LoginDate datetime, LoginCount int,
    ScrenNumber int, [Group] int, ManagerRole int, Grade int);

create table Systemlog (ID nvarchar(50) primary key, uID uniqueidentifier, Username nvarchar(100), Date datetime, uIP nvarchar(50), uHost nvarchar(100),
    uEvent nvarchar(100), Infor nvarchar(max));

create table UserTlog (ID uniqueidentifier primary key, UID uniqueidentifier, UName nvarchar(50), DateLine datetime, Context nvarchar(max), Remark nvarchar(max));

create table HRI_Individuation (IV_Type smallint primary key, IV_Data varbinary(max));

create table Paper_CustomSubject (Paper_CustomSubject_ID int identity(1,1) primary key, User_ID uniqueidentifier, CS_CourseName nvarchar(200),
    CS_CourseOrder int, Paper_CustomSubjectName nvarchar(200), Paper_CustomSubjectOrder int, CS_EditTime datetime, SoftShare bit default 1);

create table Paper_CustomSubject_Share (User_ID uniqueidentifier, ToUser_ID uniqueidentifier, EndTime datetime);

create table StudentCmd (SC_Num int identity(1,1) primary key, SC_StudentNumber nvarchar(50), SC_SolutionID uniqueidentifier,
    SC_QuestionID uniqueidentifier, SC_Destination nvarchar(max), SC_CommandName nvarchar(100), SC_CommandArgument nvarchar(max), SC_Finished int);

create table StudentInfo (studentID uniqueidentifier primary key, studentNumber nvarchar(50), name nvarchar(50), college nvarchar(100),
    faculty nvarchar(100), [class] nvarchar(100), password nvarchar(100), photo varbinary(max), gradeno nvarchar(50), acayear nvarchar(50),
    examsem nvarchar(50), roomno nvarchar(50), courseno nvarchar(50), coursename nvarchar(100), cteacher nvarchar(50), campus nvarchar(100),
    accfor nvarchar(50), classtype nvarchar(50), teachclass nvarchar(100), tasknum nvarchar(50), coursenum nvarchar(50), semester nvarchar(50),
    checkstate bit default 0);

create table StudentCourseInfo (studentID uniqueidentifier primary key, studentNumber nvarchar(50), name nvarchar(50), college nvarchar(100),
    faculty nvarchar(100), [class] nvarchar(100), password nvarchar(100), photo varbinary(max), classtype nvarchar(50), teachclass nvarchar(100),
    cteacher nvarchar(50), tasknum nvarchar(50), coursenum nvarchar(50), coursename nvarchar(100), gradeno nvarchar(50), semester nvarchar(50),
    campus nvarchar(100), roomno nvarchar(50), courseno int, examsem int, teacher uniqueidentifier);

create table SolutionInfo (id uniqueidentifier primary key, SolutionName nvarchar(200), UseMode int, Creater nvarchar(50), CreateTime datetime,
    LasteditTime datetime, LimitTime int, StartTime datetime, FinishTime datetime, IsStarted bit, IsPrivate bit, IsPublic bit, CourseNum int);

create table SessionInfo (ID uniqueidentifier primary key, StudentNumber nvarchar(50), ExamSolution uniqueidentifier, PaperNum bigint,
    StartTime datetime, EndTime datetime, LeftTime bigint, State smallint, Score decimal(18,4), HandleScore decimal(18,4), ClientIP nvarchar(50),
    Mac nvarchar(50), ClientName nvarchar(100), ExamTime bigint, StudentAnswer nvarchar(max), StudentContent varbinary(max), GridReport nvarchar(max),
    TeacherID uniqueidentifier, HandleState smallint, Sequence nvarchar(50), Remark nvarchar(max), ClientVersion nvarchar(50), Addition nvarchar(max));

create table ClassificationInfoStruct (classID uniqueidentifier primary key, name nvarchar(200), parentID uniqueidentifier, qGroup smallint,
    qcGroup int, cTime datetime, isPrivate bit, nodeowner uniqueidentifier, creater nvarchar(50), type int);

create table PaperInfo (ID uniqueidentifier primary key, RuleID uniqueidentifier, SolutionID uniqueidentifier, paperData nvarchar(max),
    locked bit, ABPaper nvarchar(10), Sequence nvarchar(50), PaperName nvarchar(200));

-- the question types of a paper rule (PaperInfo.RuleID), one row a Solution.PaperRule
create table PaperRule (RuleID uniqueidentifier, prName nvarchar(100), qType smallint, qgType smallint, cqgType smallint, BloomMain int,
    BloomSub int, qScore real, qCount int, qDiff real, ClassID uniqueidentifier, MakePaperUse bit, qct smallint);

create table StuTLog (SessionID uniqueidentifier, StudentNumber nvarchar(50), ExamSolution uniqueidentifier, LogContent nvarchar(max), LogFile varbinary(max));
