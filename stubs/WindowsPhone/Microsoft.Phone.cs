// Stand-in for the phone's pages, frame, toolkit controls, network state and settings: what the app and
// the example call. The empty placeholders at the end keep the pages' using lines as written.
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;

namespace Microsoft.Phone.Controls
{
    public class PhoneApplicationPage : FrameworkElement
    {
        public NavigationService NavigationService { get; internal set; }

        // The elements created from the page's XAML, in XAML order.
        public List<FrameworkElement> Elements { get; } = new List<FrameworkElement>();

        public object FindName(string name)
        {
            return Elements.FirstOrDefault(e => e.Name == name);
        }
    }

    public class PhoneApplicationFrame : FrameworkElement
    {
        readonly Stack<PhoneApplicationPage> pages = new Stack<PhoneApplicationPage>();

        public PhoneApplicationPage Content
        {
            get { return pages.Peek(); }
        }

        public bool CanGoBack
        {
            get { return pages.Count > 1; }
        }

        // Creates the page that the XAML file's x:Class names, shows it and raises its Loaded.
        public void Navigate(Uri source)
        {
            Type app = Application.Current.GetType();
            string type = (string)Application.LoadXaml(app.Assembly, source.OriginalString.TrimStart('/')).Attribute(Application.X + "Class");
            var page = (PhoneApplicationPage)Activator.CreateInstance(app.Assembly.GetType(type));
            page.NavigationService = new NavigationService(this);
            pages.Push(page);
            page.RaiseLoaded();
        }

        public void GoBack()
        {
            pages.Pop();
            Content.RaiseLoaded();
        }
    }

    public class AutoCompleteBox : FrameworkElement
    {
        string text = "";

        public AutoCompleteFilterMode FilterMode { get; set; }

        public AutoCompleteFilterPredicate<object> ItemFilter { get; set; }

        public IEnumerable ItemsSource { get; set; }

        // What the drop-down shows.
        public List<object> Suggestions { get; } = new List<object>();

        public event PopulatingEventHandler Populating;

        // Typing: text that is not empty asks for suggestions, which the box finds itself unless cancelled.
        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                Suggestions.Clear();
                if (text == "")
                    return;
                var e = new PopulatingEventArgs(text);
                Populating?.Invoke(this, e);
                if (!e.Cancel)
                    PopulateComplete();
            }
        }

        public void PopulateComplete()
        {
            Suggestions.Clear();
            foreach (object item in ItemsSource ?? new object[0])
            {
                if (FilterMode != AutoCompleteFilterMode.Custom || ItemFilter(text, item))
                    Suggestions.Add(item);
            }
        }
    }

    // Tilting is drawn by the renderer; the stand-in only takes the setting.
    public static class TiltEffect
    {
        public static void SetIsTiltEnabled(FrameworkElement element, bool value)
        {
        }
    }
}

namespace System.Windows.Navigation
{
    public class NavigationService
    {
        readonly PhoneApplicationFrame frame;

        internal NavigationService(PhoneApplicationFrame frame)
        {
            this.frame = frame;
        }

        public void GoBack()
        {
            frame.GoBack();
        }
    }
}

namespace Microsoft.Phone.Net.NetworkInformation
{
    public static class DeviceNetworkInformation
    {
        // Starts from this machine's own state; a test may set it.
        public static bool IsNetworkAvailable { get; set; } = System.Net.NetworkInformation.NetworkInterface.GetIsNetworkAvailable();
    }
}

namespace System.IO.IsolatedStorage
{
    // The app's settings, kept in memory for the life of the process.
    public sealed class IsolatedStorageSettings : Dictionary<string, object>
    {
        public static IsolatedStorageSettings ApplicationSettings { get; } = new IsolatedStorageSettings();

        public bool Contains(string key)
        {
            return ContainsKey(key);
        }
    }
}

namespace System.Windows.Ink
{
    public class Stroke
    {
    }
}

namespace System.Windows.Media.Animation
{
    public class Storyboard
    {
    }
}

namespace Microsoft.Phone.Shell
{
    public class SystemTray
    {
    }
}
