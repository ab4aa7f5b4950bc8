// Stand-in for the Windows Phone 7.1 SDK and its toolkit, which do not exist here: only the types and
// members that the app and the example call. It loads the pages' XAML, navigates between them and runs
// the phone's UI thread; layout, styles and drawing belong to the renderer and are left out.
using System.Collections.Concurrent;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Phone.Controls;

namespace System.Windows
{
    public delegate void RoutedEventHandler(object sender, RoutedEventArgs e);

    public class RoutedEventArgs : EventArgs
    {
    }

    public class FrameworkElement
    {
        public string Name { get; set; }

        public event RoutedEventHandler Loaded;

        internal void RaiseLoaded()
        {
            Loaded?.Invoke(this, new RoutedEventArgs());
        }
    }

    public enum MessageBoxButton
    {
        OK
    }

    public enum MessageBoxResult
    {
        OK
    }

    public static class MessageBox
    {
        // The person reads the text and taps OK.
        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            Console.WriteLine(caption + ": " + messageBoxText);
            return MessageBoxResult.OK;
        }
    }

    public class Application
    {
        internal static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        readonly UiThread uiThread = new UiThread();

        public Application()
        {
            Current = this;
            SynchronizationContext.SetSynchronizationContext(uiThread);
        }

        public static Application Current { get; private set; }

        public FrameworkElement RootVisual { get; set; }

        // Runs what was posted to the UI thread until the operations started on it (downloads, service
        // calls) have reported back, or the limit has passed.
        public void Settle(TimeSpan limit)
        {
            uiThread.Settle(limit);
        }

        internal static XElement LoadXaml(Assembly assembly, string file)
        {
            return XDocument.Load(Path.Combine(Path.GetDirectoryName(assembly.Location), file)).Root;
        }

        // Creates the elements of the page's XAML that the stand-in has, in XAML order, and joins each
        // event attribute to the page's method of that name.
        public static void LoadComponent(object component, Uri resourceLocator)
        {
            var page = (PhoneApplicationPage)component;
            XElement root = LoadXaml(page.GetType().Assembly, resourceLocator.OriginalString.Split(";component/")[1]);
            Join(page, root, page);
            Type[] types = typeof(Application).Assembly.GetTypes();
            foreach (XElement x in root.Descendants())
            {
                Type type = types.FirstOrDefault(t => t.Name == x.Name.LocalName && t.IsSubclassOf(typeof(FrameworkElement)));
                if (type != null)
                {
                    var element = (FrameworkElement)Activator.CreateInstance(type);
                    element.Name = (string)x.Attribute(X + "Name");
                    Join(element, x, page);
                    page.Elements.Add(element);
                }
            }
        }

        static void Join(FrameworkElement element, XElement x, object component)
        {
            foreach (XAttribute a in x.Attributes().Where(a => a.Name.Namespace == XNamespace.None))
            {
                EventInfo e = element.GetType().GetEvent(a.Name.LocalName);
                PropertyInfo p = element.GetType().GetProperty(a.Name.LocalName);
                if (e != null)
                    e.AddEventHandler(element, Delegate.CreateDelegate(e.EventHandlerType, component, a.Value));
                else if (p?.PropertyType == typeof(Uri))
                    p.SetValue(element, new Uri(a.Value, UriKind.Relative));
                else if (p?.PropertyType == typeof(string) || p?.PropertyType == typeof(object))
                    p.SetValue(element, a.Value);
            }
        }
    }

    // The phone's UI thread: what other threads post to it runs when it settles, in order.
    sealed class UiThread : SynchronizationContext
    {
        readonly BlockingCollection<(SendOrPostCallback, object)> queue = new BlockingCollection<(SendOrPostCallback, object)>();
        int started;

        public override void Post(SendOrPostCallback d, object state)
        {
            queue.Add((d, state));
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref started);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref started);
        }

        public void Settle(TimeSpan limit)
        {
            DateTime end = DateTime.UtcNow + limit;
            while (true)
            {
                // An operation posts its completion before it counts as completed.
                bool idle = Volatile.Read(ref started) == 0;
                while (queue.TryTake(out var work))
                    work.Item1(work.Item2);
                TimeSpan left = end - DateTime.UtcNow;
                if (idle || left <= TimeSpan.Zero || !queue.TryTake(out var next, left))
                    return;
                next.Item1(next.Item2);
            }
        }
    }
}
