/*
 * Two-value theme choice; Light is the enum's default value, 0.
 */
using Xamarin.Forms;

namespace FinalCutPro.Models
{
    public enum ThemeFinalCutPro
    {
        Light,
        Dark
    }
}
