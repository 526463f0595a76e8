using System;
using Xamarin.Forms;

namespace FinalCutPro
{
    /// <summary>
    /// The main page: the flyout menu beside Home. A selected menu row shows its page as the new
    /// detail and closes the flyout.
    /// </summary>
    public class MainPageFinalCutPro : FlyoutPage
    {
        public MainPageFinalCutPro()
        {
            var flyoutFinalCutPro = new FlyoutMenuPageFinalCutPro();
            Flyout = flyoutFinalCutPro;
            Detail = new NavigationPage(new HomePageFinalCutPro());
            flyoutFinalCutPro.listViewFinalCutPro.ItemSelected += (sender, e) =>
            {
                if (e.SelectedItem is FlyoutPageItemFinalCutPro itemFinalCutPro)
                {
                    Detail = new NavigationPage((Page)Activator.CreateInstance(itemFinalCutPro.TargetTypeFinalCutPro));
                    flyoutFinalCutPro.listViewFinalCutPro.SelectedItem = null;
                    IsPresented = false;
                }
            };
        }
    }
}
