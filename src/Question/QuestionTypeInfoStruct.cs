/*
 * Pairs one QuestionType value with one QuestionGroupType value.
 */
namespace Question
{
    public struct QuestionTypeInfoStruct
    {
        public QuestionType QIS_QT;
        public QuestionGroupType QIS_GROUP;
    }
}
