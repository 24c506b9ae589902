/*
 * Drives the whole app through Program: each test gets a fresh App, types commands as a user
 * would, and checks the screen text, the bound view model's state or the toasts printed. Screen
 * has to run before each command, because it rebuilds the numbered control list that Do looks up.
 * Toasts are caught by redirecting standard output. The guide test also serves the blog's posts
 * from a local HTTP listener.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using FlyffLegacyTools.Models;
using FlyffLegacyTools.Phone;
using FlyffLegacyTools.ViewModels;
using Xamarin.Forms;
using Xunit;

// The app and Xamarin.Forms keep one current application: the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FlyffLegacyTools.Tests
{
    /// <summary>
    /// Each test starts the app as stubs/Phone does and types its commands.
    /// </summary>
    public class JobTests
    {
        private readonly StringWriter output = new StringWriter();

        /// <summary>
        /// Output is redirected before Start so that toasts land in output. Only toast lines get
        /// there, because Screen returns its text instead of printing it and Analytics writes to
        /// standard error.
        /// </summary>
        public JobTests()
        {
            Console.SetOut(output);
            Program.Start();
        }

        private static Page Page => ((NavigationPage)Program.App.MainPage).CurrentPage;

        private static string Type(params string[] commands)
        {
            foreach (var command in commands)
            {
                // This rebuilds the numbered control list so that the command's numbers match the
                // screen shown just before it.
                Program.Screen();
                Program.Do(command);
            }
            return Program.Screen();
        }

        [Fact]
        public void MenuShowsItsTextsAndLogoAndOpensEachPage()
        {
            var screen = Program.Screen();
            Assert.Contains("[1] Upgrade simulator", screen);
            Assert.Contains("[4] Pet gacha", screen);
            // A nonzero stream length shows that the logo's embedded resource was found.
            Assert.Matches(@"Image: [1-9]\d* bytes", screen);

            var titles = new[] { "Upgrade simulator", "Ultimate simulator", "Guide", "Pet gacha", "Policy" };
            for (int i = 0; i < titles.Length; i++)
            {
                // Menu buttons 1 to 5 open the pages in this order, and back pops to the menu each
                // time.
                Assert.StartsWith($"== {titles[i]}", Type($"{i + 1}"));
                Assert.StartsWith("== Menu", Type("back"));
            }
        }

        [Fact]
        public void UpReachesTheGoalAndResets()
        {
            // These steps pick start level 2, then goal item 5, which is level 6 because Levels
            // skips level 0, then press the goal button. Climbing from 2 to 6 takes exactly 4
            // successes, and the Resume's attempt count is successes plus failures.
            Type("1", "1 2", "6 5", "8");
            var vm = (UpViewModel)Page.BindingContext;
            Assert.Equal(6, vm.CurrentLevel.Level);
            var counts = Regex.Matches(vm.Resume, @"\d+").Select(m => int.Parse(m.Value)).ToArray();
            Assert.Equal(4, counts[1]);
            Assert.Equal(counts[0], counts[1] + counts[2]);

            // Reset goes back to the chosen start level 2 and empties Resume.
            Type("5");
            Assert.Equal(2, vm.CurrentLevel.Level);
            Assert.Equal("", vm.Resume);

            // A goal below the level, or the top level, makes no attempt.
            Type("1 8", "6 2", "8", "1 10", "7");
            Assert.Equal(10, vm.CurrentLevel.Level);
            Assert.Equal("", vm.Resume);
            Assert.DoesNotContain("Toast", output.ToString());
        }

        [Fact]
        public void UpRateAddsVipEventAndScrollUpToHundred()
        {
            // Level 0 with VIP 0 gives 90 %.
            Assert.Contains("Success rate  90 %", Type("1"));
            // Level 9 (5 %) plus VIP 1 (1 %) plus one 10 % bonus gives 16 %.
            Assert.Contains("Success rate  16 %", Type("1 9", "2 1", "3"));
            // With both bonuses and level 0, the sum is 90+1+10+10 = 111, which is capped at 100.
            Assert.Contains("Success rate  100 %", Type("4", "1 0"));
        }

        [Fact]
        public void UltimateRatesAndToasts()
        {
            var screen = Type("2", "1 1", "2 1", "3 1", "4 1");
            Assert.Contains("Success rate  45.0 %", screen);
            Assert.Contains("Stat  14 %", screen);
            Assert.Contains("the three items are destroyed", screen);

            screen = Type("1 2", "2 2", "3 2", "4 2", "5");
            Assert.Contains("Success rate  100 %", screen);
            Assert.DoesNotContain("destroyed", screen);
            // Standard output holds nothing but this single toast, so none of the earlier picks
            // may toast.
            Assert.Equal("Toast: Success!", output.ToString().Trim());

            Type("1 0", "2 0", "3 0", "4 0");
            // Up to 30 presses at the lowest picks are enough for a failure toast to show up.
            for (int i = 0; i < 30; i++)
                Type("5");
            Assert.Contains("Toast: Failure...", output.ToString());
        }

        [Fact]
        public void GachaDrawsTheWantedPetInWholeBatchesAndResets()
        {
            Type("4", "1 1", "4");
            var vm = (GatchaFamViewModel)Page.BindingContext;
            Assert.Contains(vm.Attempts.Last().FamType, new FamType?[] { FamType.DragonEmeraude, FamType.DragonSapphire });

            // This resets, wishes for the unicorn and draws in batches; the checks are that
            // attempts come in whole tens, each ten holds a rare pet, and the last ten holds the
            // unicorn.
            Type("6", "1 4", "5");
            Assert.Equal(0, vm.Attempts.Count % 10);
            Assert.All(vm.Attempts.Select((f, i) => (f, i)).GroupBy(x => x.i / 10), batch => Assert.Contains(batch, x => x.f.Rare));
            Assert.Contains(vm.Attempts.Skip(vm.Attempts.Count - 10), f => f.FamType == FamType.Licorne);

            Assert.DoesNotContain("Diamonds", Type("6"));
            Assert.Empty(vm.Attempts);
        }

        [Fact]
        public void GachaBillsEachPressAtItsOwnPrice()
        {
            Assert.Contains("Diamonds : 1500", Type("4", "4", "5"));
            Assert.Contains("Diamonds : 2277", Type("2", "5"));
        }

        [Fact]
        public void GuideShowsTheCategoryPosts()
        {
            // Port 0 lets the system choose a free port, which is then released so that
            // HttpListener can take it. HttpListener prefixes must end with "/".
            var blog = new TcpListener(IPAddress.Loopback, 0);
            blog.Start();
            var address = $"http://127.0.0.1:{((IPEndPoint)blog.LocalEndpoint).Port}/wp-json/";
            blog.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            // Exactly one request is served, the single posts fetch, using the JSON saved under
            // stubs/guides. The relative path climbs out of the test's build folder.
            Task.Run(async () =>
            {
                var context = await listener.GetContextAsync();
                var posts = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "../../../../stubs/guides/wp-json/wp/v2/posts"));
                context.Response.OutputStream.Write(posts, 0, posts.Length);
                context.Response.Close();
            });
            // This must be set before the guide page is opened, since GuidesUrl is read when the
            // view model fetches. Connectivity here reads the machine's network interfaces, so the
            // page only loads posts when one is up.
            Environment.SetEnvironmentVariable("GUIDES_URL", address);
            try
            {
                // The first "3" opens Guide and the second picks the XP category. The checks
                // confirm that posts of other categories are filtered out.
                var screen = Type("3", "3");
                Assert.StartsWith("== XP", screen);
                Assert.Contains("XP in groups", screen);
                Assert.Contains("Keep your XP scrolls", screen);
                Assert.DoesNotContain("CP", screen);
                Assert.DoesNotContain("Upgrade with a scroll", screen);
            }
            finally
            {
                // Cleared so that later tests use the default address again.
                Environment.SetEnvironmentVariable("GUIDES_URL", null);
                listener.Stop();
            }
        }

        [Fact]
        public void PolicyShowsThePrivacyPolicy()
        {
            var screen = Type("5");
            Assert.StartsWith("== Policy", screen);
            Assert.Contains("ads through AdMob", screen);
            Assert.Contains("analytics", screen);
        }
    }
}
