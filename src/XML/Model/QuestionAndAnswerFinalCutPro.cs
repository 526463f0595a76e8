/*
 * Holds one card's category, question and answer as three string properties.
 */
namespace FinalCutPro.XML.Model
{
    public class QuestionAndAnswerFinalCutPro
    {
        public string CategoryFinalCutPro { get; set; }
        public string QuestionFinalCutPro { get; set; }
        public string AnswerFinalCutPro { get; set; }
    }
}
