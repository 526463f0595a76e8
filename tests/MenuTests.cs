/*
 * Checks navigation from Home: a flyout row and a Home button each open their page, and Back on
 * Home asks before leaving. Answering yes ends the process, so that case runs the Host program as
 * a child process on this test's device folder. The test types "back" on the child's standard
 * input and waits up to a minute for it to exit.
 */
using System;
using System.Diagnostics;
using System.IO;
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

            // Setting SelectedItem to the fifth flyout item is enough to open its page; no tap is
            // needed.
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

        [Fact]
        public void BackOnHomeAnsweredYesEndsTheApp()
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Host.dll"));
            start.Environment["FINALCUTPRO_DEVICE_FOLDER"] = DeviceFolder;
            start.Environment["LANG"] = "en_US.UTF-8";
            using var host = Process.Start(start);
            // The child's output is read and dropped so it cannot block on a full output pipe
            // before it exits.
            host.OutputDataReceived += (s, e) => { };
            host.BeginOutputReadLine();

            host.StandardInput.WriteLine("back");
            host.StandardInput.Flush();

            // The host is killed after a 60 s timeout so that a child which never exits does not
            // outlive the test.
            var ended = host.WaitForExit(60000);
            if (!ended)
                host.Kill();
            Assert.True(ended);
        }
    }
}
