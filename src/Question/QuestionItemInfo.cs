using System;
using System.Collections.Generic;


namespace Question
{
    /// <summary>
    /// Both option lists are null in a default instance and must be created before use. They hold
    /// ItemOptionAnswerInfo structs, so changing an option means reading it, editing the copy and
    /// writing it back into the list. QII_ItemShowType starts at 0, which matches no declared
    /// QuestionItemShowType member.
    /// </summary>
    [Serializable]
    public struct QuestionItemInfo
    {
        /// <summary>
        ///     题干ID
        /// </summary>
        public Guid QII_ItemID;

        /// <summary>
        ///     题干编号
        /// </summary>
        public int QII_ItemNum;

        /// <summary>
        ///     题干文本类型
        /// </summary>
        public string QII_ItemTitleText;

        /// <summary>
        ///     题干富文本
        /// </summary>
        public string QII_ItemTitleRTF;

        /// <summary>
        ///     题干形式
        /// </summary>
        public QuestionItemShowType QII_ItemShowType;

        /// <summary>
        ///     题干选项以及答案
        /// </summary>
        public List<ItemOptionAnswerInfo> QII_ItemOptionAnswerInfo;

        /// <summary>
        ///     题干选项无序
        /// </summary>
        public List<ItemOptionAnswerInfo> QII_ItemOptionAnswerInfoDisOrder;

        /// <summary>
        ///     题干选项以及答案
        /// </summary>
        public string QII_ItemAnswer;

        /// <summary>
        ///     题干选项以及答案
        /// </summary>
        public string QII_AnswerString;

        /// <summary>
        ///     题干是否锁定
        /// </summary>
        public int QII_ItemLocked;

        /// <summary>
        ///     题干分值
        /// </summary>
        public int QII_ItemPower;

        /// <summary>
        ///     题干批注
        /// </summary>
        public string QII_ItemRemark;

        /// <summary>
        ///     题干所属题目
        /// </summary>
        public Guid QII_qID;
    }
}
