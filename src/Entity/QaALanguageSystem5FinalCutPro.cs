/*
 * Fifth system question-and-answer entity, identical in shape to the shared base.
 */
namespace FinalCutPro.Entity
{
    public class QaALanguageSystem5FinalCutPro : IQaALanguageFinalCutPro
    {




    }
}
