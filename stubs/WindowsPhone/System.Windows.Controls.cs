// Stand-in for the SDK's controls and the toolkit's AutoCompleteBox types: what the app and the example call.
using Microsoft.Phone.Controls;

namespace System.Windows.Controls
{
    public class TextBlock : FrameworkElement
    {
        /// <summary>
        /// Starts null here, unlike Silverlight, where Text starts empty.
        /// </summary>
        public string Text { get; set; }
    }

    public class TextBox : FrameworkElement
    {
        public string Text { get; set; }
    }

    public class Button : FrameworkElement
    {
        public object Content { get; set; }

        public event RoutedEventHandler Click;

        // The person taps the button.
        public virtual void OnClick()
        {
            Click?.Invoke(this, new RoutedEventArgs());
        }
    }

    public class HyperlinkButton : Button
    {
        public Uri NavigateUri { get; set; }

        public override void OnClick()
        {
            base.OnClick();
            ((PhoneApplicationFrame)Application.Current.RootVisual).Navigate(NavigateUri);
        }
    }

    public enum AutoCompleteFilterMode
    {
        None,
        Custom
    }

    public delegate bool AutoCompleteFilterPredicate<T>(string search, T item);

    public delegate void PopulatingEventHandler(object sender, PopulatingEventArgs e);

    public class PopulatingEventArgs : RoutedEventArgs
    {
        public PopulatingEventArgs(string parameter)
        {
            Parameter = parameter;
        }

        public string Parameter { get; private set; }

        public bool Cancel { get; set; }
    }
}
