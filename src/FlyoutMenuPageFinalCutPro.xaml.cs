/*
 * Builds the flyout menu's list of navigation entries and keeps it in step with the current
 * language and navigation color. The constructor, OnAppearing and a MessagingCenter callback all
 * call changeLanguageMenuFinalCutPro, which rebuilds every entry from scratch. Each entry pairs an
 * icon name, a title read from App.LanguageMenuApp123FinalCutPro and a page Type. A separate
 * button handler opens a mail link.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;

namespace FinalCutPro
{
    public partial class FlyoutMenuPageFinalCutPro : ContentPage
    {
        public FlyoutMenuPageFinalCutPro()
        {
            // This must run before the menu is built, because it creates listViewFinalCutPro;
            // building first would leave that field null when ItemsSource is assigned.
            this.InitializeComponent();

            // Fills the list at construction so it is not empty before the page first appears.
            this.changeLanguageMenuFinalCutPro();

            //thay doi ngon ngu menu
            global::Xamarin.Forms.MessagingCenter.Subscribe<App, string>(global::Xamarin.Forms.Application.Current, "OneMessage", (snd, arg) =>
            {
                this.changeLanguageMenuFinalCutPro();
            });

        }

        /// <summary>
        /// Hands a mailto URI to the platform's handler. Nothing is awaited, so the method returns
        /// as soon as the request is made.
        /// </summary>
        async void OnButtonClickedContacUs(object sender, EventArgs args)
        {
            Device.OpenUri(new Uri("mailto:support@mail.example"));
        }

        /// <summary>
        /// Rebuilding on every appearance lets titles and icon colors follow changes made while the
        /// page was hidden.
        /// </summary>
        protected override void OnAppearing()
        {
            this.changeLanguageMenuFinalCutPro();
        }

        /// <summary>
        /// Reads the "NavigationPage" color resource and picks white or black icon names from it.
        /// It then creates a new ObservableCollection holding ten items in a fixed order and
        /// replaces the list's source. The cast throws if that resource is missing or is not a
        /// Color.
        /// </summary>
        public void changeLanguageMenuFinalCutPro()
        {
            var currentColorFinalCutPro = (Color)Xamarin.Forms.Application.Current.Resources["NavigationPage"];
            String plattCorlorFinalCutPro;
            // ToHex produces an eight-digit ARGB string with a leading '#'. The later comparison
            // is an exact, case-sensitive string match.
            plattCorlorFinalCutPro = currentColorFinalCutPro.ToHex().ToString();

            // The white icon names are the default. They are kept only when the hex string equals
            // the single value tested below.
            String icHomeFinalCutPro = "home_white_32";
            String icLearnFinalCutPro = "learn_white_32";
            String icFlashCardFinalCutPro = "flashcard_white_32";
            String icSearchFinalCutPro = "search_white_32";
            String icCategoryFinalCutPro = "category_white_32";
            String icProgressFinalCutPro = "progress_white_32";
            String icManagementFinalCutPro = "management_white_32";
            String icLanguageFinalCutPro = "language_white_32";
            String icSettingsFinalCutPro = "settings_white_32";
            String icInformationFinalCutPro = "info_white_32";

            // Any other color switches all ten names to their black variants. For example,
            // "#FFFFFFFF" fails the equality test and selects "home_black_32".
            if (plattCorlorFinalCutPro != "#FF2F3542")
            {
                icHomeFinalCutPro = "home_black_32";
                icLearnFinalCutPro = "learn_black_32";
                icFlashCardFinalCutPro = "flashcard_black_32";
                icSearchFinalCutPro = "search_black_32";
                icCategoryFinalCutPro = "category_black_32";
                icProgressFinalCutPro = "progress_black_32";
                icManagementFinalCutPro = "management_black_32";
                icLanguageFinalCutPro = "language_black_32";
                icSettingsFinalCutPro = "settings_black_32";
                icInformationFinalCutPro = "info_black_32";
            }



            // A fresh collection is built on every call. Item objects from an earlier call are no
            // longer in the list afterwards.
            var masterPageItemsFinalCutPro = new ObservableCollection<FlyoutPageItemFinalCutPro>();

            // Each item combines an icon name, a localized title and the Type of the page it
            // targets. The order of the Add calls is the order the entries are displayed in.
            var flyoutPageItemFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icHomeFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuHomePage123FinalCutPro,
                TargetTypeFinalCutPro = typeof(HomePageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageItemFinalCutPro);

            var flyoutPageLesFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icLearnFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuLearn123FinalCutPro,
                TargetTypeFinalCutPro = typeof(LearnSelectPageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageLesFinalCutPro);
            //FlashCard
            var flyoutPageFlashcardFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icFlashCardFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuFlashcards123FinalCutPro,
                TargetTypeFinalCutPro = typeof(FlashcardSelectPageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageFlashcardFinalCutPro);
            //Search
            var flyoutPageSearchFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icSearchFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuSearch123FinalCutPro,
                TargetTypeFinalCutPro = typeof(SearchPageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageSearchFinalCutPro);
            //Categoty 1
            var flyoutPageCategory1FinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icCategoryFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuCategory1_123FinalCutPro,
                TargetTypeFinalCutPro = typeof(CategoryN1PageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageCategory1FinalCutPro);
            //Progress 
            var flyoutPageProgressFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icProgressFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuProgress123FinalCutPro,
                TargetTypeFinalCutPro = typeof(ProgressPageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageProgressFinalCutPro);

            //Management  
            var flyoutPageManagementFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icManagementFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuManagement123FinalCutPro,
                TargetTypeFinalCutPro = typeof(ManagementPageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageManagementFinalCutPro);

            //Language            
            var flyoutPageLanguageCenterFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icLanguageFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuLanguage123FinalCutPro,
                TargetTypeFinalCutPro = typeof(LanguagePageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageLanguageCenterFinalCutPro);
            //Settings
            var flyoutPageSettingFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icSettingsFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuSettings123FinalCutPro,
                TargetTypeFinalCutPro = typeof(SettingsPageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageSettingFinalCutPro);

            //Information
            var flyoutPageInformationFinalCutPro = new FlyoutPageItemFinalCutPro
            {
                IconSourceFinalCutPro = icInformationFinalCutPro,
                TitleFinalCutPro = App.LanguageMenuApp123FinalCutPro.MenuInformation123FinalCutPro,
                TargetTypeFinalCutPro = typeof(InformationPageFinalCutPro)
            };
            masterPageItemsFinalCutPro.Add(flyoutPageInformationFinalCutPro);

            // Assigning a new source replaces the whole list at once, so the view shows the new
            // titles and icons together instead of being updated item by item.
            this.listViewFinalCutPro.ItemsSource = masterPageItemsFinalCutPro;
        }
    }
}
