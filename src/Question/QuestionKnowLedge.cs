namespace Question
{
    /// <summary>
    ///     枚举题目知识点
    /// </summary>
    public enum QuestionKnowLedge : short
    {
        /// <summary>
        ///     无
        /// </summary>
        QK_NONE = -1,

        /// <summary>
        ///     听力第1部分
        /// </summary>
        QK_PART_ONE = 1,

        /// <summary>
        ///     听力第2部分
        /// </summary>
        QK_PART_TWO,

        /// <summary>
        ///     听力第3部分
        /// </summary>
        QK_PART_THREE,

        /// <summary>
        ///     听力第4部分
        /// </summary>
        QK_PART_FOUR,

        /// <summary>
        ///     听力第5部分
        /// </summary>
        QK_PART_FIVE,

        /// <summary>
        ///     阅读理解 Passage One
        /// </summary>
        QK_PASSAGE_ONE = 8,

        /// <summary>
        ///     阅读理解 Passage  Two
        /// </summary>
        QK_PASSAGE_TWO,

        /// <summary>
        ///     阅读理解 Passage Three
        /// </summary>
        QK_PASSAGE_THREE,

        /// <summary>
        ///     阅读理解 Passage Four，选词填空(Passage Four)
        /// </summary>
        QK_PASSAGE_FOUR,

        /// <summary>
        ///     阅读理解 Section A
        /// </summary>
        QK_SECTION_A = 14,

        /// <summary>
        ///     阅读理解 Section B
        /// </summary>
        QK_SECTION_B,

        /// <summary>
        ///     阅读理解 Section C
        /// </summary>
        QK_SECTION_C,

        /// <summary>
        ///     阅读理解 Section D，选词填空(Section D)
        /// </summary>
        QK_SECTION_D,

        /// <summary>
        ///     现代文阅读 Unit 1
        /// </summary>
        QK_UNIT_1 = 21,

        /// <summary>
        ///     现代文阅读 Unit 2
        /// </summary>
        QK_UNIT_2,

        /// <summary>
        ///     现代文阅读 Unit 3
        /// </summary>
        QK_UNIT_3,

        /// <summary>
        ///     现代文阅读 Unit 4
        /// </summary>
        QK_UNIT_4,

        /// <summary>
        ///     现代文阅读 Unit 5
        /// </summary>
        QK_UNIT_5,

        /// <summary>
        ///     现代文阅读 Unit 6
        /// </summary>
        QK_UNIT_6,

        /// <summary>
        ///     现代文阅读 Unit 7
        /// </summary>
        QK_UNIT_7,

        /// <summary>
        ///     现代文阅读 Unit 8
        /// </summary>
        QK_UNIT_8,

        /// <summary>
        ///     现代文阅读 Unit 9
        /// </summary>
        QK_UNIT_9,

        /// <summary>
        ///     现代文阅读 Unit 10
        /// </summary>
        QK_UNIT_10,

        /// <summary>
        ///     省卷英语
        /// </summary>
        QK_XCTK_A = 33,

        /// <summary>
        ///     省卷新编
        /// </summary>
        QK_XCTK_B
    }
}
