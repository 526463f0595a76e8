/*
 * Switches the app's theme by replacing the app-level merged resource dictionaries with a single
 * theme dictionary. Dark gets the dark dictionary, and every other value, including an undefined
 * enum value, gets the light one.
 */
using FinalCutPro.Models;
using FinalCutPro.ThemeResources;
using Xamarin.Forms;

namespace FinalCutPro.Helpers
{
    public static class ThemeHelper
    {
        public static bool SetAppTheme(ThemeFinalCutPro selectedThemeFinalCutPro)
        {
            var mergedDictionaries = Application.Current.Resources.MergedDictionaries;
            if (mergedDictionaries != null)
            {
                // Clear drops every dictionary merged at app level, not just the previous theme,
                // so anything else merged there is gone after a theme change.
                mergedDictionaries.Clear();

                switch (selectedThemeFinalCutPro)
                {
                    case ThemeFinalCutPro.Dark:
                        mergedDictionaries.Add(new DarkTheme());
                        break;
                    case ThemeFinalCutPro.Light:
                        mergedDictionaries.Add(new LightTheme());
                        break;
                    default:
                        mergedDictionaries.Add(new LightTheme());
                        break;

                }

                return true;
            }
            // False only when the merged collection is null, and then no resources are touched.
            return false;
        }
    }
}
