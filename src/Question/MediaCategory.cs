namespace Question
{
    /// <summary>
    ///     枚举媒体文件的种类
    /// </summary>
    public enum MediaCategory : short
    {
        /// <summary>
        ///     未知
        /// </summary>
        MC_NONE,

        /// <summary>
        ///     音频文件
        /// </summary>
        MC_AUDIO,

        /// <summary>
        ///     图片文件
        /// </summary>
        MC_IMAGE,

        /// <summary>
        ///     视频文件
        /// </summary>
        MC_VIDEO,

        /// <summary>
        ///     office文档文件
        /// </summary>
        MC_OFFICE
    }
}
