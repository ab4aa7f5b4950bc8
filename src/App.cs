using System.Windows;
using Microsoft.Phone.Controls;

namespace QuickQuery
{
    // The class the phone starts: its frame holds the pages.
    public class App : Application
    {
        public PhoneApplicationFrame RootFrame { get; private set; }

        public App()
        {
            RootFrame = new PhoneApplicationFrame();
            RootVisual = RootFrame;
        }
    }
}
