/*
 * Declares a platform hook that receives the newly chosen theme, so native code can react to theme
 * changes.
 */
using FinalCutPro.DataContext;
using FinalCutPro.Entity;
using FinalCutPro.Models;
using FinalCutPro.Services;
using Xamarin.Essentials;

namespace FinalCutPro.Dependence
{
    public interface INativeServicesFinalCutPro
    {
        void OnThemeChanged(ThemeManagerFinalCutPro.ThemesFinalCutPro themeFinalCutPro);
    }
}
