// The example: does the phone's part. It starts the app at MainPage and prints the page shown; each line of
// input is a person's act: "tap <content or name>", "type <name> <text>", "back", or empty to look again.
// Its argument is the phone's proxy setting, e.g. http://127.0.0.1:8088 for the services stand-in.
using System.Net;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using QuickQuery;

if (args.Length > 0)
    HttpClient.DefaultProxy = new WebProxy(args[0]);
Directory.SetCurrentDirectory(AppContext.BaseDirectory);
var app = new App();
app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
string line = "";
do
{
    PhoneApplicationPage page = app.RootFrame.Content;
    string[] words = line.Split(' ', 3);
    string rest = line.Substring(words[0].Length).Trim();
    if (words[0] == "tap")
        page.Elements.OfType<Button>().FirstOrDefault(b => b.Name == rest || b.Content as string == rest)?.OnClick();
    else if (words[0] == "type")
        ((dynamic)page.FindName(words[1])).Text = words.Length > 2 ? words[2] : "";
    else if (words[0] == "back" && !app.RootFrame.CanGoBack)
        break;
    else if (words[0] == "back")
        app.RootFrame.GoBack();
    app.Settle(TimeSpan.FromSeconds(20));
    Console.WriteLine("---- " + app.RootFrame.Content.GetType().Name);
    foreach (FrameworkElement element in app.RootFrame.Content.Elements)
    {
        if (element is TextBlock block)
            Console.WriteLine(block.Text);
        else if (element is TextBox box)
            Console.WriteLine("[" + box.Name + "] " + box.Text);
        else if (element is AutoCompleteBox auto)
            Console.WriteLine("[" + auto.Name + "] " + auto.Text + string.Concat(auto.Suggestions.Select(s => "\n    " + s)));
        else if (element is Button button)
            Console.WriteLine("(" + button.Content + ")");
    }
}
while ((line = Console.ReadLine()) != null);
