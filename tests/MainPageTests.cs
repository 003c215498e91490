/*
 * Runs the app in-process through Phone.Run and checks what it prints: the start screen, app bar
 * actions, script notifications, the back key's exit question and interstitial ad counts. Two
 * tests instead start the host as a separate dotnet process under unshare, so it has no network or
 * loses its only link after the start screen. Tests that need other ad settings wrap the run in
 * ResourceValues, which replaces resource strings until it is disposed.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace PinterestBlue.Tests
{
    public class MainPageTests
    {
        [Fact]
        public void StartOpensTheHomeAddressWithBannerColoursAndEntryAd()
        {
            // Two launches, each quitting at once, so only the start screens are printed;
            // comparing their install values checks that the value is the same from one launch to
            // the next.
            string first = Phone.Run("quit"), second = Phone.Run("quit");

            // Group 1 captures the 32 lowercase letters after install=, the sdk part needs two
            // dot-separated numbers, and wifi must be 1 or 2.
            var home = new Regex(@"browser: http://www\.pinterest\.com/\?a=wp&lang=en&install=([a-z]{32})&sdk=\d+\.\d+&wifi=[12]\n");
            Assert.Equal(home.Match(first).Groups[1].Value, home.Match(second).Groups[1].Value);
            Assert.Contains("--- MainPage ---", first);
            Assert.Contains("banner: ca-app-pub-", first);
            // PrintScreen shows these colours, foreground on background, only when the bar's
            // background alpha is not zero.
            Assert.Contains("app bar (#FFFFFFFF on #FF1E5AA8): home | back", first);
            Assert.Contains("interstitial ad shown", first);
        }

        [Fact]
        public void StartWithoutNetworkShowsTheMessageAndEnds()
        {
            // unshare -r maps the user to root in a new user namespace, and -n gives the process a
            // new network namespace that has only a loopback device.
            var start = new ProcessStartInfo("unshare", "-rn dotnet " + Path.Combine(System.AppContext.BaseDirectory, "PhoneHost.dll")) { RedirectStandardOutput = true, RedirectStandardInput = true };
            using (var host = Process.Start(start))
            {
                // With input closed, the host would stop at its first read, so the screen has to
                // show that the app ended on its own with no MainPage.
                host.StandardInput.Close();
                string screen = host.StandardOutput.ReadToEnd();
                host.WaitForExit();

                Assert.Contains("No internet connection", screen);
                Assert.DoesNotContain("--- MainPage ---", screen);
                Assert.EndsWith("the app has ended\n", screen);
            }
        }

        [Fact]
        public void HomeAfterTheConnectionDropsStillOpensTheHomeAddress()
        {
            // One wired link is up at the start and goes down before the first command reaches the app.
            string script = "mount -t sysfs sysfs /sys && ip link add v0 type veth peer name v1 && ip link set v0 up && ip link set v1 up"
                + " && { read command; ip link del v0; echo \"$command\"; } | dotnet " + Path.Combine(System.AppContext.BaseDirectory, "PhoneHost.dll");
            // -m adds a mount namespace so sysfs can be mounted for ip. The veth pair is the one
            // wired link, and the shell's read holds the first command until v0 is deleted.
            var start = new ProcessStartInfo("unshare", new[] { "-rnm", "sh", "-c", script }) { RedirectStandardOutput = true, RedirectStandardInput = true };
            using (var host = Process.Start(start))
            {
                string line;
                // PrintScreen writes the app bar line last, so the start screen is complete before
                // the command is sent.
                while ((line = host.StandardOutput.ReadLine()) != null && !line.StartsWith("app bar")) { }
                host.StandardInput.WriteLine("tap home");
                host.StandardInput.Close();
                string screen = host.StandardOutput.ReadToEnd();
                host.WaitForExit();

                Assert.Matches(@"browser loads http://www\.pinterest\.com/\?a=wp\S*&wifi=2\n", screen);
            }
        }

        [Fact]
        public void PageScriptNotificationsReachTasksLauncherAndPictures()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // Port 0 lets the system pick a free port, and the probe is stopped so HttpListener
            // can take that port.
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new HttpListener();
            server.Prefixes.Add($"http://127.0.0.1:{port}/");
            server.Start();
            Task.Run(() =>
            {
                var context = server.GetContext();
                context.Response.OutputStream.Write(new byte[] { 1, 2, 3 });
                context.Response.Close();
            });

            // The getmedia commands cover a .jpg on the local server, a .txt address and an empty
            // address. The last command is a plain address.
            string screen = Phone.Run("notify rate", "notify mail", "notify share", "notify share://http://example.com/p/1",
                $"notify getmedia://http://127.0.0.1:{port}/cat.jpg", "notify getmedia://http://example.com/a.txt",
                "notify getmedia://", "notify https://example.com/");
            server.Stop();

            Assert.Contains("task MarketplaceReviewTask:", screen);
            Assert.Contains("launcher opens mailto:support@example.com", screen);
            Assert.Contains("LinkUri=http://windowsphone.com/s?appid=3f8c2a71-5d4e-4b9a-9c1f-7e2d6a8b0c45", screen);
            Assert.Contains("LinkUri=http://example.com/p/1 Message=Check this out!", screen);
            Assert.Matches(@"picture saved: .*\.jpg \(3 bytes\)\nmessage: Image downloaded successfully!", screen);
            Assert.Contains("Download failed. Extension not allowed.", screen);
            Assert.Contains("Download failed. Image not set.", screen);
            Assert.Contains("launcher opens https://example.com/", screen);
        }

        [Fact]
        public void AppBarEntriesDoWhatTheySay()
        {
            string screen = Phone.Run("tap home", "tap back", "tap refresh", "tap vote", "tap review", "tap more apps",
                "tap about", "back", "tap categories", "back", "tap pivot", "back", "tap pivot list", "back", "tap search");

            Assert.Equal(4, Phone.Count(screen, "browser loads http://www.pinterest.com/?a=wp"));
            Assert.Equal(2, Phone.Count(screen, "task MarketplaceReviewTask:"));
            Assert.Contains("task MarketplaceSearchTask: SearchTerms=/wp", screen);
            Assert.EndsWith("MainPage about MainPage Categories MainPage PivotList MainPage PivotList MainPage Search", Phone.Pages(screen));
        }

        [Fact]
        public void BackKeyAsksBeforeExitingAndCancelStays()
        {
            // The first back is cancelled and the page stays. The second back is confirmed and
            // ends the app, so the screen ends with the end message even though tap home follows.
            string screen = Phone.Run("back", "cancel", "back", "ok", "tap home");

            Assert.Equal(2, Phone.Count(screen, "message: Exit?: Are you sure?"));
            Assert.Equal(2, Phone.Count(screen, "--- MainPage ---"));
            Assert.EndsWith("the app has ended\n", screen);
        }

        /// <summary>
        /// With first 1 and repeat 5, six taps give two ads. With repeat 0, the same six taps give
        /// one ad. With first 3, two taps give none.
        /// </summary>
        [Theory]
        [InlineData("1", "5", 6, 2)]
        [InlineData("1", "0", 6, 1)]
        [InlineData("3", "5", 2, 0)]
        public void InAppAdsFollowTheFirstAndRepeatCounts(string first, string repeat, int actions, int ads)
        {
            // WIN_ENTRY_AD is "0", and the counts assume no ad at start. Disposing restores the
            // real resources.
            using (new ResourceValues("WIN_INAPP_ADS_FIRST", first, "WIN_INAPP_ADS_REPEAT", repeat, "WIN_ENTRY_AD", "0"))
            {
                string screen = Phone.Run(Enumerable.Repeat("tap home", actions).ToArray());

                Assert.Equal(ads, Phone.Count(screen, "interstitial ad shown"));
            }
        }

        [Fact]
        public void ExitAdIsShownOnceThenTheQuestionComesStraight()
        {
            using (new ResourceValues("WIN_EXIT_ADNETWORK", "admob", "WIN_ENTRY_AD", "0"))
            {
                string screen = Phone.Run("back", "cancel", "back", "ok");

                // There is one ad in the whole run: the first back shows it and the question
                // follows its close. After cancel, the second back asks straight away.
                Assert.Equal(1, Phone.Count(screen, "interstitial ad shown"));
                Assert.Matches("interstitial ad closed\nmessage: Exit\\?", screen);
                Assert.Equal(2, Phone.Count(screen, "message: Exit?"));
                Assert.EndsWith("the app has ended\n", screen);
            }
        }

        [Fact]
        public void FailedAdWhileExitingStillAsks()
        {
            // With an empty interstitial id, no ad is shown, yet the question still comes and ok
            // ends the app.
            using (new ResourceValues("WIN_EXIT_ADNETWORK", "admob", "WIN_ADMOB_INTERID", "", "WIN_ENTRY_AD", "0"))
            {
                string screen = Phone.Run("back", "ok");

                Assert.DoesNotContain("interstitial ad shown", screen);
                Assert.Contains("message: Exit?: Are you sure?", screen);
                Assert.EndsWith("the app has ended\n", screen);
            }
        }
    }
}
