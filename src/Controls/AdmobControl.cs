/*
 * Declares a Xamarin.Forms view that carries one bindable ad unit id string. The id defaults to
 * empty, so it can be set from XAML or from a binding.
 */
using Xamarin.Forms;

namespace FinalCutPro.Controls
{
    public class AdmobControl : View
    {

        public static readonly BindableProperty AdUnitIdProperty = BindableProperty.Create(nameof(AdUnitId), typeof(string), typeof(AdmobControl), string.Empty);
        public string AdUnitId
        {
            get => (string)GetValue(AdUnitIdProperty);
            set => SetValue(AdUnitIdProperty, value);
        }

    }
}
