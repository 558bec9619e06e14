using System;


namespace Question
{
    public struct CustomSubjectInfo
    {
        public Guid CSI_ID;
        public short CSI_Index;
        public string CSI_Name;
        public string CSI_Show;
    }
}
