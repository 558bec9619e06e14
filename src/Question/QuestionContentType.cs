namespace Question
{
    /// <summary>
    ///     枚举试题的内容类型
    /// </summary>
    public enum QuestionContentType : short
    {
        /// <summary>
        ///     基础题目
        /// </summary>
        QCT_BASE,

        /// <summary>
        ///     综合题目
        /// </summary>
        QCT_COMPREHENSIVE,

        /// <summary>
        ///     应用题目
        /// </summary>
        QCT_ENHANCE
    }
}
