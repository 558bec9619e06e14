namespace Question
{
    /// <summary>
    ///     枚举题干展示形式
    /// </summary>
    public enum QuestionItemShowType : short
    {
        /// <summary>
        ///     填空
        /// </summary>
        QIST_FILLBLANK = 1,

        /// <summary>
        ///     单选
        /// </summary>
        QIST_RADIO = 2,

        /// <summary>
        ///     无选项
        /// </summary>
        QIST_AREA = 4,

        /// <summary>
        ///     判断
        /// </summary>
        QIST_TORF = 5
    }
}
