// The device stand-in: a phone that runs the app on one main thread with a SynchronizationContext,
// as Android does, and shows its screen as text. Commands: tap N, type N TEXT, pick N INDEX,
// tab N, back, push TEXT, quit. After each one it waits until the app's pending work is done.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using Android.Content;
using Gcm.Client;
using Xamarin.Forms;

namespace Android.App
{
    public class Phone : SynchronizationContext
    {
        public static new Phone Current { get; private set; }

        readonly Queue<Action> queue = new Queue<Action>();
        readonly StringBuilder log = new StringBuilder();
        readonly List<object> controls = new List<object>();
        Thread mainThread;
        int operations;
        Page shownPage;
        Page shownChild;

        internal Page Root { get; set; }

        public bool HasQuit { get; internal set; }

        internal bool IsMainThread
        {
            get { return Thread.CurrentThread == mainThread; }
        }

        /// <summary>
        /// Makes this thread the main thread and starts the launcher activity of the app's
        /// assembly on it.
        /// </summary>
        public string Start(Assembly app)
        {
            Current = this;
            mainThread = Thread.CurrentThread;
            SetSynchronizationContext(this);
            // Android gives every app its personal folder.
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.DoNotVerify));
            StartActivity(app.GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true));
            Settle();
            return Screen();
        }

        /// <summary>
        /// Runs one command and returns the screen it leaves, after what it printed.
        /// </summary>
        public string Run(string command)
        {
            string[] words = command.Trim().Split(' ', 3);
            int.TryParse(words.ElementAtOrDefault(1), out int number);
            object control = number >= 1 && number <= controls.Count ? controls[number - 1] : null;
            var tabs = Pages(Front()).ToList();
            switch (words[0])
            {
                case "tap" when control is Button button:
                    ((IButtonController)button).SendClicked();
                    break;
                case "tap" when control is Action tapRow:
                    tapRow();
                    break;
                case "type" when control is Entry entry:
                    entry.Text = words.Length > 2 ? words[2] : "";
                    break;
                case "pick" when control is Picker picker && words.Length > 2 && int.TryParse(words[2], out int item):
                    picker.SelectedIndex = item - 1;
                    break;
                case "tab" when number >= 1 && number <= tabs.Count:
                    if (Front() is CarouselPage carousel)
                        carousel.CurrentPage = (ContentPage)tabs[number - 1];
                    else
                        ((TabbedPage)Front()).CurrentPage = tabs[number - 1];
                    break;
                case "back" when Root is NavigationPage navigation && navigation.Navigation.NavigationStack.Count > 1:
                    navigation.PopAsync();
                    break;
                case "back":
                case "quit":
                    HasQuit = true;
                    return "";
                case "push":
                    GcmClient.Deliver(new Intent());
                    break;
                default:
                    Log("cannot do: " + command);
                    break;
            }
            Settle();
            return Screen();
        }

        internal void Log(string line)
        {
            lock (log)
                log.AppendLine(line);
        }

        internal void StartActivity(Type type)
        {
            Post(() => ((Activity)Activator.CreateInstance(type)).Create(null));
        }

        internal void Post(Action action)
        {
            lock (queue)
            {
                queue.Enqueue(action);
                Monitor.PulseAll(queue);
            }
        }

        public override void Post(SendOrPostCallback callback, object state)
        {
            Post(() => callback(state));
        }

        public override void OperationStarted()
        {
            lock (queue)
                operations++;
        }

        public override void OperationCompleted()
        {
            lock (queue)
            {
                operations--;
                Monitor.PulseAll(queue);
            }
        }

        public override SynchronizationContext CreateCopy()
        {
            return this;
        }

        /// <summary>
        /// Runs the action on a thread of its own, as an Android service does; the phone waits for
        /// it, and for the async void handlers started on it, as for the main thread's work.
        /// </summary>
        internal void RunOnWorker(Action action)
        {
            OperationStarted();
            new Thread(() =>
            {
                SetSynchronizationContext(new WorkerContext(this));
                try
                {
                    action();
                }
                finally
                {
                    OperationCompleted();
                }
            }).Start();
        }

        class WorkerContext : SynchronizationContext
        {
            readonly Phone phone;

            public WorkerContext(Phone phone)
            {
                this.phone = phone;
            }

            public override void OperationStarted()
            {
                phone.OperationStarted();
            }

            public override void OperationCompleted()
            {
                phone.OperationCompleted();
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>
        /// Runs the main thread's work until none is queued and no operation is pending.
        /// </summary>
        void RunPending()
        {
            while (true)
            {
                Action next;
                lock (queue)
                {
                    while (queue.Count == 0 && operations > 0)
                        Monitor.Wait(queue);
                    if (queue.Count == 0)
                        return;
                    next = queue.Dequeue();
                }
                next();
            }
        }

        /// <summary>
        /// Waits for the app, then tells the page that left the screen and the one that came to it,
        /// as a renderer does, until the screen stays as it is.
        /// </summary>
        void Settle()
        {
            while (true)
            {
                RunPending();
                Page page = Front();
                Page child = (page as IPageContainer<Page>)?.CurrentPage;
                if (page == shownPage && child == shownChild)
                    return;
                if (page != shownPage)
                {
                    shownPage?.SendDisappearing();
                    Enable(page);
                    page?.SendAppearing();
                }
                else
                {
                    shownChild?.SendDisappearing();
                    child?.SendAppearing();
                }
                shownPage = page;
                shownChild = child;
            }
        }

        static void Enable(Page page)
        {
            if (page == null)
                return;
            page.IsPlatformEnabled = true;
            foreach (Page child in Pages(page))
                Enable(child);
        }

        /// <summary>
        /// The pages a page holds: the tabs of a tabbed or carousel page.
        /// </summary>
        static IEnumerable<Page> Pages(Page page)
        {
            return page == null ? Enumerable.Empty<Page>() : ((IElementController)page).LogicalChildren.OfType<Page>();
        }

        Page Front()
        {
            return Root is NavigationPage navigation ? navigation.CurrentPage : Root;
        }

        /// <summary>
        /// The page's title, its tabs with the shown one marked, then its views in order, each
        /// control a user can act on with its number.
        /// </summary>
        string Screen()
        {
            var screen = new StringBuilder();
            lock (log)
            {
                screen.Append(log);
                log.Clear();
            }
            controls.Clear();
            Page page = Front();
            if (page == null)
                return screen.AppendLine("(nothing on the screen)").ToString();
            if (!string.IsNullOrEmpty(page.Title))
                screen.AppendLine("== " + page.Title + " ==");
            if (page is IPageContainer<Page> tabbed)
            {
                var tabs = Pages(page).Select((tab, i) => "tab " + (i + 1) + ": " + (tab.Title ?? "page") + (tab == tabbed.CurrentPage ? " (shown)" : ""));
                screen.AppendLine(string.Join(" | ", tabs));
                page = tabbed.CurrentPage;
            }
            var parts = new List<string>();
            Show(page, parts);
            foreach (string part in parts)
                screen.AppendLine(part);
            return screen.ToString();
        }

        void Show(Element element, List<string> parts)
        {
            if (element is VisualElement view && !view.IsVisible)
                return;
            switch (element)
            {
                case Label label:
                    if (!string.IsNullOrEmpty(label.Text))
                        parts.Add(label.Text);
                    break;
                case Button button:
                    // An image button of the app's shows its icon's name, as its renderer would.
                    parts.Add(Number(button) + (string.IsNullOrEmpty(button.Text) ? button.GetType().GetProperty("IconFileName")?.GetValue(button) : button.Text));
                    break;
                case Entry entry:
                    parts.Add(Number(entry) + entry.Placeholder + ": " + entry.Text);
                    break;
                case Picker picker:
                    parts.Add(Number(picker) + picker.Title + ": " + string.Join("  ", picker.Items.Select((item, i) => (i + 1) + ") " + item))
                        + (picker.SelectedIndex < 0 ? "" : "  picked: " + picker.SelectedItem));
                    break;
                case Image image:
                    if (image.Source != null)
                        parts.Add("(" + ((image.Source as FileImageSource)?.File ?? (image.Source as UriImageSource)?.Uri.ToString()) + ")");
                    break;
                case WebView web:
                    parts.Add("web: " + (web.Source as UrlWebViewSource)?.Url);
                    break;
                case ActivityIndicator indicator:
                    if (indicator.IsRunning)
                        parts.Add("(loading)");
                    break;
                case ListView list:
                    ShowList(list, parts);
                    break;
                case TextCell cell:
                    parts.Add(cell.Text);
                    if (!string.IsNullOrEmpty(cell.Detail))
                        parts.Add(cell.Detail);
                    break;
                default:
                    foreach (Element child in ((IElementController)element).LogicalChildren)
                        Show(child, parts);
                    break;
            }
        }

        /// <summary>
        /// The rows, and the groups' headers, from the cells the list makes from its templates.
        /// </summary>
        void ShowList(ListView list, List<string> parts)
        {
            var items = (ITemplatedItemsList<Cell>)list.TemplatedItems;
            if (!list.IsGroupingEnabled)
            {
                for (int i = 0; i < items.Count; i++)
                    parts.Add(Row(list, -1, i, items[i]));
                return;
            }
            for (int g = 0; g < items.Count; g++)
            {
                var group = items.GetGroup(g);
                parts.Add("-- " + Line(group.HeaderContent) + " --");
                for (int i = 0; i < group.Count; i++)
                    parts.Add("  " + Row(list, g, i, group[i]));
            }
        }

        string Row(ListView list, int group, int index, Cell cell)
        {
            Action tap = () =>
            {
                if (group < 0)
                    list.NotifyRowTapped(index, cell);
                else
                    list.NotifyRowTapped(group, index, cell);
            };
            return Number(tap) + Line(cell);
        }

        string Line(Element element)
        {
            var parts = new List<string>();
            Show(element, parts);
            return string.Join(" | ", parts);
        }

        string Number(object control)
        {
            controls.Add(control);
            return "[" + controls.Count + "] ";
        }
    }
}
