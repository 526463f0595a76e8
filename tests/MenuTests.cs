using System.Linq;
using Host;
using Xamarin.Forms;
using Xunit;

namespace FinalCutPro.Tests
{
    public class MenuTests : AppFixture
    {
        [Fact]
        public void FlyoutRowsAndHomeButtonsOpenTheirPages()
        {
            Start();
            var flyout = (FlyoutMenuPageFinalCutPro)((FlyoutPage)Phone.App.MainPage).Flyout;

            flyout.listViewFinalCutPro.SelectedItem = ((System.Collections.IList)flyout.listViewFinalCutPro.ItemsSource)[4];

            Assert.IsType<CategoryN1PageFinalCutPro>(Shown);

            Phone.App.MainPage = new MainPageFinalCutPro();
            Tap(App.LanguageMenuApp123FinalCutPro.MenuManagement123FinalCutPro);

            Assert.IsType<ManagementPageFinalCutPro>(Shown);
        }

        [Fact]
        public void BackOnHomeAsksBeforeLeaving()
        {
            Start();
            Phone.AlertAnswer = false;

            Phone.Back();

            Assert.Equal(App.LanguageMenuApp123FinalCutPro.LabelAlert123FinalCutPro.Trim() + ": " + App.LanguageMenuApp123FinalCutPro.MessageHomePage1b123FinalCutPro.Trim(), Phone.Alerts.Single());
            Assert.IsType<HomePageFinalCutPro>(Shown);
        }
    }
}
