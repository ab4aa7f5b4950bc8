using System.IO.IsolatedStorage;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Controls;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Net.NetworkInformation;
using QuickQuery;
using Xunit;

// The SDK stand-in keeps its state in static members, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the app as the example does: it taps, types and goes back, and the app reaches the
// services stand-in, started once here, through the phone's proxy setting.
public class AppTests
{
    const string Services = "http://127.0.0.1:8089";
    App app;

    static AppTests()
    {
        Task.Run(() => Assembly.Load("WebServices").EntryPoint.Invoke(null, new object[] { new[] { "--urls", Services } }));
        // Polls up to 300 times at 100 ms, about 30 seconds, until a TCP connection succeeds; if
        // the port never opens, the loop simply ends.
        for (int i = 0; i < 300; i++)
        {
            try
            {
                new TcpClient("127.0.0.1", 8089).Dispose();
                return;
            }
            catch (SocketException)
            {
                Thread.Sleep(100);
            }
        }
    }

    // Started from the test itself, so that the app's UI thread is the test's thread.
    void Start()
    {
        HttpClient.DefaultProxy = new WebProxy(Services);
        DeviceNetworkInformation.IsNetworkAvailable = true;
        // A city saved by an earlier test would otherwise change what the Weather page opens with.
        IsolatedStorageSettings.ApplicationSettings.Clear();
        Directory.SetCurrentDirectory(AppContext.BaseDirectory);
        app = new App();
        app.RootFrame.Navigate(new Uri("/MainPage.xaml", UriKind.Relative));
    }

    PhoneApplicationPage Page => app.RootFrame.Content;

    void Tap(string content)
    {
        // Single throws when no button, or more than one, carries that content, so a missing label
        // fails here.
        Page.Elements.OfType<Button>().Single(b => b.Content as string == content).OnClick();
        app.Settle(TimeSpan.FromSeconds(20));
    }

    void Type(string name, string text) => ((dynamic)Page.FindName(name)).Text = text;

    string Text(string name) => ((dynamic)Page.FindName(name)).Text;

    [Fact]
    public void Start_EachLinkOpensItsPage_BackReturnsToMainPage()
    {
        Start();
        var links = new Dictionary<string, Type> { ["天气查询"] = typeof(Weather), ["号码查询"] = typeof(Mobile), ["choose city"] = typeof(Choose), ["关于"] = typeof(About) };
        foreach (var link in links)
        {
            Tap(link.Key);
            Assert.IsType(link.Value, Page);
            if (link.Value == typeof(About))
                Assert.Contains(Page.Elements.OfType<TextBlock>(), t => t.Text == "关于");
            app.RootFrame.GoBack();
            Assert.IsType<MainPage>(Page);
        }
    }

    [Fact]
    public void Weather_CityInCitiesShowsItsWeather_UnknownCityGetsThePageMessage()
    {
        Start();
        Tap("天气查询");
        Type("auto", "北京");
        Tap("查询");
        Assert.StartsWith("北京\n" + DateTime.Today.ToString("yyyy年M月d日") + "  星期", Text("weatherinfo"));
        Assert.Contains("\n3℃~-6℃\n晴\n", Text("weatherinfo"));
        Type("auto", "火星");
        Tap("查询");
        Assert.Equal("您查询的城市没有提供服务。", Text("weatherinfo"));
    }

    [Fact]
    public void Suggestions_AreTheCitiesHoldingTheText_EmptyTextHasNone()
    {
        Start();
        Tap("天气查询");
        var box = (AutoCompleteBox)Page.FindName("auto");
        // The trailing space still gives the four cities ending in 州, so the filter is expected to
        // ignore surrounding spaces and keep list order.
        box.Text = "州 ";
        Assert.Equal(new object[] { "广州", "杭州", "苏州", "郑州" }, box.Suggestions);
        // Empty text clears the suggestions and raises no Populating.
        box.Text = "";
        Assert.Empty(box.Suggestions);
    }

    [Fact]
    public void Choose_SavesTheCity_WeatherOpensWithItsWeather_ChoosingAgainReplacesIt()
    {
        Start();
        foreach (string city in new[] { "上海", "杭州" })
        {
            Tap("choose city");
            Type("auto", " " + city);
            // Exactly one suggestion proves the leading space is ignored and the match is unique.
            Assert.Equal(new object[] { city }, ((AutoCompleteBox)Page.FindName("auto")).Suggestions);
            Tap("OK");
            Assert.IsType<MainPage>(Page);
            Tap("天气查询");
            // The second pass shows that choosing 杭州 replaces the saved 上海.
            Assert.StartsWith(city + "\n", Text("weatherinfo"));
            app.RootFrame.GoBack();
        }
    }

    [Fact]
    public void Mobile_NumberShowsItsPlaceAndCarrier_FailedCallGetsThePageMessage()
    {
        Start();
        Tap("号码查询");
        Type("phoneNumber", "13800138000");
        Tap("查询");
        Assert.Equal("13800138000：北京 北京 北京移动全球通卡", Text("QueryResult"));
        Type("phoneNumber", "abc");
        Tap("查询");
        Assert.Equal("不好意思，服务出了点小状况。", Text("QueryResult"));
    }

    [Fact]
    public void NoNetwork_WeatherAndMobileSaySoAndGoBack()
    {
        Start();
        // Set after Start, so MainPage loads normally and only the two pages see no network.
        DeviceNetworkInformation.IsNetworkAvailable = false;
        TextWriter console = Console.Out;
        var shown = new StringWriter();
        Console.SetOut(shown);
        try
        {
            Tap("天气查询");
            Assert.IsType<MainPage>(Page);
            Tap("号码查询");
            Assert.IsType<MainPage>(Page);
        }
        finally
        {
            // Restores the console even when an assert fails, so later tests still write to it.
            Console.SetOut(console);
        }
        // One message per page, each followed by a return to MainPage.
        Assert.Equal("确定: 您没有可用的网络。\n确定: 您没有可用的网络。\n", shown.ToString());
    }
}
