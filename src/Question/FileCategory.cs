namespace Question
{
    /// <summary>
    ///     枚举文件的分类
    /// </summary>
    public enum FileCategory : short
    {
        /// <summary>
        ///     试卷原文件
        /// </summary>
        FC_EXAMFILE,

        /// <summary>
        ///     试卷结果文件
        /// </summary>
        FC_RESULTFILE,

        /// <summary>
        ///     试题演示图
        /// </summary>
        FC_DEMOIMAGE,

        /// <summary>
        ///     试题图片文件
        /// </summary>
        FC_IMAGEFILE,

        /// <summary>
        ///     其它文件,一般为模型图,转入数据过渡使用
        /// </summary>
        FC_OTHERFILE,

        /// <summary>
        ///     题目音频文件
        /// </summary>
        FC_AUDIOFILE,

        /// <summary>
        ///     题目视频文件
        /// </summary>
        FC_VIDEOFILE,

        /// <summary>
        ///     题目数字签名文件
        /// </summary>
        FC_SIGNFILE,

        /// <summary>
        ///     题目输入文件
        /// </summary>
        FC_INPUTFILE,

        /// <summary>
        ///     试卷源文件,答案按_h结尾
        /// </summary>
        FC_PAPERSOURCEFILE = 51,

        /// <summary>
        ///     试卷原文件,答案按_a结尾
        /// </summary>
        FC_PAPERWITHANSWERFILE,

        /// <summary>
        ///     答题结果文件
        /// </summary>
        FC_PAPERANSWERSHEET
    }
}
