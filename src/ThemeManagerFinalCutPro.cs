/*
 * Swaps the app's merged resource dictionaries for a light or dark theme dictionary and saves the
 * chosen theme as an integer setting. LoadThemeFinalCutPro reads that saved value back and
 * reapplies it through ChangeTheme.
 */
using FinalCutPro.ThemeResources;
using Plugin.Settings;
using System.Collections.Generic;
using Xamarin.Forms;

namespace FinalCutPro
{
  public class ThemeManagerFinalCutPro
  {
    public enum ThemesFinalCutPro {Light, Dark }

    public static void ChangeTheme(ThemesFinalCutPro theme)
    {
      ICollection<ResourceDictionary> mergedDicsFinalC = Application.Current.Resources.MergedDictionaries;

      if (mergedDicsFinalC != null)
      {
        // Clearing first leaves exactly one theme dictionary merged, and the setting is saved only
        // when a merged collection exists.
        mergedDicsFinalC.Clear();
          CrossSettings.Current.AddOrUpdateValue("SelectedTheme", (int)theme);
          switch (theme)
        {
          case ThemesFinalCutPro.Light:
            mergedDicsFinalC.Add(new LightTheme());
            break;
          case ThemesFinalCutPro.Dark:
            mergedDicsFinalC.Add(new DarkTheme());
            break;
          // Reached only by integers outside the enum, such as a stored 5, which fall back to
          // Light.
          default:
            mergedDicsFinalC.Add(new LightTheme());
            break;
       }
      }
    }

    public static void LoadThemeFinalCutPro()
    {
      ChangeTheme(CurrentThemeFinalCutPro());
    }

    public static ThemesFinalCutPro CurrentThemeFinalCutPro()
    {
      // A missing setting yields 0, which casts to Light.
      return (ThemesFinalCutPro)CrossSettings.Current.GetValueOrDefault("SelectedTheme", 0);
    }
  }
}
