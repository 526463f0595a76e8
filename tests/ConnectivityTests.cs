using System;
using System.Diagnostics;
using System.Threading;
using Host;
using Xamarin.Essentials;
using Xunit;

namespace FinalCutPro.Tests
{
    /// <summary>
    /// The app asks the machine whether it is online, and its twelfth offline check ends the process. So the test runs
    /// itself again in a child test run with a network namespace of its own (`unshare -rn`): there only loopback exists
    /// (up, for the test runner), so the machine is offline whatever its own network, and a veth pair brought up stands
    /// for the network coming back. The child never gets past ten offline checks in a row.
    /// </summary>
    public class ConnectivityTests : AppFixture
    {
        const string InChild = "FINALCUTPRO_TEST_NETNS";

        [Fact]
        public void OfflineChecksWarnAfterFiveAndTenAndAnOnlineCheckResetsTheCount()
        {
            if (Environment.GetEnvironmentVariable(InChild) == null)
            {
                var child = new ProcessStartInfo("unshare") { RedirectStandardOutput = true };
                foreach (var arg in new[] { "-rn", "sh", "-c", "ip link set lo up && exec dotnet test \"$0\" --filter \"$1\" 2>&1",
                    GetType().Assembly.Location, "FullyQualifiedName=" + GetType().FullName + "." + nameof(OfflineChecksWarnAfterFiveAndTenAndAnOnlineCheckResetsTheCount) })
                    child.ArgumentList.Add(arg);
                child.Environment[InChild] = "1";
                using var run = Process.Start(child);
                var output = run.StandardOutput.ReadToEnd();
                run.WaitForExit();
                Assert.True(run.ExitCode == 0 && output.Contains("Passed:     1"), output);
                return;
            }

            Assert.Equal(NetworkAccess.None, Connectivity.NetworkAccess);
            Start();
            var texts = App.LanguageMenuApp123FinalCutPro;
            var first = texts.MessageHomePage1d123FinalCutPro.Trim() + ": " + texts.MessageHomePage1e123FinalCutPro.Trim();
            var second = texts.MessageHomePage1d123FinalCutPro.Trim() + ": " + texts.MessageHomePage1f123FinalCutPro.Trim();

            Check(4);
            Network(true);
            Check(6);
            Network(false);
            Check(4);
            Assert.Empty(Phone.Alerts);

            Check(1);
            Assert.Equal(new[] { first }, Phone.Alerts);
            Check(5);
            Assert.Equal(new[] { first, second }, Phone.Alerts);
        }

        [Fact]
        public void TheCheckStoppedInSleepStartsAgainOnResume()
        {
            Start();
            Phone.App.SendSleep();
            Check(1);
            Assert.Equal(0, TimersOf(30));

            Phone.App.SendResume();

            Assert.Equal(1, TimersOf(30));
        }

        /// <summary>Runs the app's 30 s connectivity check the given number of times.</summary>
        static void Check(int times)
        {
            for (var i = 0; i < times; i++)
                Phone.FireTimers(TimeSpan.FromSeconds(30));
        }

        static void Network(bool on)
        {
            Process.Start("sh", new[] { "-c", on ? "ip link add v0 type veth peer name v1 && ip link set v0 up && ip link set v1 up" : "ip link del v0" }).WaitForExit();
            Assert.True(SpinWait.SpinUntil(() => Connectivity.NetworkAccess == (on ? NetworkAccess.Internet : NetworkAccess.None), 5000));
        }
    }
}
