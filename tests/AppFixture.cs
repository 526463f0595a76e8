/*
 * Gives each test a fresh app on its own empty device folder, plus helpers to drive it. Start sets
 * the folder and LANG through environment variables, resets Phone's alert answer and recorded
 * alerts, then starts the app. The other helpers look up the shown page, named elements, the first
 * list view and the running timers. Parallel runs are disabled for the assembly because these
 * variables and Phone's static state are shared by the whole process.
 */
using System;
using System.IO;
using System.Linq;
using FinalCutPro;
using FinalCutPro.DataContext;
using Host;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FinalCutPro.Tests
{
    /// <summary>Starts the app as stubs/Host does, on a fresh device folder for each test.</summary>
    public abstract class AppFixture
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own GUID-named folder
        /// under the temp directory, and no test sees another's database or files.
        /// </summary>
        protected readonly string DeviceFolder = Path.Combine(Path.GetTempPath(), "finalcutpro-" + Guid.NewGuid().ToString("N"));

        protected App Start(string lang = "en_US.UTF-8")
        {
            Environment.SetEnvironmentVariable("FINALCUTPRO_DEVICE_FOLDER", DeviceFolder);
            Environment.SetEnvironmentVariable("LANG", lang);
            // Alerts are answered yes unless a test sets AlertAnswer to false after Start.
            // Clearing them lets assertions such as Alerts.Single() see only this test's alerts.
            Phone.AlertAnswer = true;
            Phone.Alerts.Clear();
            return Phone.Start();
        }

        protected static AppDbContext Db() => App.GetContextFinalCutPro();

        protected static Page Shown => Phone.ShownPage;

        protected static T Named<T>(string name) where T : Element => Phone.Find<T>(name);

        protected static void Tap(string buttonNameOrText) => Phone.Tap(Named<Button>(buttonNameOrText));

        protected static ListView List() => Phone.Elements(Shown).OfType<ListView>().First();

        /// <summary>How many of the app's timers with this interval are running.</summary>
        protected static int TimersOf(int seconds)
        {
            lock (Phone.Timers)
                return Phone.Timers.Count(t => t.Interval == TimeSpan.FromSeconds(seconds));
        }
    }
}
