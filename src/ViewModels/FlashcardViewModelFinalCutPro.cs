/*
 * Declares an empty class with no members or behaviour.
 */
namespace FinalCutPro.ViewModels
{
    public class FlashcardViewModelFinalCutPro
    {
    }
}
