/*
 * User question-and-answer entity, kept apart from the system sets but sharing their columns.
 */
namespace FinalCutPro.Entity
{
    public class QaALanguageUserFinalCutPro : IQaALanguageFinalCutPro
    {




    }
}
