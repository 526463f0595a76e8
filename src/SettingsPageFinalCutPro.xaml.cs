using FinalCutPro.DataContext;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace FinalCutPro
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPageFinalCutPro : ContentPage
    {
        private AppDbContext _contextFinalCutPro;

        /// <summary>
        /// Shows the font size of the first SettingsLayout row and the stored theme. The picker
        /// lists the themes in enum order, so its index is the theme's value.
        /// </summary>
        public SettingsPageFinalCutPro()
        {
            InitializeComponent();

            Title = App.LanguageMenuApp123FinalCutPro.MenuSettings123FinalCutPro;
            lblFontSizeFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelFontSize123FinalCutPro;
            lblChooseThemeFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.LabelChooseTheme123FinalCutPro;
            btSaveFinalCutPro.Text = App.LanguageMenuApp123FinalCutPro.ButtonSave123FinalCutPro;

            _contextFinalCutPro = App.GetContextFinalCutPro();
            var settingsLayoutFinalCutPro = _contextFinalCutPro.SettingsLayout123FinalCutPro.ToList().Take(1).SingleOrDefault();
            entryFontSizeFinalCutPro.Text = $"{settingsLayoutFinalCutPro.FontSize123FinalCutPro}";

            pickerThemeFinalCutPro.ItemsSource = Enum.GetNames(typeof(ThemeManagerFinalCutPro.ThemesFinalCutPro));
            pickerThemeFinalCutPro.SelectedIndex = (int)ThemeManagerFinalCutPro.CurrentThemeFinalCutPro();
        }

        /// <summary>
        /// The main page is replaced rather than popped. Returning true suppresses the default back
        /// handling.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            Application.Current.MainPage = new MainPageFinalCutPro();
            return true;
        }

        /// <summary>
        /// Writes the font size to the first SettingsLayout row, where the card pages read it, then
        /// applies and stores the picked theme. A size that is not a whole number is not written.
        /// </summary>
        private async void SaveSettingsFinalCutPro(object sender, EventArgs args)
        {
            if (short.TryParse(entryFontSizeFinalCutPro.Text, out short fontSizeFinalCutPro))
            {
                _contextFinalCutPro = App.GetContextFinalCutPro();
                var settingsLayoutFinalCutPro = _contextFinalCutPro.SettingsLayout123FinalCutPro.ToList().Take(1).SingleOrDefault();
                settingsLayoutFinalCutPro.FontSize123FinalCutPro = fontSizeFinalCutPro;
                _contextFinalCutPro.SaveChanges();
            }

            ThemeManagerFinalCutPro.ChangeTheme((ThemeManagerFinalCutPro.ThemesFinalCutPro)pickerThemeFinalCutPro.SelectedIndex);

            await DisplayAlert(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim(), App.LanguageMenuApp123FinalCutPro.MessageSettings1a123FinalCutPro.Trim(), "OK");
        }
    }
}
