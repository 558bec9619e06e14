using System;

namespace Question
{
    /// <summary>
    /// A struct, so each assignment or argument passing copies every field, and changing a copy
    /// leaves the original as it was. Group, Type and ContentType are short-backed enums and hold
    /// whatever short they are cast from, even one with no declared member. An unset CreateTime or
    /// EditTime reads DateTime.MinValue, and an unset QuestionID reads Guid.Empty.
    /// </summary>
    [Serializable]
    public struct QuestionInfo
    {
        /// <summary>
        ///     题目ID
        /// </summary>
        public Guid QuestionID;

        /// <summary>
        ///     题目编号
        /// </summary>
        public int QuestionNumber;

        /// <summary>
        ///     题目分类
        /// </summary>
        public Guid ClassID;

        /// <summary>
        ///     题目文本内容
        /// </summary>
        public string ContentText;

        /// <summary>
        ///     题目富文本内容
        /// </summary>
        public string Content;

        /// <summary>
        ///     题目答案内容
        /// </summary>
        public string Answer;

        /// <summary>
        ///     所属题库
        /// </summary>
        public QuestionGroupType Group;

        /// <summary>
        ///     题目类型
        /// </summary>
        public QuestionType Type;

        /// <summary>
        ///     试题内容类型
        /// </summary>
        public QuestionContentType ContentType;

        /// <summary>
        ///     自定义题库使用
        /// </summary>
        public short CustomGroup;

        /// <summary>
        ///     创建时间
        /// </summary>
        public DateTime CreateTime;

        /// <summary>
        ///     修改时间
        /// </summary>
        public DateTime EditTime;

        /// <summary>
        ///     创建人
        /// </summary>
        public string Creater;

        /// <summary>
        ///     是否屏蔽
        /// </summary>
        public bool Shield;

        /// <summary>
        ///     出题难度系数
        /// </summary>
        public float DifficultyCoefficient;

        /// <summary>
        ///     布鲁姆认知_一级
        /// </summary>
        public int BloomMain;

        /// <summary>
        ///     布鲁姆认知_二级
        /// </summary>
        public int BloomClass;

        /// <summary>
        ///     题目
        /// </summary>
        public string QuestionDNA;

        /// <summary>
        ///     知识点
        /// </summary>
        public string Knowledge;

        /// <summary>
        ///     解析
        /// </summary>
        public string Ana;
    }
}
