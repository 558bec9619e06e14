/*
 * Serializable record of one English item, held as strings plus an option list; copying the struct
 * shares that list.
 */
using System.Collections.Generic;


namespace Question
{
    [System.Serializable]
    public struct EnglishItemInfo
    {
        public string EII_ItemNum;
        public string EII_ItemShowType;
        public string EII_ItemTitle;
        public List<string> EII_OptionList;
        public string EII_ItemAnswer;
        public string EII_ItemPower;
    }

}
