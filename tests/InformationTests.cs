/*
 * Checks the information page. Each button should open its address through Browser.OpenAsync,
 * which writes "OPEN " and the address to the console. The test redirects the console while it
 * taps every button, then compares the printed lines in order and also checks Phone's record of
 * opened addresses. Back should then return to Home.
 */
using System;
using System.IO;
using System.Linq;
using Host;
using Xunit;

namespace FinalCutPro.Tests
{
    public class InformationTests : AppFixture
    {
        [Fact]
        public void EachButtonOpensItsAddressAndContactUsTheMailAddress()
        {
            Start();
            Tap(App.LanguageMenuApp123FinalCutPro.MenuInformation123FinalCutPro);
            Assert.IsType<InformationPageFinalCutPro>(Shown);
            var sites = new[]
            {
                ("Google Play", "https://play.google.com/store/apps/dev?id=DEVELOPER_ID/"),
                ("Facebook", "https://www.facebook.com/samplestudio/"),
                ("Instagram", "https://www.instagram.com/samplestudio/"),
                ("YouTube", "https://www.youtube.com/channel/CHANNEL_ID/"),
                ("TikTok", "https://www.tiktok.com/@samplestudio/"),
                ("LinkedIn", "https://www.linkedin.com/in/samplestudio/"),
                ("Reddit", "https://www.reddit.com/user/samplestudio/"),
                ("Twitter", "https://twitter.com/samplestudio/"),
                ("Pinterest", "https://pl.pinterest.com/samplestudio/"),
                ("Contact Us", "mailto:contact@samplestudio.example"),
                ("Privacy Policy", "http://samplestudio.example/privacy-policy.html"),
            };

            // The browser stand-in only prints the addresses it opens, so the test reads what is printed.
            var printed = new StringWriter();
            // The current writer is kept and restored in finally, even if a tap throws, so later
            // tests do not print into this StringWriter.
            var console = Console.Out;
            Console.SetOut(printed);
            try
            {
                foreach (var (button, _) in sites)
                    Tap(button);
            }
            finally
            {
                Console.SetOut(console);
            }

            // The sequences must match in order and count. Each button prints exactly one "OPEN "
            // line, in the order of the list above, and other console lines are ignored.
            Assert.Equal(sites.Select(s => "OPEN " + s.Item2), printed.ToString().Split('\n').Where(l => l.StartsWith("OPEN ")));
            // The mail address is also the last entry in Phone.OpenedUris. The Privacy Policy tap
            // that comes after it adds nothing to that list.
            Assert.Equal("mailto:contact@samplestudio.example", Phone.OpenedUris.Last());
            Phone.Back();
            Assert.IsType<HomePageFinalCutPro>(Shown);
        }
    }
}
