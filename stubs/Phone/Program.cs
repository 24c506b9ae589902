// Stand-in for the phone: starts the app as a platform head does and shows its current page as
// text, with typed commands for taps and picks.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using FlyffLegacyTools.Services;
using IntelliAbb.Xamarin.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FlyffLegacyTools.Phone
{
    public static class Program
    {
        static MainThread mainThread;
        static readonly List<View> controls = new List<View>();

        public static App App { get; private set; }

        public static void Main()
        {
            Start();
            Console.WriteLine("Type N to tap button N or toggle check box N, N M to pick item M of picker N, back, or quit.");
            Console.Write(Screen());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                try
                {
                    Do(line);
                }
                catch (Exception e)
                {
                    Console.WriteLine($"error: {e.Message}");
                }
                Console.Write(Screen());
            }
        }

        /// <summary>
        /// Gives Xamarin.Forms its platform services and starts the app, as LoadApplication does.
        /// </summary>
        public static void Start()
        {
            mainThread = new MainThread();
            SynchronizationContext.SetSynchronizationContext(mainThread);
            Device.PlatformServices = new PlatformServices(mainThread);
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            DependencyService.Register<IAnalyticsService, Analytics>();
            // Unlike LoadApplication on a platform head, no native renderer is created for the
            // app's pages. Screen instead walks each page's element tree as text, and Do raises
            // taps with SendClicked.
            App = new App();
            mainThread.RunUntilIdle();
        }

        /// <summary>
        /// Carries out a typed command, then waits for the work it started, navigation included.
        /// </summary>
        public static void Do(string command)
        {
            SynchronizationContext.SetSynchronizationContext(mainThread);
            var words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                return;
            if (words[0] == "back")
                App.MainPage.Navigation.PopAsync();
            else
            {
                var control = controls[int.Parse(words[0]) - 1];
                if (control is Button button)
                    button.SendClicked();
                else if (control is Checkbox box)
                    box.IsChecked = !box.IsChecked;
                else
                    ((Picker)control).SelectedIndex = int.Parse(words[1]);
            }
            mainThread.RunUntilIdle();
        }

        /// <summary>
        /// The current page as text: its title, then a line for each row of what it shows.
        /// </summary>
        public static string Screen()
        {
            var page = ((NavigationPage)App.MainPage).CurrentPage;
            controls.Clear();
            return $"== {page.Title}{Environment.NewLine}" +
                string.Concat(Lines(page).Where(line => line != "").Select(line => line + Environment.NewLine));
        }

        static IEnumerable<string> Lines(Element element)
        {
            if (element is VisualElement visual && !visual.IsVisible)
                return new string[0];
            switch (element)
            {
                case Grid grid:
                    return grid.Children.GroupBy(Grid.GetRow).OrderBy(row => row.Key)
                        .Select(row => string.Join("  ", row.OrderBy(Grid.GetColumn).SelectMany(Lines)));
                case Label label:
                    return new[] { label.FormattedText?.ToString() ?? label.Text ?? "" };
                case Image image:
                    var stream = ((StreamImageSource)image.Source).Stream(CancellationToken.None).Result;
                    return new[] { stream == null ? "Image: none" : $"Image: {stream.Length} bytes" };
                case WebView web:
                    var html = (web.Source as HtmlWebViewSource)?.Html ?? "";
                    return Regex.Replace(html, "<[^>]*>", "\n").Split('\n').Select(line => line.Trim());
                case Button button:
                    return new[] { $"{Number(button)} {button.Text}" };
                case Checkbox box:
                    return new[] { $"{Number(box)} [{(box.IsChecked ? "x" : " ")}]" };
                case Picker picker:
                    var items = string.Join(", ", picker.Items.Select((item, i) => $"{i}: {item}"));
                    var selected = picker.SelectedIndex < 0 ? "" : picker.Items[picker.SelectedIndex];
                    return new[] { $"{Number(picker)} {selected} ({items})" };
                default:
                    return ((IElementController)element).LogicalChildren.SelectMany(Lines);
            }
        }

        static string Number(View control)
        {
            controls.Add(control);
            return $"[{controls.Count}]";
        }
    }
}
