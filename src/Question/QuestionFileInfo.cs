using System;


namespace Question
{
    /// <summary>
    ///     题目文件信息
    /// </summary>
    [Serializable]
    public struct QuestionFileInfo
    {
        /// <summary>
        ///     媒体文件ID
        /// </summary>
        public Guid MediaID;

        /// <summary>
        ///     题目ID
        /// </summary>
        public Guid QuestionID;

        /// <summary>
        ///     文件分类
        /// </summary>
        public FileCategory FileType;

        /// <summary>
        ///     媒体分类
        /// </summary>
        public MediaCategory MediaType;

        /// <summary>
        ///     文件内容
        /// </summary>
        public byte[] FileContent;

        /// <summary>
        ///     文件名
        /// </summary>
        public string FileName;

        /// <summary>
        ///     文件MD5
        /// </summary>
        public string FileMD5;

        /// <summary>
        ///     添加时间
        /// </summary>
        public DateTime aTime;
    }
}
